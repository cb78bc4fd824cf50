/*
 * Checks ad behaviour from the log Game.Output captures while a game starts, and from the start
 * script's interstitial field read by name.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void StartingAGameShowsTheInterstitialOnceAndReloadsTheBanner()
	{
		string[] lines = Game.Output(() => Game.NewGame("pb_fun_a0")).Split('\n');
		Assert.Equal(1, lines.Count(l => l.StartsWith("Ads: interstitial shown")));
		Assert.Equal(2, lines.Count(l => l.StartsWith("Ads: banner loaded")));
		int loaded = Array.FindIndex(lines, l => l.StartsWith("Ads: interstitial loaded"));
		int shown = Array.FindIndex(lines, l => l.StartsWith("Ads: interstitial shown"));
		// FindIndex gives -1 when nothing matches, so this fails both when no load was logged and
		// when the load came after the show.
		Assert.InRange(loaded, 0, shown);
	}

	[Fact]
	public void OnlyTheTestSkuIsPurchasedThroughTheInterstitialsHandler()
	{
		Game.Start();
		StartScript start = GameObject.Find("StartScript").GetComponent<StartScript>();
		InterstitialAd interstitial = Game.Field<InterstitialAd>(start, "interstitial");
		Assert.True(interstitial.OfferPurchase("android.test.purchased").finished);
		Assert.False(interstitial.OfferPurchase("android.test.canceled").finished);
	}
}
