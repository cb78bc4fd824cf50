// Stand-in for the Google Mobile Ads SDK (not the SDK): the banner and the interstitial that
// StartScript calls, with no network. Loading marks an ad loaded and prints it, showing prints it.
// No purchase happens by itself: nothing is paid unless a test offers a SKU.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Console.WriteLine("Ads: banner loaded (" + adUnitId + ")"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		IInAppPurchaseHandler purchaseHandler;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("Ads: interstitial loaded (" + adUnitId + ")");
		}

		public bool IsLoaded() { return loaded; }

		public void Show() { Console.WriteLine("Ads: interstitial shown (" + adUnitId + ")"); }

		public void SetInAppPurchaseHandler(IInAppPurchaseHandler handler) { purchaseHandler = handler; }

		// For tests only: offers a SKU to the registered handler as the SDK would.
		public PurchaseResult OfferPurchase(string sku)
		{
			PurchaseResult result = new PurchaseResult();
			if (purchaseHandler.IsValidPurchase(sku))
				purchaseHandler.OnInAppPurchaseFinished(result);
			return result;
		}
	}

	public class PurchaseResult : IInAppPurchaseResult
	{
		public bool finished { get; private set; }
		public void FinishPurchase() { finished = true; }
	}
}
