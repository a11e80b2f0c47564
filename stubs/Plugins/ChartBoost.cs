// Plain stand-in for the Chartboost Android plugin (ChartBoostAndroid, ChartBoostAndroidManager):
// each call is recorded in Calls; a cache request answers through the manager's events.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChartBoostAndroid
{
	public static readonly List<string> Calls = new List<string>();
	static bool moreAppsCached;

	public static void init(string appId, string appSignature) { Calls.Add("init"); }

	public static void onStart() { Calls.Add("onStart"); }

	public static void cacheInterstitial(string location)
	{
		Calls.Add("cacheInterstitial");
		// Every cache request succeeds in this stub and didFailToLoadInterstitialEvent is never
		// raised, whereas the plugin raises it when no ad loads.
		Host.Later(() => ChartBoostAndroidManager.InterstitialCached(location));
	}

	public static void showInterstitial(string location) { Calls.Add("showInterstitial"); }

	public static void cacheMoreApps()
	{
		Calls.Add("cacheMoreApps");
		Host.Later(() => { moreAppsCached = true; ChartBoostAndroidManager.MoreAppsCached(); });
	}

	public static bool hasCachedMoreApps() { return moreAppsCached; }

	public static void showMoreApps() { Calls.Add("showMoreApps"); }
}

public static class ChartBoostAndroidManager
{
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action<string> didFailToLoadInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;
	public static event Action didCacheMoreAppsEvent;
	public static event Action didFailToLoadMoreAppsEvent;
	public static event Action<string> didFinishMoreAppsEvent;

	internal static void InterstitialCached(string location) { didCacheInterstitialEvent?.Invoke(location); }

	internal static void MoreAppsCached() { didCacheMoreAppsEvent?.Invoke(); }
}
