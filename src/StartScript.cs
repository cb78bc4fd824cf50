using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Script of the first scene: keeps itself across scene loads, holds the language and the ad
/// flags the menu sets, acts on those flags for the banner and the interstitial, and opens the menu.
/// </summary>
public class StartScript : MonoBehaviour {
	public static string Language;
	public static int AdsWorkFlag;
	public static bool InterstitialReloadFlag;
	public static bool InterstitialShowFlag;
	public static bool BannerViewReloadFlag;
	public string BannerAdUnitId = string.Empty;
	public string InterstitialAdUnitId = string.Empty;
	BannerView bannerView;
	InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		SystemLanguage lang = Application.systemLanguage;
		if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional) {
			Language = "Chinese";
		} else {
			Language = "English";
		}
		// MenuScript writes this key from the promotion's adstype.
		AdsWorkFlag = PlayerPrefs.GetInt ("AdsWorkFlag");
		bannerView = new BannerView (BannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
		interstitial = new InterstitialAd (InterstitialAdUnitId);
		interstitial.SetInAppPurchaseHandler (new GoogleMobileAdsDemoHandler ());
		Application.LoadLevel ("Menu");
	}

	// Update is called once per frame
	void Update () {
		if (InterstitialReloadFlag) {
			InterstitialReloadFlag = false;
			interstitial.LoadAd (new AdRequest.Builder ().Build ());
		}
		if (InterstitialShowFlag) {
			InterstitialShowFlag = false;
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}
		if (BannerViewReloadFlag) {
			BannerViewReloadFlag = false;
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
	}
}
