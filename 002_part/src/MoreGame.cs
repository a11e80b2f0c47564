/*
 * Caches the ChartBoost more-apps page at startup; on click, plays the parent's animation and
 * shows that page.
 */
using UnityEngine;

public class MoreGame : MonoBehaviour
{
    private void Start()
    {
        if (!ChartBoostAndroid.hasCachedMoreApps())
        {
            ChartBoostAndroid.cacheMoreApps();
        }
    }

    private void Update()
    {
    }

    private void OnClick()
    {
        gameObject.transform.parent.animation.Play();
        // Repeats the startup check because the page may still be uncached when clicked.
        if (!ChartBoostAndroid.hasCachedMoreApps())
        {
            ChartBoostAndroid.cacheMoreApps();
        }
        ChartBoostAndroid.showMoreApps();
    }
}
