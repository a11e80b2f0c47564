using UnityEngine;

/// <summary>
/// Holds the billing, ad and analytics services and starts them when the first scene wakes, before
/// the splash logs its first event. Kept across scenes.
/// </summary>
public class MiddleWareManager : MonoBehaviour
{
    public class AdServices
    {
        public IChartboost Chartboost;
    }

    public class OtherServices
    {
        public IInApp InApp;
    }

    public static MiddleWareManager Ins;
    public AdServices adMag = new AdServices();
    public OtherServices other = new OtherServices();

    public virtual void Awake()
    {
        Ins = this;
        DontDestroyOnLoad(gameObject);
        adMag.Chartboost = MChartboostAnd.GetInstance();
        other.InApp = MInAppAnd.GetInstance();
        MFlurryAnd.GetInstance().Init();
        adMag.Chartboost.Init();
        other.InApp.Init();
    }
}
