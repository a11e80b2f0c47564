#if UNITY_ANDROID
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// MFlurryAnd : IFlurry
/// </summary>
public class MFlurryAnd : IFlurry
{
    static private MFlurryAnd instance = null;

    private MFlurryAnd()
    { }
    static public MFlurryAnd GetInstance()
    {
        if (instance == null) { instance = new MFlurryAnd(); }
        return instance;
    }

    public override bool Init()
    {
        //API
        APIKey = Config.IsUseForRelease ? Config.APIKey_ReleaseAND : Config.APIKey_TestAND;
        Debug.Log("APIKey :" + (string.IsNullOrEmpty(APIKey) ? "<empty>" : "<set>"));
        //Flurry API initial
        FlurryAndroid.onStartSession(APIKey,false,false);

        return (APIKey != string.Empty);
    }

    public override void logEvent(string eventName,bool isTimed)
    {
        if (isTimed)
        {
            FlurryAndroid.logEvent (eventName, isTimed);
        }
        else
        {
            FlurryAndroid.logEvent (eventName);
        }
    }

    public override void logEventWithParameters(string eventName, Dictionary<string,string> parameters,bool isTimed)
    {
        FlurryAndroid.logEvent (eventName, parameters, isTimed);
    }

    public override void endTimedEvent (string eventName)
    {
        FlurryAndroid.endTimedEvent (eventName);
    }

    public override void onEndSession()
    {
        FlurryAndroid.onEndSession ();
    }

    public override void setAge(int age)
    {
        FlurryAndroid.setAge(age);
    }

    public override void setUserId(string userId)
    {
        FlurryAndroid.setUserID(userId);
    }

}
#endif
