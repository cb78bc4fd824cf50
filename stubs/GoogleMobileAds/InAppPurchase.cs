// Stand-in for the Google Mobile Ads SDK (not the SDK): the in-app purchase types that
// GoogleMobileAdsDemoHandler implements and calls.
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}
}
