/*
 * Drives the store and menu through clicks and checks what reaches GoogleIAB and
 * ChartBoostAndroid. A purchase only unlocks a product when Paying is set, an interstitial is only
 * cached and shown when the network is reachable, and more apps are cached before the MoreGame
 * button shows them.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : Fresh
{
	/// <summary>
	/// Clicks the product's buy button, confirms in the store dialog, then waits so the purchase
	/// has finished before the caller asserts.
	/// </summary>
	static void Buy(int product)
	{
		Player.Click("Buy" + product);
		Player.Click("StoreYesSprite");
		Player.Wait(10);
	}

	[Fact]
	public void TheStoreBuysOnlyWhatTheStorePaysFor()
	{
		ToMenu();
		Player.Click("Store");
		Assert.Equal("Quick hints", Player.Find("Item0/Title").GetComponent<UILabel>().text);
		Buy(0);
		// The purchase is still sent for product 0, but without payment the product stays locked
		// and its buy button stays up.
		Assert.Contains("test.product.0", GoogleIAB.Purchases);
		Assert.False(Save.data.Products[0]);
		Assert.True(Player.Find("Buy0").activeSelf);

		// With Paying set the purchase of product 1 is paid, so it unlocks and stays unlocked
		// after going back to the menu.
		GoogleIAB.Paying = true;
		Buy(1);
		Assert.True(Save.data.Products[1]);
		ToMenu();
		Assert.True(Save.data.Products[1]);
		Assert.False(Save.data.Products[0]);
		Player.Click("Store");
		Assert.Null(GameObject.Find("Buy1"));
		Assert.True(Player.Find("Owned1").activeSelf);
		Assert.True(Player.Find("Buy0").activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheMenuShowsAnInterstitialOnlyWhenOnline()
	{
		ToMenu();
		Player.Wait(5);
		Assert.Contains("cacheInterstitial", ChartBoostAndroid.Calls);
		Assert.Contains("showInterstitial", ChartBoostAndroid.Calls);

		// Relaunches with no network; the menu still loads, and no interstitial is cached.
		Launch(() => Host.Reachability = NetworkReachability.NotReachable);
		ChartBoostAndroid.Calls.Clear();
		Player.Wait(400);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("cacheInterstitial", ChartBoostAndroid.Calls);
	}

	[Fact]
	public void MoreGamesCachesThenShowsTheOtherApps()
	{
		ToMenu();
		Assert.Contains("cacheMoreApps", ChartBoostAndroid.Calls);
		Assert.DoesNotContain("showMoreApps", ChartBoostAndroid.Calls);
		Player.Click("MoreGame");
		Assert.Contains("showMoreApps", ChartBoostAndroid.Calls);
	}
}
