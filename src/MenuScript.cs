/*
 * Runs the title menu. It reads the saved level and theme, slides the menu dialog into view, and
 * turns taps on the 3D buttons into a new game, a continued game or the help page. When on a LAN
 * connection, it also fetches an optional promotion banner. Input flows from OnGUI into Checkray,
 * which raycasts the tap and records the hit button's name. Update then times the pressed-button
 * look and, through RunFunProc, acts after a short delay. Update's RunStep and SelFunction
 * switches drive the intro animation and the banner URL opening, which OnGUI requests.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using LitJson;

public class MenuScript : MonoBehaviour {
	GameObject manager;
	public GUISkin customSkin;
	string Language;
	private Texture2D texture2DWeb;
	private bool MyAdsLoadFlag;
	private bool ShowMyAdsFlag;
	private string MyAdsUrl;
	/// <summary>
	/// Base address for the banner request; GetPhotos appends a query for the JSON and, separately,
	/// the picture path returned in that JSON.
	/// </summary>
	public string PromotionUrl = "http://203.0.113.10/apps/games_angel/promotion/";
	GUIStyle gsMyAds = new GUIStyle();
	static public int RunStep=0;
	float StartRunTime;
	/// <summary>
	/// Names of the tappable button objects under the dialog; the raycast hit name is matched
	/// against the "0" names.
	/// </summary>
	const string DefPbNameA0 = "pb_fun_a0";
	const string DefPbNameB0 = "pb_fun_b0";
	const string DefPbNameC0 = "pb_fun_c0";
	const string DefPbNameD0 = "pb_fun_d0";
	const string DefPbNameP0 = "pb_fun_p0";
	const string DefPbNameX0 = "pb_fun_x0";

	const string DefPbNameA1 = "pb_fun_a1";
	const string DefPbNameB1 = "pb_fun_b1";
	const string DefPbNameC1 = "pb_fun_c1";
	const string DefPbNameD1 = "pb_fun_d1";
	const string DefPbNameP1 = "pb_fun_p1";
	const string DefPbNameX1 = "pb_fun_x1";

	static public int DefMaxLevelC = 8;
	static public int[] DefMaxLevel = {5, 7, 10, 15 };

	bool QuitMode;
	int MainPage;
	int SelFunction;

	/// <summary>
	/// Public static fields keep their values across Application.LoadLevel, so the level, theme and
	/// hint counts chosen here outlive this scene.
	/// </summary>
	static public int SelLevel = 0;

	Quaternion quatAng;
	float StepCount;
	int[] MaxLevel;
	int   NowToDay;
	float Scale = 0.75F;
	float DevScale=1.0F;
	float Scale2 = 1.0F;
	public static bool InternetExistFlag=false;
	int GameOverFlag;

	public static int[] RecordMaxLevel = new int[3];
	public static int[] RecordScore = new int[3];
	public static int[] RecordCount = new int[3];

	public static int ReshuffleCount;
	public static int HintCount;
	public static int RunMaxSubLevelC;
	public static int SelThemes = 0;
	public static	int SelPage;
	int CurrentScore;
	float ReturnMainMenuTime;
	float RateHW;

	public Camera _camPlayer;
	private float _fDistance = 200.0f; 
	private Ray _ray;
	private RaycastHit _rayhit;
	float CheckRayTime;
	float SelPbTime;
	string DefPbDialogName = "Menu_Dialog_en";
	GameObject DialogHelpObject;
	int SelPbIdx;

	GameObject UiTitleLogoEnObject;
	GameObject UiTitleLogoZhObject;
	GameObject DialogMenuObject;
	GameObject DialogMenuObjectA;
	GameObject DialogMenuObjectA1;
	GameObject DialogMenuObjectB;
	GameObject DialogMenuObjectB1;
	GameObject DialogMenuObjectC;
	GameObject DialogMenuObjectC1;
	GameObject DialogMenuObjectD;
	GameObject DialogMenuObjectD1;
	GameObject DialogMenuObjectP;
	GameObject DialogMenuObjectP1;
	GameObject DialogMenuObjectX;
	GameObject DialogMenuObjectX1;

	string SeledPbName = string.Empty;
	float RunFunWaitTime;

	// Use this for initialization
	void Awake()
	{
	}

    // Use this for initialization
	void Start () {
		// Sizes are relative to a 720-pixel-wide layout: a 1080-wide screen gives DevScale 1.5,
		// Scale 1.125 and Scale2 1.5.
		DevScale = Screen.width/720.0F;
		Scale *= DevScale;
		Scale2 *= DevScale;

		RateHW = (float)Screen.width/Screen.height;
		NowToDay = DateTime.Now.Day;
		Debug.Log ("now Day = " + NowToDay);

		Language = StartScript.Language;
		MaxLevel = new int[10];
		// Loads SelLevel and SelThemes before the P buttons are checked below. PlayerPrefs.GetInt
		// returns 0 for missing keys, so on a first run SelLevel is 0.
		ReadRecord ();

		DialogHelpObject = GameObject.Find("help");
		Vector3 newPos = new Vector3(0.0F,0.0F,0.0F);
		DialogHelpObject.transform.position = newPos;
		DialogHelpObject.SetActive(false);

		DialogMenuObject = GameObject.Find(DefPbDialogName);
		UiTitleLogoEnObject = GameObject.Find(DefPbDialogName+"/mainmenu_logo_en");
		UiTitleLogoZhObject = GameObject.Find(DefPbDialogName+"/mainmenu_logo_zh");
		if(Language=="Chinese"){
			UiTitleLogoEnObject.SetActive(false);
		}else{
			UiTitleLogoZhObject.SetActive(false);
		}

		DialogMenuObjectA = GameObject.Find(DefPbDialogName+"/"+DefPbNameA0);
		DialogMenuObjectA1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameA1);
		DialogMenuObjectB = GameObject.Find(DefPbDialogName+"/"+DefPbNameB0);
		DialogMenuObjectB1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameB1);
		DialogMenuObjectC = GameObject.Find(DefPbDialogName+"/"+DefPbNameC0);
		DialogMenuObjectC1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameC1);
		DialogMenuObjectD = GameObject.Find(DefPbDialogName+"/"+DefPbNameD0);
		DialogMenuObjectD1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameD1);
		DialogMenuObjectP = GameObject.Find(DefPbDialogName+"/"+DefPbNameP0);
		DialogMenuObjectP1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameP1);
		DialogMenuObjectX = GameObject.Find(DefPbDialogName+"/"+DefPbNameX0);
		DialogMenuObjectX1 = GameObject.Find(DefPbDialogName+"/"+DefPbNameX1);
		// Starts the dialog 10 units above its resting place; Update's RunStep 1000–1002 slides it
		// down to the origin.
		newPos = new Vector3(0.0F, 10.0F, 0.0F);
		DialogMenuObject.transform.position = newPos;
		// With no saved level there is nothing to continue, so both continue buttons stay hidden.
		// BottonShowRestoreAll keeps P hidden for the same reason.
		if(SelLevel<=0){
			DialogMenuObjectP.SetActive(false);
			DialogMenuObjectP1.SetActive(false);
		}

		GameOverFlag = 0;
		QuitMode = false;
		StartRunTime = Time.time;
		SelFunction = 0;
		MainPage = 0;

		StepCount = 0.1F;
		MyAdsLoadFlag = false;
		StartScript.InterstitialReloadFlag = true;

		InternetExistFlag = false;
		// Only a local-area network counts as online here; a carrier data connection leaves the
		// banner unrequested.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			InternetExistFlag = true;
		}
		if (InternetExistFlag) {
			int ret = NowToDay % 3;
			Debug.Log ("now Day = " + ret);
			StartCoroutine(GetPhotos()); 
		}
		// Starts the intro sequence handled in Update.
		RunStep = 1000;
	}
	
	// Update is called once per frame
	void Update () {

		// These timers count down once per frame here, not in OnGUI, because OnGUI can run several
		// times per frame.
		if (CheckRayTime > 0) {
			CheckRayTime -= Time.deltaTime;
		}
		if (SelPbTime > 0) {
			SelPbTime -= Time.deltaTime;
			// Restores the buttons hidden by BottonShowDown 0.1 s after a tap, giving a brief
			// pressed look.
			if (SelPbTime <= 0) {
				BottonShowRestoreAll ();
			}
		}

		RunFunProc();

		switch (SelFunction) {
		// OnGUI sets 90 when the banner is tapped; the URL is opened here on the next Update, and
		// the selector is reset so it opens only once.
		case 90:
			StepCount = 0.3F;
			SelFunction = 0;
			Application.OpenURL(MyAdsUrl);
			break;
		default:
			break;
		}

		if (StepCount >= 0) {
			StepCount -= Time.deltaTime;
		}

		// Intro sequence: wait 0.2 s, place the dialog at y = 10, then move it toward the origin
		// at 15 units per second. Step 1002 ends on arrival or after 3 s, whichever comes first;
		// from 10 units away, arrival takes about 0.67 s. Step 1010 then allows the banner to
		// show, and 1011 idles.
		switch (RunStep) {
		case 1000:
			StepCount=0.2F;
			RunStep++;
			break;
		case 1001:
			if(StepCount>0){
				break;
			}
			DialogMenuObject.transform.position = new Vector3(0.0F,10.0F,0.0F);
			StepCount=3.0F;
			RunStep++;
			break;
		case 1002:
			float step = 15.0f * Time.deltaTime;
			Vector3 newPos = new Vector3(0.0F,0.0F,0.0F);
			DialogMenuObject.transform.position = Vector3.MoveTowards (DialogMenuObject.transform.position, newPos, step);
			if(DialogMenuObject.transform.position == newPos || StepCount<=0){
				RunStep=1010;
			}
			break;
		case 1010:
			ShowMyAdsFlag = true;
			MainPage = 0;
			RunStep++;
			break;
		case 1011:
			break;
		}

		// Escape, which is also the Android back key, quits immediately from the menu.
		if (Input.GetKeyDown (KeyCode.Escape)){
			QuitMode = true;
			Application.Quit ();
		}
	}

	void WriteRecord_SelLevel()
	{
		string key = "CurrentLevel";
		PlayerPrefs.SetInt(key, SelLevel);	
		key = "CurrentThemes";
		PlayerPrefs.SetInt(key, SelThemes);	
	}

	void WriteRecord_AdsWorkFlag(int val)
	{
		string key = "AdsWorkFlag";
		PlayerPrefs.SetInt(key, val);	
	}

	void ReadRecord()
	{
		string key = "CurrentScore";
		CurrentScore = PlayerPrefs.GetInt(key);	
		key = "CurrentLevel";
		SelLevel = PlayerPrefs.GetInt(key);	
		key = "CurrentThemes";
		SelThemes = PlayerPrefs.GetInt(key);	
		Debug.Log ("ReadRecord "+CurrentScore+" "+SelLevel+" "+SelThemes);
	}

	/// <summary>
	/// Resets the saved score and level to 0 so a new game does not resume old progress. The saved
	/// theme is left for WriteRecord_SelLevel to overwrite.
	/// </summary>
	void CleanCurrentRecord(int ret){
		string key = "CurrentScore";
		PlayerPrefs.SetInt(key, 0);	
		key = "CurrentLevel";
		PlayerPrefs.SetInt(key, 0);	
	}

	void  UpdateScoreGameCenter(int level)
	{
		int count = 0;
		Debug.Log ("game center  = "+count);
		if (!InternetExistFlag) {
			return;
		}
	}

	void  UpdateAchievement0()
	{
		Debug.Log ("game center  0 ");
		if (!InternetExistFlag) {
			return;
		}
	}

	void  UpdateAchievement1()
	{
	}

	/// <summary>
	/// Hides the tapped "0" button until BottonShowRestoreAll runs. Names of other objects match no
	/// case and change nothing.
	/// </summary>
	void BottonShowDown(string str){
		switch (str) {
		case DefPbNameA0:
			DialogMenuObjectA.SetActive(false);
			break;
		case DefPbNameB0:
			DialogMenuObjectB.SetActive(false);
			break;
		case DefPbNameC0:
			DialogMenuObjectC.SetActive(false);
			break;
		case DefPbNameD0:
			DialogMenuObjectD.SetActive(false);
			break;
		case DefPbNameP0:
			DialogMenuObjectP.SetActive(false);
			break;
		case DefPbNameX0:
			DialogMenuObjectX.SetActive(false);
			break;
		default:
			break;
		}
	}

	void BottonShowRestoreAll(){
		DialogMenuObjectA.SetActive(true);
		DialogMenuObjectB.SetActive(true);
		DialogMenuObjectC.SetActive(true);
		DialogMenuObjectD.SetActive(true);
		if(SelLevel>0){
			DialogMenuObjectP.SetActive(true);
		}
		DialogMenuObjectX.SetActive(true);
	}

	/// <summary>
	/// Called from OnGUI. CheckRayTime is a cooldown that stops the same click being handled again
	/// by later OnGUI calls in the same frame.
	/// </summary>
	void Checkray(){
		if (CheckRayTime > 0) {
			return;
		}

		if (Input.GetMouseButtonDown(0)) {
			// While help is open, any tap closes it and blocks input for 0.5 s, so that tap cannot
			// also press a menu button underneath.
			if (MainPage == 4) {
				DialogHelpObject.SetActive (false);
				MainPage = 0;
				CheckRayTime = 0.5F;
				return;
			}
			_ray = _camPlayer.ScreenPointToRay(Input.mousePosition);
			// Only objects with colliders within 200 units of the camera count. The action runs
			// 0.2 s later in RunFunProc, after the pressed look has been shown.
			if (Physics.Raycast(_ray, out _rayhit, _fDistance))
			{
				string str = _rayhit.collider.gameObject.name;
				Debug.Log ("Checkray "+str);
				SelPbTime = 0.1F;
				SeledPbName = str;
				RunFunWaitTime = 0.2F;
				BottonShowDown (str);
				CheckRayTime = 0.1F;
			}
		}
	}

	/// <summary>
	/// Waits out RunFunWaitTime, then acts once on the recorded button name. Because the timer only
	/// counts down while positive, each tap triggers one action.
	/// </summary>
	void RunFunProc(){
		if (RunFunWaitTime > 0) {
			RunFunWaitTime -= Time.deltaTime;
			if (RunFunWaitTime <= 0) {
				switch (SeledPbName) {
				// Buttons A–D start a fresh game on themes 0–3 with 5, 4, 3 and 1 hints. Each
				// clears the saved progress, saves level 0 and the theme, and raises the
				// StartScript ad flags before loading MainGame.
				case DefPbNameA0:
					SelLevel=0;
					SelThemes=0;
					CurrentScore = 0;
					HintCount = 5;
					ReshuffleCount=0;
					CleanCurrentRecord(SelThemes);
					WriteRecord_SelLevel();
					StartScript.InterstitialShowFlag = true;
					StartScript.BannerViewReloadFlag = true;
					Application.LoadLevel ("MainGame");
					break;
				case DefPbNameB0:
					SelLevel=0;
					SelThemes=1;
					CurrentScore = 0;
					HintCount = 4;
					ReshuffleCount=0;
					CleanCurrentRecord(SelThemes);
					WriteRecord_SelLevel();
					StartScript.InterstitialShowFlag = true;
					StartScript.BannerViewReloadFlag = true;
					Application.LoadLevel ("MainGame");
					break;
				case DefPbNameC0:
					SelLevel=0;
					SelThemes=2;
					CurrentScore = 0;
					HintCount = 3;
					ReshuffleCount=0;
					CleanCurrentRecord(SelThemes);
					WriteRecord_SelLevel();
					StartScript.InterstitialShowFlag = true;
					StartScript.BannerViewReloadFlag = true;
					Application.LoadLevel ("MainGame");
					break;
				case DefPbNameD0:
					SelLevel=0;
					SelThemes=3;
					CurrentScore = 0;
					HintCount = 1;
					ReshuffleCount=0;
					CleanCurrentRecord(SelThemes);
					WriteRecord_SelLevel();
					StartScript.InterstitialShowFlag = true;
					StartScript.BannerViewReloadFlag = true;
					Application.LoadLevel ("MainGame");
					break;
				// Continue keeps the SelLevel and SelThemes loaded by ReadRecord. It only resets
				// the hint count for that theme; ReshuffleCount, the saved record and the banner
				// flag are left untouched.
				case DefPbNameP0:
					switch (SelThemes) {
					case 0:
						HintCount = 5;
						break;
					case 1:
						HintCount = 4;
						break;
					case 2:
						HintCount = 3;
						break;
					case 3:
						HintCount = 1;
						break;
					default:
						break;
					}
					StartScript.InterstitialShowFlag = true;
					Application.LoadLevel ("MainGame");
					break;
				case DefPbNameX0:
					SelPbIdx = 0;
					// MainPage 4 makes the next tap in Checkray close the help page.
					MainPage = 4;
					DialogHelpObject.SetActive (true);
					break;
				default:
					break;
				}
			}
		}
	}

	void OnGUI(){
		GUIStyle gutitle = new GUIStyle (GUI.skin.button);
		gutitle.fontSize = (int)(64f * Scale2);
		gutitle.normal.textColor = Color.gray;

		Checkray ();
		// The banner appears only when the picture has loaded and the intro has reached step 1010.
		// It is centred at the top and scaled by Scale2: a 600-pixel picture with Scale2 1.5 draws
		// 900 wide at x = Screen.width/2 − 450.
		if (MyAdsLoadFlag && ShowMyAdsFlag) {
			if (GUI.Button (new Rect (Screen.width / 2f - texture2DWeb.width / 2f*Scale2, 0, texture2DWeb.width*Scale2, texture2DWeb.height*Scale2), string.Empty, gsMyAds)) {
				Debug.Log ("Loadurl");
				StepCount = 0.5F;
				SelFunction = 90;
				return;
			}
		}
	}

	/// <summary>
	/// Coroutine started once from Start. It requests JSON describing the banner, stores a changed
	/// adstype of 99 or 90 through PlayerPrefs, and, when enable is 1, downloads the picture. Any
	/// request error ends it quietly, leaving MyAdsLoadFlag false so no banner is drawn.
	/// </summary>
	IEnumerator GetPhotos()  
	{ 
		string url1 = PromotionUrl + "pangel.php?type=mjcrush";
		string url2 = "&height="+Screen.height+"&width="+Screen.width+"&lang="+Language+ "&seque=2900"; 
		WWW wwwData = new WWW(url1+url2);         
		yield return wwwData;  
		if (!string.IsNullOrEmpty(wwwData.error)) yield break;
		string json = wwwData.text;
		JsonData jsonData = JsonMapper.ToObject (json);
		int enable = (int)jsonData["enable"];
		int adstype = (int)jsonData["adstype"];
		string picturestr = (string)jsonData["picture"];
		MyAdsUrl = (string)jsonData["url"];
		Debug.Log("adstype="+adstype+" enable="+enable+" picture="+picturestr+" url="+MyAdsUrl+" "+StartScript.AdsWorkFlag);
		if (adstype == 99) {
			if (StartScript.AdsWorkFlag != 99) {
				WriteRecord_AdsWorkFlag (99);
			}
		} else if (adstype == 90) {
			if (StartScript.AdsWorkFlag != 90) {
				WriteRecord_AdsWorkFlag (90);
			}
		}
		if (enable==1) {
			string url3 = PromotionUrl;
			// The picture path comes from the JSON and is resolved against PromotionUrl.
			WWW www = new WWW(url3+picturestr);         
			yield return www;         
			if (!string.IsNullOrEmpty(www.error)) yield break;
			texture2DWeb = www.texture;       
			gsMyAds.normal.background = texture2DWeb;
			MyAdsLoadFlag = true;
			Debug.Log("picture = "+texture2DWeb.width+" "+texture2DWeb.height);
		}    
	}
}
