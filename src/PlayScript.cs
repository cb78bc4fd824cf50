/*
 * Runs one timed level of a tap-to-select game: it lays out an IMGUI top bar with a shrinking time
 * bar, level name, counts and scores, plus home, hint and reshuffle buttons. Taps raycast into the
 * scene; during play, hits on objects whose names start with 'M' go to the "Scripts" object as
 * SeledObject messages. Update drives a numbered RunStep state machine through start countdown,
 * level completion and time-out. OnGUI and Checkray only record requests in SelMenuFunction, which
 * Update acts on. Public static fields such as FinalFlag, ReadyRunFlag and DecProgressTime are
 * read as outside signals, and progress and best scores persist in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayScript : MonoBehaviour {
	//
	public GUISkin		skin;
	//
	public Texture2D	myGUI_Play, myGUI_Next, myGUI_Home, myGUI_Hint, myGUI_Reshuffle;
	//
	public Texture2D	myGUI_TopBar1080, myGUI_TopBar768, UiProgressBarBackObject, UiProgressBarObject;
	//
	public Texture2D	myGUI_BottomBar1080, myGUI_BottomBar768;
	//
	public Texture2D	myGUI_GameOver;
	//
	private GameObject 	CubeManager;
	//
	private float		GuiScoreTitleStartX, GuiScoreTitleStartY, GuiScoreTitleWidth, GuiScoreTitleHeight;
	//
	private float		GuiBarTitleStartX, GuiBarTitleStartY, GuiBarTitleWidth, GuiBarTitleHeight;
	//
	private float		GuiBarBackTitleStartX, GuiBarBackTitleStartY, GuiBarBackTitleWidth, GuiBarBackTitleHeight;
	//
	private Vector3 	touchStart;
	//
	private float[]		GuiLabelStartXY = new float[10];
	//
	private float		GuiHomeStartX, GuiHomeStartY, GuiHomeWidth, GuiHomeHeight;
	//
	private float		GuiHomeStepX, GuiHomeStepY, GuiPlayWidth, GuiPlayHeight;
	//
	private float		GuiReshuffleStartX, GuiHintStartX;
	//
	private float		DevScale = 1.0f;
	//
	private float		DevVScale = 1.0f;
	//
	private float		RateHW;
	//
	private float		KeyBusyTime = 0.5f;
	//
	private float		ScaleRateX;
	//
	private float		ScaleRateY;
	//
	private int			SelMenuFunction;
	//
	private bool		InternetExistFlag;
	//
	private int 		GameOverType;
	//
	private int			RecordMaxLevel, RecordMaxScore, RecordMaxCount;
	//
	public static int		CurrentScore;
	//
	private int			CurrentCount;
	//
	private	string		RecordScoreFormatted;
	//
	private float 		StartRunTime;
	//
	private bool		StartRunFlag;
	//
	private string		FinalTimeFormatted;
	//
	private GUIStyle 	gsPlay = new GUIStyle();
	//
	private GUIStyle 	gsHome = new GUIStyle();
	//
	private GUIStyle 	gsHint = new GUIStyle();
	//
	private GUIStyle 	gsReshuffle = new GUIStyle();
	//
	private GUIStyle 	gsTopBar = new GUIStyle();
	//
	private GUIStyle 	gsBottomBar = new GUIStyle();
	//
	private GUIStyle 	gsProgressBar = new GUIStyle();
	//
	private GUIStyle 	gsProgressBarBack = new GUIStyle();
	//
	private GUIStyle	smallFont;
	//
	public static int		SelThemes;
	//
	private int			SelThemes1;
	//
	public static int		SelLevel0;
	//
	private int			SelLevel1;
	//
	private string		LevelName;
	//
	private float		StepCount;
	//
	private int			RunStep;
	//
	public Camera 		_camPlayer;                  
	//
	private Ray 		_ray;                        
	//
	private RaycastHit 	_rayhit;                     
	//
	private float 		CheckRayTime;
	//
	private float _fDistance = 20f;   
	//
	public static int		FinalFlag;
	//
	public static int enPairAmount;
	//
	public static int 	CardAmount;
	//
	public static float DefAllRunTime = 300.0f;
	//
	public static bool	ReadyRunFlag;
	//
	public static float DecProgressTime;
	//
	public static float CurrentRunTime;
	//
	private float		ProgressBarVal = 1.0f;
	//
	private float		ProgressCurrentTime;
	//
	private GameObject 	DialogFinalObject;
	//
	private GameObject 	DialogFinalObjectText1;
	//
	private TextMesh	DialogFinalObjectTextMesh1;
	//
	private GameObject 	DialogFinalObjectText2;
	//
	private TextMesh	DialogFinalObjectTextMesh2;
	//
    private GameObject  DialogFinalObjectBotton1;
	//
    private GameObject  DialogFinalObjectBotton2;
	//
	private GameObject 	DialogGameOverObject;
	//
    private GameObject  DialogGameOverObjectBotton1;
	//
	void Awake(){
	}
	//--------------------------------------------------------------------------
	void Start () {
		// Keeps the device in portrait and stops the screen from dimming during a level.
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//
		CubeManager = GameObject.Find ("Scripts");
		//
		DevScale = Screen.width / 720.0f;
		// Scales relative to a 720x1280 reference, so a 1080x1920 screen gives 1.5 for both.
		DevVScale = Screen.height / 1280.0f;
		// Width over height picks the layout below: 768x1024 gives 0.75 (768 art), while 1080x1920
		// gives 0.5625 (1080 art).
		RateHW = (float)Screen.width / Screen.height;
		//
        ScaleRateX = Screen.width / 1080.0f;
        // Scales relative to a 1080x1920 layout; most positions below, vertical ones included,
        // multiply by ScaleRateX, so the HUD scales with screen width only.
        ScaleRateY = Screen.height / 1920.0f;
		//
		SelThemes = MenuScript.SelThemes;
		//
		ReadRecord(SelThemes);
		//
		SelLevel1 = SelLevel0 + 1;
		// ReadRecord has to run first because it loads SelLevel0 from PlayerPrefs; both values
		// become one-based here, so theme 0, stored level 0 shows as "1-1".
		SelThemes1 = SelThemes + 1;
		//
		if(SelThemes == 0){
			gsPlay.normal.background = myGUI_Next;
		}else{
			gsPlay.normal.background = myGUI_Play;
		}
		//
		gsHome.normal.background = myGUI_Home;
		gsHint.normal.background = myGUI_Hint;
		gsReshuffle.normal.background = myGUI_Reshuffle;
		//
		//
		if(RateHW >= 0.74f){
			GuiHomeWidth = (Screen.width / 20.0f) * 1.55f;
			GuiHomeHeight =(Screen.width / 20.0f) * 1.55f;
			// Buttons are 7.75% of screen width square; at 1080 wide that is about 83.7 px, and
			// home starts near x 946, with hint 1.5 and reshuffle 3 button widths to its left.
			GuiHomeStartX = Screen.width - GuiHomeWidth * 1.6f;
			GuiHomeStartY = 32f * DevVScale;
			//
			GuiReshuffleStartX = GuiHomeStartX - GuiHomeWidth * 3.0f;
			GuiHintStartX = GuiHomeStartX - GuiHomeWidth * 1.5f;
			//
			gsTopBar.normal.background = myGUI_TopBar768;
			gsBottomBar.normal.background = myGUI_BottomBar768;
			//
			GuiScoreTitleWidth = Screen.width;
			// Top bar height is 200/1080 of the width, so the bar art keeps its proportions on any
			// width.
			GuiScoreTitleHeight = Screen.width / 1080.0f * 200.0f;
			GuiScoreTitleStartX = 0.0f;
			GuiScoreTitleStartY = 0.0f;
			//
		
			gsProgressBar.normal.background = UiProgressBarObject;
			gsProgressBarBack.normal.background = UiProgressBarBackObject;

			// The bar back rect is 2 reference units larger on each side than the fill rect, so it
			// frames the fill.
			GuiBarTitleStartX = 30.0f * ScaleRateX;
			GuiBarTitleStartY = 154.0f * ScaleRateX;
			GuiBarTitleWidth = Screen.width * 0.92f;
			GuiBarTitleHeight = 24.0f * ScaleRateX;
			//
			GuiBarBackTitleStartX = 28.0f * ScaleRateX;
			GuiBarBackTitleStartY = 152.0f * ScaleRateX;
			GuiBarBackTitleWidth = Screen.width * 0.925f;
			GuiBarBackTitleHeight = 28.0f * ScaleRateX;
			//

            GuiLabelStartXY[0] = 186.0f * ScaleRateX;
            // Pairs of x,y positions: 0-1 level name, 2-3 counts, 4-5 current score, 6-7
            // best-score text.
            GuiLabelStartXY[1] = 24.0f * ScaleRateX;
            GuiLabelStartXY[2] = 540.0f * ScaleRateX;
            GuiLabelStartXY[3] = 24.0f * ScaleRateX;
            //
            GuiLabelStartXY[4] = 186.0f * ScaleRateX;
            GuiLabelStartXY[5] = 84.0f * ScaleRateX;
            GuiLabelStartXY[6] = 540.0f * ScaleRateX;
            GuiLabelStartXY[7] = 84.0f * ScaleRateX;
			//
		}else{
			GuiHomeWidth = (Screen.width / 20.0f) * 1.55f;
			GuiHomeHeight =(Screen.width / 20.0f) * 1.55f;
			// Narrower screens set the buttons slightly further left and a little higher, and use
			// the 1080 bar art.
			GuiHomeStartX = Screen.width - GuiHomeWidth * 1.7f;
			GuiHomeStartY = 26f * DevVScale;
			//
			GuiReshuffleStartX = GuiHomeStartX - GuiHomeWidth * 3.0f;
			GuiHintStartX = GuiHomeStartX - GuiHomeWidth * 1.45f;
			//
			gsTopBar.normal.background = myGUI_TopBar1080;
			gsBottomBar.normal.background = myGUI_BottomBar1080;
			//
			GuiScoreTitleWidth = Screen.width;
			GuiScoreTitleHeight = Screen.width / 1080.0f * 200.0f;
			GuiScoreTitleStartX = 0.0f;
			GuiScoreTitleStartY = 0.0f;
			//
			gsProgressBar.normal.background = UiProgressBarObject;
			gsProgressBarBack.normal.background = UiProgressBarBackObject;
			//
			GuiBarTitleStartX = 30.0f * ScaleRateX;
			GuiBarTitleStartY = 154.0f * ScaleRateX;
			GuiBarTitleWidth = Screen.width * 0.92f;
			GuiBarTitleHeight = 24.0f * ScaleRateX;
			//
			GuiBarBackTitleStartX = 28.0f * ScaleRateX;
			GuiBarBackTitleStartY = 150.0f * ScaleRateX;
			GuiBarBackTitleWidth = Screen.width * 0.925f;
			GuiBarBackTitleHeight = 30.0f * ScaleRateX;
			//
            GuiLabelStartXY[0] = 186.0f * ScaleRateX;
            GuiLabelStartXY[1] = 26.0f * ScaleRateX;
            GuiLabelStartXY[2] = 540.0f * ScaleRateX;
            GuiLabelStartXY[3] = 26.0f * ScaleRateX;
            //
            GuiLabelStartXY[4] = 186.0f * ScaleRateX;
            GuiLabelStartXY[5] = 88.0f * ScaleRateX;
            GuiLabelStartXY[6] = 540.0f * ScaleRateX;
            GuiLabelStartXY[7] = 88.0f * ScaleRateX;
			//
		}
		//
		GuiPlayWidth = Screen.width/2.0f;
		// Keeps a 630:380 aspect; at 720 wide this is 360 by about 217.
		GuiPlayHeight = GuiPlayWidth * 380.0f / 630.0f;
		//
		smallFont = new GUIStyle();
        smallFont.normal.textColor = new Vector4(0.85f, 0.85f, 0.85f, 1.0f);
        // Font size is 30 at 720 wide, 45 at 1080 wide.
        smallFont.fontSize = (int)(30f * DevScale);
		//
		//
		DialogFinalObject = GameObject.Find("DialogFinal");
		// GameObject.Find returns null for a missing name, which would make the GetComponent call
		// below throw.
		DialogFinalObjectText2 = GameObject.Find("DialogFinal/RecordText2");
		DialogFinalObjectTextMesh2 = (TextMesh) DialogFinalObjectText2.GetComponent(typeof(TextMesh));
		DialogFinalObjectBotton1 = GameObject.Find("DialogFinal/pb_again");
		// Dialogs are hidden only after their references are cached, because GameObject.Find
		// cannot locate inactive objects later.
		DialogFinalObject.SetActive(false);
		//
		DialogGameOverObject = GameObject.Find("DialogGameOver");
		DialogGameOverObjectBotton1 = GameObject.Find("DialogGameOver/pb_again");
		DialogGameOverObject.SetActive(false);
		//
        CubeManager.SendMessage("Start0", 0, SendMessageOptions.DontRequireReceiver);
		//
		LevelName = (SelThemes1)+"-"+SelLevel1;
		//
		switch(SelThemes){
		case 0:			//very easy
			// Time limit in seconds per theme; DefAllRunTime is static, so any theme above 3 keeps
			// whatever value it already held.
			DefAllRunTime = 360.0f;
			break;
		case 1:			//easy
			DefAllRunTime = 300.0f;	
			break;
		case 2:			//normal
			DefAllRunTime = 240.0f;	
			break;
		case 3:			//hard
			DefAllRunTime = 210.0f;	
			break;
		}
		//
		switch(SelThemes){
		case 0:			//very easy
			// Hints per theme; every theme above 2 gets one.
			MenuScript.HintCount = 5;
			break;
		case 1:			//easy
			MenuScript.HintCount = 4;	
			break;
		case 2:			//normal
			MenuScript.HintCount = 3;	
			break;
		default:		//hard
			MenuScript.HintCount = 1;
			break;
		}
		//
		GameOverType = 0;
		// Update and Checkray both do nothing while this is non-negative, so input and the state
		// machine wait about 0.1 s after loading.
		CheckRayTime = 0.1f;
		//
		FinalFlag = 0;
		StartRunFlag = false;
		ReadyRunFlag = false;
		DecProgressTime = 0f;
		// 1000 enters the start countdown in Update.
		RunStep = 1000;
	}
	//
	void Update () {
		// Once FinalFlag turns 1 during play, the finish sequence starts; GameOverType becomes 2
		// in state 10000, so this fires only once.
		if(GameOverType == 0 && StartRunFlag && FinalFlag == 1){
			RunStep = 10000;
		}
		//
		if(CheckRayTime >= 0f){
			// Checkray sets this back to 0.1 after each hit, so every accepted tap also pauses the
			// rest of Update for about 0.1 s.
			CheckRayTime -= Time.deltaTime;
			return;
		}
		//
		if(KeyBusyTime >= 0){
			KeyBusyTime -= Time.deltaTime;
		}
		//
		if(SelMenuFunction > 0){
			// Codes: 1 and 2 reload MainGame, 3 loads Menu, 4 requests a hint, 5 a reshuffle.
			switch(SelMenuFunction){
			case 1:			//Home Menu
				SelMenuFunction = 0;
				KeyBusyTime = 0.5f;
				Application.LoadLevel("MainGame");
				break;
			case 2:			//Play Before
				CurrentScore = 0;
				SelMenuFunction = 0;
				KeyBusyTime = 0.5f;
				Debug.Log("Play before is game over");
				Application.LoadLevel("MainGame");
				break;
			case 3:			//Quit
				SelMenuFunction = 0;
				KeyBusyTime = 0.5f;
				Application.LoadLevel("Menu");
				break;
			case 4:			//Hint
				// With no hints left the request stays pending and is checked again each frame.
				if(MenuScript.HintCount == 0){
					break;
				}
				//
				SelMenuFunction = 0;
				KeyBusyTime = 0.5f;
				if(MenuScript.HintCount > 0){
    				CubeManager.SendMessage("SetHint", 0, SendMessageOptions.DontRequireReceiver);
				}
				//
				break;
			case 5:			//Reshuffle
				if(MenuScript.ReshuffleCount == 0){
					break;
				}
				SelMenuFunction = 0;
				KeyBusyTime = 0.5f;
				//
   				CubeManager.SendMessage("SetReshuffle", 0, SendMessageOptions.DontRequireReceiver);
				//
				break;
			}
		}
		//
		if(StepCount >= 0){
			// StepCount is the shared countdown for the waiting states 1006, 1007 and 10301.
			StepCount -= Time.deltaTime;
		}
		//
		switch(RunStep){
		case 0:
			StartRunFlag = false;
			RunStep++;
			break;
		case 1:
			RunStep++;	//Start
			break;
		case 1000:
			// The start waits up to 3.4 s, or less if ReadyRunFlag is set, then another 0.2 s;
			// after 1007, RunStep sits at 1008, which has no case, until the finish or time-out
			// code changes it.
			Debug.Log("Start1");
			GameOverType = 0;
			StepCount = 3.4f;
			RunStep = 1006;
			break;
		case 1006:
			if(ReadyRunFlag || StepCount <= 0f){
				StepCount = 0.2f;
				RunStep++;
			}
			break;
		case 1007:
			if(StepCount <= 0f){
				Debug.Log("Start");
				GameOverType = 0;
				// Once StartRunFlag is true, OnGUI stops resetting StartRunTime, so elapsed time
				// counts from this moment and taps are accepted.
				StartRunFlag = true;
				DecProgressTime = 0f;
				StepCount = -1;
				RunStep++;
			}
			break;
		case 10000:
			// GameOverType 2 hides hint and reshuffle and makes taps match pb_next and pb_again
			// instead of game objects.
			GameOverType = 2;
			RunStep++;
			StartRunFlag = true;
			//
			StepCount = -1f;
			break;
		case 10001:
			// Waits for FinalFlag to reach 2 and then 3; from 2 on, OnGUI also writes the score
			// into the final dialog.
			if(FinalFlag == 2){
				RunStep = 10100;
			}
			break;
		case 10100:
			RunStep++;
			break;
		case 10101:
			if(FinalFlag == 3){
				RunStep = 10200;
			}
			break;
		case 10200:
			// At the theme's last level the final dialog opens; for example, if the maximum is 10,
			// level 10 goes to 10400 and level 9 to 10300.
			if(SelLevel1 >= MenuScript.DefMaxLevel[SelThemes]){
				RunStep = 10400;
			}else{
				RunStep = 10300;
			}
			break;
		case 10300:
			RunStep++;
			StepCount = 2.0f;
			// Stores the one-based SelLevel1 as the next zero-based CurrentLevel, so a stored 2
			// (label "x-3") becomes 3 and the reload shows "x-4".
			WriteRecordSelLevel(SelThemes, SelLevel1);
			break;
		case 10301:
			if(StepCount > 0f){
				break;
			}
			RunStep++;
			// Reloads the level scene after the 2 s wait, and Start reads the stored progress
			// again.
			Application.LoadLevel("MainGame");
			break;
		case 10400:
			RunStep++;
			// CreateFinalDialog hides the again button, so it is switched back on right after;
			// progress is then cleared, so the next run starts at level 0 with score 0.
			CreateFinalDialog();
			SetDialogBotton(true);
			WriteRecord(SelThemes, SelLevel1);
			CleanCurrentRecord(SelThemes);
			break;
		case 20000:
			RunStep++;
			GameOverType = 4;
			// Time-out saves only the best score and clears progress; FinalFlag 99 makes OnGUI
			// show the score and keeps the FinalFlag == 1 check in Update from matching.
			WriteRecord1(SelThemes, SelLevel1);
			CreateGameOverDialog();
			CleanCurrentRecord(SelThemes);
			FinalFlag = 99;
			break;
		}
	}
	//--------------------------------------------------------------------------
	private void CreateFinalDialog(){
		// The dialog is moved to a fixed world position in front of the board.
		Vector3 p = new Vector3(0.0f, 1.0f, 0.3f);
		DialogFinalObject.SetActive(true);
		DialogFinalObject.transform.position = p;
		DialogFinalObjectTextMesh2.text = string.Empty;
		SetDialogBotton(false);
	}
	//
	private void ShowFinalScore(int rev){
		DialogFinalObjectTextMesh2.text = string.Empty + rev;
	}
	//
	private void SetDialogBotton(bool flag){
        DialogFinalObjectBotton1.SetActive(flag);
	}
	//
	private void CreateGameOverDialog(){
		Vector3 p = new Vector3(0.0f, 1.0f, 0.7f);
		DialogGameOverObject.SetActive(true);
		DialogGameOverObject.transform.position = p;
	}
	//
	private void Checkray(){
		// Only reached while StartRunFlag is true, and blocked during the 0.1 s delay after each
		// accepted hit.
		if(CheckRayTime >= 0f){
			return;
		}
		//
	    if (Input.GetMouseButtonDown(0) && CheckRayTime <= 0f)
	    {
	        // 由摄影机产生一条射线投射到点击的位置  
	        _ray = _camPlayer.ScreenPointToRay(Input.mousePosition);
	        //  
	        if (Physics.Raycast(_ray, out _rayhit, _fDistance))
	        {
	            // The hit object's name decides the action, and the ray reaches at most 20 units.
	            string mname = _rayhit.collider.gameObject.name;
				//
				Debug.Log("Checkray "+mname);
				//
				if(GameOverType == 0){
					if(mname[0] == 'M'){
		                CubeManager.SendMessage("SeledObject", mname, SendMessageOptions.DontRequireReceiver);
					}
				}else{
					// After the level ends, pb_next maps to code 1 and pb_again to code 2, and
					// Update reloads MainGame for both.
					if(mname == "pb_next"){
						SelMenuFunction = 1;
					}
					//
					if(mname == "pb_again"){
						SelMenuFunction = 2;
					}
				}
				//
				CheckRayTime = 0.1f;
	        }
	    }
	}
	//
	private void ShowUI(){
		GUI.Label(new Rect(GuiScoreTitleStartX, GuiScoreTitleStartY, GuiScoreTitleWidth, GuiScoreTitleHeight), string.Empty, gsTopBar);
		//
		GUI.Label(new Rect(GuiBarBackTitleStartX, GuiBarBackTitleStartY, GuiBarBackTitleWidth, GuiBarBackTitleHeight), string.Empty, gsProgressBarBack);
		//
		if(FinalFlag == 0){
			// Elapsed time updates only while FinalFlag is 0, so the bar stops moving once the
			// finish starts.
			float trun = Time.time - StartRunTime;
			//
			if(trun < 6000){
				CurrentRunTime = trun;
			}
		}
		//
		ProgressBarVal = 1.0f - (CurrentRunTime + DecProgressTime) / PlayScript.DefAllRunTime;
		if(ProgressBarVal <= 0f){
			ProgressBarVal = 0f;
			//
			if(GameOverType == 0){
				RunStep = 20000;
			}
		}

		float press = ProgressBarVal*GuiBarTitleWidth;
		GUI.Label(new Rect(GuiBarTitleStartX, GuiBarTitleStartY, press, GuiBarTitleHeight), string.Empty, gsProgressBar);
		//
		GUI.Label(new Rect(GuiLabelStartXY[0], GuiLabelStartXY[1], 100f, 150f), LevelName, smallFont);
		GUI.Label(new Rect(GuiLabelStartXY[2], GuiLabelStartXY[3], 100f, 150f), CardAmount+"("+enPairAmount+")", smallFont);
		//
		GUI.Label(new Rect(GuiLabelStartXY[4], GuiLabelStartXY[5], 100f, 150f), string.Empty+CurrentScore, smallFont);
		// The best-score text shows only once a best of 5 or more is stored.
		if(RecordMaxScore >= 5)
			GUI.Label(new Rect(GuiLabelStartXY[6], GuiLabelStartXY[7], 100f, 150f), RecordScoreFormatted, smallFont);
	}
	//
	void OnGUI(){
		//
		GUI.skin = skin;
		//
		if(StartRunFlag == false){
			// Until the run starts, the start time follows the clock every frame, so elapsed time
			// stays near zero.
			StartRunTime = Time.time;
		}
		//
		if(StartRunFlag){
			Checkray();
		}
		//
		ShowUI();
		//
		if(FinalFlag > 1){
			//
			ShowFinalScore(CurrentScore);
		}
		//
		if(GUI.Button(new Rect(GuiHomeStartX, GuiHomeStartY, GuiHomeWidth, GuiHomeHeight), string.Empty, gsHome)){
			// Home maps to code 3, which loads Menu; hint and reshuffle are drawn only during
			// play, reshuffle only when the hint button was not clicked in this pass, and with no
			// hints left only reshuffle is offered.
			SelMenuFunction = 3;
			KeyBusyTime = 0.75f;
		}else{
			if(GameOverType == 0){
				if(MenuScript.HintCount > 0){
					if(GUI.Button(new Rect(GuiHintStartX, GuiHomeStartY, GuiHomeWidth, GuiHomeHeight), string.Empty, gsHint)){
						SelMenuFunction = 4;
						KeyBusyTime = 0.75f;
					}else{
						if(MenuScript.ReshuffleCount > 0){
							if(GUI.Button(new Rect(GuiReshuffleStartX, GuiHomeStartY, GuiHomeWidth, GuiHomeHeight), string.Empty, gsReshuffle)){
								SelMenuFunction = 5;
								KeyBusyTime = 0.75f;
							}
						}
					}
				}else{
					if(MenuScript.ReshuffleCount > 0){
						if(GUI.Button(new Rect(GuiReshuffleStartX, GuiHomeStartY, GuiHomeWidth, GuiHomeHeight), string.Empty, gsReshuffle)){
							SelMenuFunction = 5;
							KeyBusyTime = 0.75f;
						}
					}
				}
			}
		}
	}
	//
	//--------------------------------------------------------------------------
	private void ReadRecord(int ret){
		string keyWzName;
		//
		keyWzName = "RecordMaxLevel"+ret;
        // PlayerPrefs.GetInt returns 0 for a missing key; keys with a theme suffix, such as
        // RecordMaxScore2, are per theme, while CurrentScore and CurrentLevel are shared.
        RecordMaxLevel = PlayerPrefs.GetInt(keyWzName);
		if(RecordMaxLevel < 0)
			RecordMaxLevel = 0;
		//
		keyWzName = "CurrentScore";
        CurrentScore = PlayerPrefs.GetInt(keyWzName);
		keyWzName = "CurrentLevel";
        SelLevel0 = PlayerPrefs.GetInt(keyWzName);
		//
		keyWzName = "RecordMaxScore"+ret;
        RecordMaxScore = PlayerPrefs.GetInt(keyWzName);
		if(RecordMaxScore < 0)
			RecordMaxScore = 0;
		//
		keyWzName = "RecordMaxCount"+ret;
        RecordMaxCount = PlayerPrefs.GetInt(keyWzName);
		// The completion count is capped at 99999.
		if(RecordMaxCount > 99999)
			RecordMaxCount = 99999;
		//
		RecordScoreFormatted = string.Empty+RecordMaxScore;
		// For example, a best of 120 with 7 completions gives "120(7)".
		RecordScoreFormatted += "("+RecordMaxCount+")";
	}
	//
	private void CleanCurrentRecord(int ret){
		string keyWzName;
		//
		keyWzName = "CurrentScore";
        // Resets the shared progress so the next level load starts at the first level with score
        // 0.
        PlayerPrefs.SetInt(keyWzName, 0);
		keyWzName = "CurrentLevel";
        PlayerPrefs.SetInt(keyWzName, 0);
	}
	//
	private void WriteRecordSelLevel(int ret, int rel){
		string keyWzName;
		//
		keyWzName = "CurrentScore";
        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		keyWzName = "CurrentLevel";
        PlayerPrefs.SetInt(keyWzName, rel);
		//
		if(CurrentScore > RecordMaxScore || RecordMaxScore < 5){
			keyWzName = "RecordMaxScore"+ret;
	        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		}
	}
	//
	private void WriteRecord1(int ret, int rel){
		string keyWzName;
		//
		if(CurrentScore > RecordMaxScore || RecordMaxScore < 5){
			keyWzName = "RecordMaxScore"+ret;
	        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		}
	}
	//
	private void WriteRecord(int ret, int rel){
		string keyWzName;
		//
		keyWzName = "CurrentScore";
        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		keyWzName = "CurrentLevel";
        PlayerPrefs.SetInt(keyWzName, rel);
		//
		if(RecordMaxCount < 99999)
			RecordMaxCount++;
		//
		keyWzName = "RecordMaxCount"+ret;
        // The completion count rises by one per finished theme, up to 99999, and is saved per
        // theme together with that run's score.
        PlayerPrefs.SetInt(keyWzName, RecordMaxCount);
		//
		keyWzName = "CurrentScore"+ret;
        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		//
		if(CurrentScore > RecordMaxScore || RecordMaxScore < 5){
			keyWzName = "RecordMaxScore"+ret;
	        PlayerPrefs.SetInt(keyWzName, CurrentScore);
		}
		//
		Debug.Log("WriteRecordNoFinal : "+ret+" "+rel+" "+CurrentScore);
	}
}
