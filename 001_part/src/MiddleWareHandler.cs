/*
 * On start, shows a Chartboost interstitial when the device has a network connection, the loaded
 * scene is MainMenu, Chartboost is enabled in Config and Config.premium is off.
 */
using UnityEngine;
using System;
[System.Serializable]
public class MiddleWareHandler : MonoBehaviour
{
	public virtual void Start()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			if (Application.loadedLevelName == "MainMenu" && Config.IsUseChartBoost && !Config.premium)
			{
				MiddleWareManager.Ins.adMag.Chartboost.DisplayInterstitial(null);
			}
		}
	}
	public virtual void Update()
	{
	}
	public virtual void OnDisable()
	{
	}
}
