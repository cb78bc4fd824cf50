using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void StartingAGameShowsTheInterstitialOnceAndReloadsTheBanner()
	{
		// The ad events are read from what the run writes to the console; the writer is put back
		// even if the run throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Game.NewGame("pb_fun_a0");
		} finally {
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split('\n');
		Assert.Equal(1, lines.Count(l => l.StartsWith("Ads: interstitial shown")));
		Assert.Equal(2, lines.Count(l => l.StartsWith("Ads: banner loaded")));
		int loaded = Array.FindIndex(lines, l => l.StartsWith("Ads: interstitial loaded"));
		int shown = Array.FindIndex(lines, l => l.StartsWith("Ads: interstitial shown"));
		// Finds that a load was logged (index not -1) and that it came no later than the show.
		Assert.InRange(loaded, 0, shown);
	}

	[Fact]
	public void OnlyTheTestSkuIsPurchasedThroughTheInterstitialsHandler()
	{
		Game.Start();
		StartScript start = GameObject.Find("StartScript").GetComponent<StartScript>();
		// The ad is a private field of the start script, so it is read by reflection.
		InterstitialAd interstitial = (InterstitialAd)typeof(StartScript).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(start);
		// Only this SKU is expected to finish; the cancelled one must not.
		Assert.True(interstitial.OfferPurchase("android.test.purchased").finished);
		Assert.False(interstitial.OfferPurchase("android.test.canceled").finished);
	}
}
