using UnityEngine;

/// <summary>
/// Script of the first scene: keeps itself across scene loads, holds the language and the ad
/// flags the menu sets, and opens the menu.
/// </summary>
public class StartScript : MonoBehaviour {
	public static string Langauge;
	public static int AdsWorkFlag;
	public static bool InterstitialReloadFlag;
	public static bool InterstitialShowFlag;
	public static bool BannerViewReloadFlag;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		SystemLanguage lang = Application.systemLanguage;
		if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional) {
			Langauge = "Chinese";
		} else {
			Langauge = "English";
		}
		// MenuScript writes this key from the promotion's adstype.
		AdsWorkFlag = PlayerPrefs.GetInt ("AdsWorkFlag");
		Application.LoadLevel ("Menu");
	}
}
