using System;
#if UNITY_ANDROID
using UnityEngine;

/// <summary>
/// MChartboostAnd : IChartboost
/// </summary>
public class MChartboostAnd : IChartboost
{
    //singleton
    static private MChartboostAnd instance = null;
    private int CacheCount_Interstitial;
    private int tryTime_Interstitial;
    private int CacheCount_MoreApps;
    private int tryTime_MoreApps;
    private MChartboostAnd()
    { }
    static public MChartboostAnd GetInstance()
    {
        if (instance == null) { instance = new MChartboostAnd(); }
        return instance;
    }

    public override bool Init()
    {
        //API
        ChartBoostAppID = Config.IsUseForRelease ? Config.ChartboostAppID_ReleaseAND : Config.ChartboostAppID_TestAND;
        ChartBoostAppSignature = Config.IsUseForRelease ? Config.ChartboostAppSignature_ReleaseAND : Config.ChartboostAppSignature_TestAND;

        //chartboost API initial
        ChartBoostAndroid.init(ChartBoostAppID, ChartBoostAppSignature);

        ChartBoostAndroid.onStart();

        return (ChartBoostAppID != string.Empty && ChartBoostAppSignature != string.Empty);
    }

    private void CachedInterstitial(string location)
    {
        if (CacheCount_Interstitial < tryTime_Interstitial)
        {
            CacheCount_Interstitial++;
        }
        else
        {
            ChartBoostAndroidManager.didFailToLoadInterstitialEvent -= CachedInterstitial;
            ChartBoostAndroidManager.didCacheInterstitialEvent -= ShowInterstitial;
        }

        ChartBoostAndroid.cacheInterstitial(location);
    }

    private void ShowInterstitial(string location)
    {
        ChartBoostAndroid.showInterstitial(location);

        ChartBoostAndroidManager.didCacheInterstitialEvent -= ShowInterstitial;
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent -= CachedInterstitial;
    }

    public override void DisplayInterstitial(string location)
    {
        CacheCount_Interstitial = 0;
        tryTime_Interstitial = Config.TryTimeInAd;

        CachedInterstitial(location);
        ChartBoostAndroidManager.didCacheInterstitialEvent += ShowInterstitial;
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent += CachedInterstitial;
    }

    private void CachedMoreApps()
    {
        if (CacheCount_MoreApps < tryTime_MoreApps)
        {
            CacheCount_MoreApps++;
        }
        else
        {
            ChartBoostAndroidManager.didFailToLoadMoreAppsEvent -= CachedMoreApps;
            ChartBoostAndroidManager.didCacheMoreAppsEvent -= ShowMoreApps;
        }

        ChartBoostAndroid.cacheMoreApps();
    }

    private void ShowMoreApps()
    {
        ChartBoostAndroid.showMoreApps();

        ChartBoostAndroidManager.didCacheMoreAppsEvent -= ShowMoreApps;
        ChartBoostAndroidManager.didFailToLoadMoreAppsEvent -= CachedMoreApps;
    }

    public override void DisplayMoreApps()
    {
        CacheCount_MoreApps = 0;
        tryTime_MoreApps = Config.TryTimeInAd;

        CachedMoreApps();
        ChartBoostAndroidManager.didCacheMoreAppsEvent += ShowMoreApps;
        ChartBoostAndroidManager.didFailToLoadMoreAppsEvent += CachedMoreApps;       
    }

    public override void didCacheInterstitial(Action<string> delegateItem)
    {
        ChartBoostAndroidManager.didCacheInterstitialEvent += delegateItem;
    }

    public override void didFailToLoadInterstitial(Action<string> delegateItem)
    {
        ChartBoostAndroidManager.didFailToLoadInterstitialEvent += delegateItem;
    }

    public override void didFinishInterstitial(Action<string> delegateItem)
    {
        ChartBoostAndroidManager.didFinishInterstitialEvent += delegateItem;
    }

    public override void didCacheMoreApps(Action delegateItem)
    {
        ChartBoostAndroidManager.didCacheMoreAppsEvent += delegateItem;
    }

    public override void didFailToLoadMoreApps(Action delegateItem)
    {
        ChartBoostAndroidManager.didFailToLoadMoreAppsEvent += delegateItem;
    }

    public override void didFinishMoreApps(Action<string> delegateItem)
    {
        ChartBoostAndroidManager.didFinishMoreAppsEvent += delegateItem;
    }

}
#endif
