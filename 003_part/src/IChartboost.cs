/*
 * Defines the ad service contract: an Init step, two display requests, and six callback
 * registrations covering the cache, load-failure and finish outcomes of each ad kind.
 */
using System;

/// <summary>
/// Interstitial and more-apps ads as the game asks for them; MChartboostAnd answers them.
/// </summary>
public abstract class IChartboost
{
    protected string ChartBoostAppID;
    protected string ChartBoostAppSignature;

    public abstract bool Init();
    public abstract void DisplayInterstitial(string location);
    public abstract void DisplayMoreApps();
    /// <summary>
    /// Interstitial callbacks take a string argument; the more-apps cache and failure callbacks
    /// take none, while its finish callback takes a string.
    /// </summary>
    public abstract void didCacheInterstitial(Action<string> delegateItem);
    public abstract void didFailToLoadInterstitial(Action<string> delegateItem);
    public abstract void didFinishInterstitial(Action<string> delegateItem);
    public abstract void didCacheMoreApps(Action delegateItem);
    public abstract void didFailToLoadMoreApps(Action delegateItem);
    public abstract void didFinishMoreApps(Action<string> delegateItem);
}
