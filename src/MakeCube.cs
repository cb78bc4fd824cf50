/*
 * Runs a tile-matching board: it parses a level layout into grid cells, deals a shuffled deck of
 * paired tile types into them, and clears two tiles of the same type when an empty path with at
 * most two turns joins them. Update drives play from per-frame timers: a RunStep sequencer that
 * builds the board after a short delay and later pays the end-of-level bonus, plus tile move, flip
 * and removal animations, hint expiry, and delayed pair recounts or reshuffles. Grid state lives
 * in childCubeObjIdx and childCubeObjType indexed [x, y, layer], where layer 0 is the selectable
 * top and an index of 0 or less means an empty cell. SeledObject receives a tile's object name,
 * whose prefix:n:x:y form is rewritten wherever tiles move. Statics on PlayScript and MenuScript
 * carry score, penalty time, tiles left and power-up counts.
 */
using UnityEngine;


public class MakeCube : MonoBehaviour
{
	/// <summary>
	/// Board width and row count set by the CopyLevelBuffer parsers; the position helpers center
	/// the grid on them and the scans use them as bounds.
	/// </summary>
	public static int DefMaxX = 0;
	public static int DefMaxY = 0;
	/// <summary>
	/// Row bound for the shuffle write-back in RandomStartup and for MoveRandom; SetLevel0 sets it
	/// to 31, so on shorter boards those passes scan past DefMaxY.
	/// </summary>
	private int ExtDefMaxY = 0;
	/// <summary>
	/// MasterStepX and MasterStepY space cells along world x and world z; MasterStepZ sets the mask
	/// depth and the lift of spawned effects.
	/// </summary>
	private float MasterStepX = 0.272f;
	private float MasterStepY = 0.3720f;
	private float MasterStepZ = 0.187f;
	public static int enPairAmount = 0;
	/// <summary>
	/// Cells of the first reachable pair found by CheckEnPairAmount, reset to -1 at each count;
	/// SetHint marks these two cells.
	/// </summary>
	private int enPairHitX1 = -1;
	private int enPairHitY1 = -1;
	private int enPairHitX2 = -1;
	private int enPairHitY2 = -1;

	public static int [,] TabDef ;
	/// <summary>
	/// Dealt deck of tile type codes built by SetLevel0; CreateOneCube reads entry count for the
	/// tile it creates.
	/// </summary>
	int [] TabDefBuf = new int [500];
	/// <summary>
	/// Scratch rotation shared by every Instantiate call: each caller sets its angles before and
	/// resets them to zero after, so callers that pass it unchanged, such as the effect spawners,
	/// get the identity rotation.
	/// </summary>
	private Quaternion quatAng ;


	/// <summary>
	/// Tile objects by index; slot 0 is never filled because CreateOneCube stores card n at n + 1,
	/// which lets 0 mean empty in childCubeObjIdx.
	/// </summary>
	private GameObject [] childCubeObject;
	/// <summary>
	/// Per cell and layer: object index into childCubeObject (0 or less is empty, 5000 and up is a
	/// wall), the tile type code (walls store negative values), and the start point, target and
	/// distance of the move animation.
	/// </summary>
	private int [,,] childCubeObjIdx ;
	private int [,,] childCubeObjType ;
	private Vector3 [,,] childCubeObjOrgPos ;
	private Vector3 [,,] childCubeObjNewPos ;
	private float [,,] childCubeObjDistance ;
	private GameObject childCubeMask0 ;
	private GameObject childCubeMask1 ;
	private GameObject childCubeHint0 ;
	private GameObject childCubeHint1 ;

	/// <summary>
	/// Marks written by the path search: 1 to 4 by the walk from the first tile, 16 to 64 by the
	/// walk from the second, 256 and up by the straight-segment checks.
	/// </summary>
	private int [,] LocChkTab ;

	/// <summary>
	/// Countdown shared by the RunStep states; each waiting state acts only once it is no longer
	/// positive.
	/// </summary>
	private float RunTime = -1;
	/// <summary>
	/// Per-object countdowns indexed like childCubeObject, -1 or 0 meaning idle.
	/// MoveToForGroundTime leads into childCubeObjRotateTime, which ends in a face-up flip; the
	/// remove time, type and point drive the lift-then-shrink removal.
	/// </summary>
	private float [] childCubeObjRotateTime;
	private float [] MoveToForGroundTime;
	private float [] childCubeObjRemoveTime;
	private int [] childCubeObjRemoveType;
	private Vector3 [] childCubeObjRemovePos;


	/// <summary>
	/// MoveTime counts down the shuffle animation MoveRandom plays; MoveSpeed scales each tile's
	/// step by its own distance.
	/// </summary>
	private float MoveTime;
	private float MoveSpeed;
	private int TouchType0 ;
	private int TouchType1 ;
	/// <summary>
	/// Cell parsed from the last touched name (R suffix), then the cells of the first and second
	/// selected tiles.
	/// </summary>
	private int TouchLocXR ;
	private int TouchLocYR ;
	private int TouchLocX0 ;
	private int TouchLocY0 ;
	private int TouchLocX1 ;
	private int TouchLocY1 ;
	/// <summary>
	/// Number of tiles selected, 0 or 1; reset to 0 after a match or when no reachable pair is
	/// left.
	/// </summary>
	public static int SeledCount ;
	private string  SeledName0 ;
	private string  SeledName1 ;
	private Vector3 SeledPos0 ;
	private Vector3 SeledPos1 ;
	/// <summary>
	/// Short delay armed after a match; when it runs out Update recounts reachable pairs.
	/// </summary>
	private float StartCheckEnPairAmountTime;
	/// <summary>
	/// Space markers under open cells, created inactive and shown together by SetWallActive.
	/// </summary>
	private GameObject [] childWallObj ;
	private int childWallObjMax ;
	private int ExpWallObjCount ;
	/// <summary>
	/// Cells holding a tile slot, in level order, filled by the CopyLevelBuffer parsers;
	/// ObjExistSpaceAmount counts them.
	/// </summary>
	private int [] ObjExistLocX ;
	private int [] ObjExistLocY ;
	private int ObjExistSpaceAmount ;
	private GameObject BackFrameMast ;
	private GameObject MjMastObject ;
	private GameObject SeledExp;
	private GameObject SeledExp1;
	private GameObject SeledExpFinal;
	private GameObject [] SeledExpWall;
	private float RateHW;
	/// <summary>
	/// Corner cells of the last path CaleMatch found when TrackPosCount is 2; with 0 the path is
	/// straight or the tiles touch, and DrawLine uses only the two tiles.
	/// </summary>
	private Vector3 TrackPos0 ;
	private Vector3 TrackPos1 ;
	private int TrackPosCount;
	private float DrawLineTime;
	private float AllObjRotateTime ;
	private int AllObjRotateCount  ;

	/// <summary>
	/// Time left on the hint markers; while above 0.1 a touch cuts it to 0.05 so the markers clear
	/// at once.
	/// </summary>
	private float ShowHintTime ;
	private int SelLevel0;
	private int SelThemes;
	/// <summary>
	/// Shift added to every row position, chosen by FineScreenLoc from the aspect ratio.
	/// </summary>
	private float ScrOffsetY;

	/// <summary>
	/// Pool of 200 floating score popups: a slot is in use while ExtObjectExist is true; Update
	/// drifts it toward ExtObjectNewPos and destroys it when its time runs out.
	/// </summary>
	private bool [] ExtObjectExist = new bool [200];
	private GameObject [] ExtObject = new GameObject [200];
	private float [] ExtObjectTime = new float [200];
	private Vector3 [] ExtObjectNewPos = new Vector3 [200];

	/// <summary>
	/// RepTime delays a reshuffle; BusyTime blocks SeledObject, SetHint and SetReshuffle while
	/// positive.
	/// </summary>
	public static float RepTime = 0.0f;
	public static float BusyTime = 0.0f;

	private GameObject CubeManager;
	private GameObject ScriptsManager;

	private float StartRunTime = 0.0f;

	/// <summary>
	/// Update sequencer state: 1000 to 1002 build and reveal the board, 10000 to 10013 play the end
	/// of the level; other values, such as 1003 during play, do nothing.
	/// </summary>
	private int RunStep;
	/// <summary>
	/// Combo window: CurrClickTime counts down from CurrClickDefTime after each match and
	/// CurrClickCount counts matches made inside it; the count resets when the window runs out, and
	/// both reset on a wrong pick.
	/// </summary>
	private float CurrClickTime ;
	private int CurrClickCount ;
	private float CurrClickDefTime = 5.0f;
	/// <summary>
	/// End bonus: AddLastBonusMax steps are paid one at a time, AddLastBonusCount counting them.
	/// </summary>
	private int AddLastBonusCount;
	private int AddLastBonusMax;

	/// <summary>
	/// Number of tile slots in the parsed level; SetLevel0 deals this many tiles.
	/// </summary>
	private int CardDefAmount;
	/// <summary>
	/// Parsed layout code per cell: 46 for a tile slot, 115 or 120 copied from the level, and 121
	/// left just past a row's last entry.
	/// </summary>
	private int [,] DefchildLocateIdx;
	private GameObject [,] childBackFrame;

	private int enPairSel1;
	private int enPairSel2;

	/// <summary>
	/// Spacing for CaleLocPointBX and CaleLocPointBY, set in Start0.
	/// </summary>
	private float MasterStepBX;
	private float MasterStepBY;
	private float MasterStepBZ;

	/// <summary>
	/// Tile type codes, one per style; only the first MaxCardStyle (34) entries are read, so the
	/// trailing 0 never becomes a type.
	/// </summary>
	public static int [] TabDefInit = {   // 34 Style  
		1,2,3,4,5,6,7,8,9,
		17,18,19,20,21,22,23,24,25,
		33,34,35,36,37,38,39,40,41,
		49,50,51,52,53,54,55,0
	};
	/// <summary>
	/// Prefab names under MjBox in the same order as TabDefInit; CreateOneCube maps a type code to
	/// the name at the matching index.
	/// </summary>
	public static string [] TabDefName = { 
		"Mjbox_w1","Mjbox_w2","Mjbox_w3","Mjbox_w4","Mjbox_w5","Mjbox_w6","Mjbox_w7","Mjbox_w8","Mjbox_w9",
		"Mjbox_c1","Mjbox_c2","Mjbox_c3","Mjbox_c4","Mjbox_c5","Mjbox_c6","Mjbox_c7","Mjbox_c8","Mjbox_c9",
		"Mjbox_t1","Mjbox_t2","Mjbox_t3","Mjbox_t4","Mjbox_t5","Mjbox_t6","Mjbox_t7","Mjbox_t8","Mjbox_t9",
		"Mjbox_ee","Mjbox_ss","Mjbox_ww","Mjbox_nn",
		"Mjbox_cc","Mjbox_ff","Mjbox_bb"
		} ; 



	private int MaxCardStyle = 34;

	/// <summary>
	/// Allocates grid tables for boards up to 50 by 50 with 5 layers and object tables for up to
	/// 500 tiles, and marks the object timers idle with -1.
	/// </summary>
	void Awake () {
		childCubeObject = new GameObject [500] ;
		childCubeObjRotateTime = new float [500];
		MoveToForGroundTime = new float [500];
		childCubeObjRemoveTime = new float [500];
		childCubeObjRemoveType = new int [500];
		childCubeObjRemovePos = new Vector3 [500];

		childCubeObjIdx = new int [50,50,5] ;
		childCubeObjOrgPos = new Vector3 [50,50,5] ;
		childCubeObjNewPos = new Vector3 [50,50,5] ;
		childCubeObjType = new int [50,50,5] ;
		LocChkTab = new int [50,50];
		childCubeObjDistance = new float [50,50,5] ;
		TabDef = new int [50,50];
		childBackFrame = new GameObject [30,30];
		DefchildLocateIdx = new int [50,50] ;

		childWallObjMax = 0;
		childWallObj = new GameObject [200];
		ObjExistLocX = new int [400] ;
		ObjExistLocY = new int [400] ;
		SeledExpWall = new GameObject [200] ;

		for (int i = 0 ; i < 499 ; i++) {
			MoveToForGroundTime [i] = -1;
			childCubeObjRotateTime [i] = -1;
			childCubeObjRemoveTime [i] = -1;
			childCubeObjRemoveType [i] = -1;
		}

		AllObjRotateCount = 0;

	}

	/// <summary>
	/// Reads theme and level from PlayScript, records width over height for FineScreenLoc, sets the
	/// combo window per theme (it stays 5 s for a theme outside 0 to 3), and arms RunStep 1000 so
	/// Update builds the board 0.2 s later.
	/// </summary>
	void Start0 () {
		RateHW = (float)Screen.width/Screen.height;

		ScriptsManager = GameObject.Find ("Scripts");

		BackFrameMast = GameObject.Find ("BackFrameMast");
		MjMastObject = GameObject.Find ("MjMastObject");
		SelThemes =  PlayScript.SelThemes;
		SelLevel0	= 	PlayScript.SelLevel0 ;

		MasterStepBX = 0.309f ;
		MasterStepBY = 0.309f ;
		MasterStepBZ = 0.309f ;

		switch (SelThemes) {
		case 0:
			CurrClickDefTime = 3.50f;
			break;
		case 1:
			CurrClickDefTime = 3.00f;
			break;
		case 2:
			CurrClickDefTime = 2.50f;
			break;
		case 3:
			CurrClickDefTime = 2.25f;
			break;
		}


		RunTime = 0.2f; 
		RunStep = 1000 ;
	}

	/// <summary>
	/// Width over height of 0.74 or more and of 0.63 or more both give an offset of 0.10, narrower
	/// screens 0.15: 1080 by 1920 gives 0.5625 and so 0.15. RateHW must be set by Start0 first.
	/// </summary>
	private void FineScreenLoc () {
		Debug.Log("Check "+RateHW + " "+DefMaxY) ;

		if (RateHW >= 0.74f) {
			ScrOffsetY = 0.10f;
			Debug.Log("iPad X??"+DefMaxX);
		} else if (RateHW >= 0.63f) {
			ScrOffsetY = 0.10f;
			Debug.Log("iphone4 X13");
		} else {
			ScrOffsetY = 0.15f;
		}

	}

	/// <summary>
	/// Parses the current level from the selected theme's table, setting DefMaxX, DefMaxY,
	/// CardDefAmount and the slot lists; a theme outside 0 to 3 parses nothing.
	/// </summary>
	private void DataInit () {
		if ( SelThemes == 0 ) {
			CopyLevelBuffer0 (SelLevel0);
		}
		if ( SelThemes == 1 ) {
			CopyLevelBuffer1 (SelLevel0);
		}
		if ( SelThemes == 2 ) {
			CopyLevelBuffer2 (SelLevel0);
		}
		if ( SelThemes == 3) {
			CopyLevelBuffer3 (SelLevel0);
		}
		Debug.Log ("Max = "+DefMaxX+" "+DefMaxY);
	}

	/// <summary>
	/// Build order matters: CreateCube needs the slot lists and deck from the first three steps,
	/// and every position helper needs DefMaxX, DefMaxY and ScrOffsetY.
	/// </summary>
	void Start1 () {
		DataInit();
		FineScreenLoc ();
		SetLevel0 (SelLevel0);
		CreateCube(SelLevel0);
		CreateMaskCube ();
	}

	/// <summary>
	/// Deals tiles into random cells, retrying up to 200 more shuffles until a reachable pair
	/// exists. The loop always shuffles again after the first count, so the layout kept is the
	/// first in the loop with a pair, or the 200th. BusyTime 2.5 s blocks touches while tiles wait
	/// to flip face up.
	/// </summary>
	void RandomStartup1 () {
		RandomStartup(true) ;
		PlayScript.enPairAmount = CheckEnPairAmount();
		int i;
		int cnt = 0;
		for (i = 0 ; i < 200 ; i++) {
			RandomStartup(true) ;
			cnt = CheckEnPairAmount();
			if ( cnt > 0 ) {
				break;
			}
		}
		Debug.Log("CheckEnPairAmount : "+i);
		PlayScript.enPairAmount = cnt;
		BusyTime = 2.50f;
	}
	void Update () {
		int i;
		int cnt = 0;

		// Popups drift 0.5 units per second toward their target; in the last 0.4 s alpha drops
		// 0.03 per frame until the object is destroyed at 1.0 s.
		for (i = 0 ; i < 200 ; i++) {
			if (!ExtObjectExist [i]) continue ;
			if (ExtObjectTime[i] > 0.0f ) {
				ExtObjectTime[i] -= Time.deltaTime;
				if ( ExtObjectTime[i] <= 0.0f ) {
					ExtObjectExist[i] = false;
					Destroy(ExtObject[i]);
				}
				else {
					float step = 0.5f * Time.deltaTime;
					ExtObject[i].transform.position = Vector3.MoveTowards(ExtObject[i].transform.position, ExtObjectNewPos[i], step );
					if ( ExtObjectTime[i] < 0.4f ) {
						Vector4 _color = ExtObject[i].GetComponent<Renderer>().material.color;
						_color.w -= 0.03f;
						ExtObject[i].GetComponent<Renderer>().material.color = _color;
					}
				}
			}
		}

		// When the combo window closes, the next match starts a fresh count.
		if ( CurrClickTime > 0.0f) {
			CurrClickTime -= Time.deltaTime;
			if ( CurrClickTime <= 0.0f) {
				CurrClickCount=0;
				Debug.Log("Zero ....");
			}
		}

		if (RunTime >= 0.0f) {
			RunTime -=  Time.deltaTime ;
		}
		switch (RunStep) {
		// After Start0's 0.2 s delay: build and deal the board, show the level number (stored
		// 0-based, so level 0 shows as 1), then wait 1 s twice before revealing the space markers.
		case 1000:
			if (RunTime > 0.0f) break;
			Start1();
			RandomStartup1();
			int sel = SelLevel0 + 1;
			PlayHintLevelMess.MessageString = "Level:"+sel;
			PlayHintLevelMess.StartFlag = true;
			RunTime = 1.0f;
			RunStep ++;
			break;
		case 1001:
			if (RunTime > 0.0f) break;
			RunTime = 1.0f; 
			RunStep ++;
			break;
		case 1002:
			if (RunTime > 0.0f) break;
			SetWallActive();
			RunTime = 0.10f; 
			RunStep ++;
			break;
		// Set by SeledObject when the last tiles are cleared; steps publish the end phase as
		// PlayScript.FinalFlag 1, 2 and 3.
		case 10000:
			PlayScript.FinalFlag = 1;
			RunTime = 1.50f; 
			RunStep ++;
			break;
		case 10001:
			if (RunTime > 0.0f) break;
			RunTime = 0.50f; 
			RunStep ++;
			break;
		case 10002:
			if (RunTime > 0.0f) break;
			PlayScript.FinalFlag = 2;
			RunTime = 0.10f; 
			RunStep ++;

			// Bonus steps = (time left + 5) / 10 in integer division, time left being
			// DefAllRunTime minus elapsed and penalty time. 47 s left gives 52 / 10 = 5 steps; 3 s
			// left gives 0 and jumps to 10010.
			AddLastBonusMax = (int) (PlayScript.DefAllRunTime - (PlayScript.CurrentRunTime + PlayScript.DecProgressTime)) ;
			AddLastBonusMax += 5;
			AddLastBonusMax = AddLastBonusMax / 10;
			AddLastBonusCount = 0;

			if (AddLastBonusMax <= 0) {
				RunStep = 10010;
			}
			break;
		// One bonus step: a 10-point popup (count 3 in AddExtScore) near cell 4, 10, and 10 s
		// added to penalty time so the shown time left drains as it pays. 10004 waits 0.03 s and
		// returns here.
		case 10003:
			if (RunTime > 0.0f) break;

			AddExtScore(4.0f,10,3,0.0f);
			PlayScript.DecProgressTime += 10 ;
			AddLastBonusCount ++;
			if ( AddLastBonusCount >= AddLastBonusMax ) {
				RunStep = 10010;
				break;
			}
			RunStep ++;
			break;
		case 10004:
			RunTime = 0.03f; 
			RunStep = 10003 ;
			break;
		case 10010:
			if (RunTime > 0.0f) break;
			PlayScript.FinalFlag = 3;
			RunTime = 0.005f; 
			RunStep ++;
			break;
		// DontRequireReceiver means no error is raised if no component on the Scripts object
		// handles the message.
		case 10011:
			RunTime = 1.250f;
			RunStep ++;
			ScriptsManager.SendMessage("CreateExpFinal","",SendMessageOptions.DontRequireReceiver );
			break;
		case 10012:
			if (RunTime > 0.0f) break;
			Debug.Log("Make Final1 ") ;
			RunTime = 0.20f; 
			RunStep ++;
			break;
		// Final state: the sequence stays here.
		case 10013:
			break;
		}

		// MoveRandom returns at once while MoveTime is not positive.
		MoveRandom();

		if (ShowHintTime > 0.0f ) {
			ShowHintTime -= Time.deltaTime;
			if ( ShowHintTime < 0.0f ) {
				Destroy (childCubeHint0);
				Destroy (childCubeHint1);
			}
		}

		// Delayed recount after a match: with no reachable pair left, the selection is cleared,
		// input is blocked for 2 s and a reshuffle fires 1.5 s later through RepTime.
		if (StartCheckEnPairAmountTime > 0.0f ) {
			StartCheckEnPairAmountTime -= Time.deltaTime;
			if ( StartCheckEnPairAmountTime <= 0.0f ) {
				cnt = CheckEnPairAmount() ;
				PlayScript.enPairAmount = cnt;
				if ( cnt == 0 ) {
					HideMaskCube0 (0);
					HideMaskCube1 (0);
					SeledCount = 0;
					RepTime = 1.5f;
					BusyTime = 2.0f;
				}
			}
		}


		// Removal in two phases: type 2 lifts the tile toward its remove point at 3 units per
		// second for 0.3 s, then type 1 shrinks every scale axis by 0.05 per frame, only while all
		// stay positive, for 0.5 s before the object is destroyed.
		for (i = 0 ; i < 400 ; i++) {
			if (childCubeObjRemoveTime [i] > 0.0f ) {
				if ( childCubeObjRemoveType[i] == 2 ) {
					float step = 3.0f * Time.deltaTime;
					childCubeObject [i].transform.position = Vector3.MoveTowards(childCubeObject [i].transform.position, childCubeObjRemovePos [i], step );
				}
				if ( childCubeObjRemoveType[i] == 1 ) {
					float step = 5.0f * Time.deltaTime;
					Vector3 mc = childCubeObject [i].transform.localScale;
					mc.x -= 0.05f;
					mc.y -= 0.05f;
					mc.z -= 0.05f;
					if ( mc.x > 0.0f && mc.y > 0.0f && mc.z > 0.0f ) {
						childCubeObject [i].transform.localScale = mc;
					}
				}
				childCubeObjRemoveTime [i] -= Time.deltaTime;
				if (childCubeObjRemoveTime [i] <= 0.0f ) {
					if ( childCubeObjRemoveType[i] == 2 ) {
						childCubeObjRemovePos [i] += new Vector3(0,0,7.0f);
						childCubeObjRemoveTime [i] = 0.5f;
						childCubeObjRemoveType [i] -= 1;
					} else if ( childCubeObjRemoveType[i] == 1 ) {
						Destroy ( childCubeObject[i]);	
						childCubeObjRemoveType [i] -= 1;
					}
				}
			}
			// A tile promoted to layer 0 waits 0.24 s, then after 0.45 s snaps to the face-up
			// angle (x = 270) and sets PlayScript.ReadyRunFlag.
			if ( MoveToForGroundTime [i] > 0.0f ) {
				MoveToForGroundTime [i] -=  Time.deltaTime;
				if ( MoveToForGroundTime [i] <= 0.0f ) {
					childCubeObjRotateTime [i] = 0.45f;
				}
			}

			if (childCubeObjRotateTime [i] > 0.0f) {
				childCubeObjRotateTime [i] -= Time.deltaTime;
				if (childCubeObjRotateTime [i] <= 0.0f) {
					Vector3 rotO = new Vector3 (270.0f, 180.0f, 0.0f);
					childCubeObject [i].transform.eulerAngles = rotO;
					PlayScript.ReadyRunFlag = true ;
				}
			}
		}
		// AllObjRotateCount only grows here; MoveRandom schedules the face-up flip only while it
		// is 0.
		if (AllObjRotateTime > 0.0f) {
			AllObjRotateTime -= Time.deltaTime;
			if (AllObjRotateTime <= 0.0f) {
				AllObjRotateCount ++;
			}
		}

		if ( BusyTime > 0.0f) {
			BusyTime -= Time.deltaTime;
		}

		// Reshuffles pass flag false, so tiles are not placed at once but slide to their new cells
		// under MoveRandom.
		if ( RepTime > 0.0f) {
			RepTime -= Time.deltaTime ;
			if (RepTime <= 0.0f) {
				// Up to 100 reshuffles are tried. If none yields a pair, enPairAmount keeps its
				// last value.
				for (int j = 0 ; j < 100 ; j++ ) {
					RandomStartup(false) ;
					cnt = CheckEnPairAmount() ;
					Debug.Log("count : "+j+" "+cnt );
					if ( cnt > 0 ) {
						PlayScript.enPairAmount = cnt;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the deck TabDefBuf. The 34 style codes are shuffled by 200 random swaps, then written
	/// four at a time (136 cards), plus two (204) or four (272) more of each for bigger boards.
	/// Only the first CardDefAmount cards are then shuffled by 1000 swaps, so the dealt set is the
	/// leading styles: 42 slots take four each of ten styles and two of the eleventh. An even slot
	/// count thus gives every dealt type an even count.
	/// </summary>
	void SetLevel0(int rel ) {
		int i, x, y, t;
		int [] TabDefBufx = new int [50];

		for (i = 0; i < MaxCardStyle; i++ ) {
			TabDefBufx[i] = TabDefInit[i];
		}

		for (i = 0 ; i < 200 ; i++ ) {
			x = UnityEngine.Random.Range(0,MaxCardStyle);
			y = UnityEngine.Random.Range(0,MaxCardStyle);
			t = TabDefBufx[x];
			TabDefBufx[x] = TabDefBufx[y];
			TabDefBufx[y] = t;
		}

		ExtDefMaxY = 31;
		int cnt = 0;
		if (CardDefAmount <= 136 ) {
			for (i = 0 ; i < MaxCardStyle ; i++ ) {
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
			}
		} else if (CardDefAmount <= 204 ) {
			for (i = 0 ; i < MaxCardStyle ; i++ ) {
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
			}
			for (i = 0 ; i < MaxCardStyle ; i++ ) {
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
			}
		} else { 
			for (i = 0 ; i < MaxCardStyle ; i++ ) {
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
			}
			for (i = 0 ; i < MaxCardStyle ; i++ ) {
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
				TabDefBuf [cnt++] = TabDefBufx[i];
			}
		}

		// PlayScript.CardAmount counts tiles left; SeledObject subtracts 2 per match and ends the
		// level at 0.
		PlayScript.CardAmount = CardDefAmount;
		for (i = 0 ; i < 1000 ; i++ ) {
			x = UnityEngine.Random.Range(0,CardDefAmount);
			y = UnityEngine.Random.Range(0,CardDefAmount);
			t = TabDefBuf[x];
			TabDefBuf[x] = TabDefBuf[y];
			TabDefBuf[y] = t;
		}

	}

	/// <summary>
	/// Float form of CaleLocPointX for fractional columns; it halves DefMaxX as 2f, so on odd
	/// widths it sits half a cell left: DefMaxX 7 and column 3 give (3 - 3.5) * 0.272 = -0.136
	/// where CaleLocPointX gives 0.
	/// </summary>
	private float CaleLocPointFX(float rex) {
		if ((DefMaxX & 1)==0) {
			return (rex - DefMaxX/2f + 0.5f) * MasterStepX;
		} else {
			return (rex - DefMaxX/2f ) * MasterStepX;
		}
	}

	/// <summary>
	/// Centers columns on x = 0: even widths add half a cell, odd widths use integer halving.
	/// DefMaxX 8 puts column 0 at (0 - 4 + 0.5) * 0.272 = -0.952 and column 7 at 0.952.
	/// </summary>
	private float CaleLocPointX(int rex) {
		if ((DefMaxX & 1)==0) {
			return (rex - DefMaxX/2 + 0.5f) * MasterStepX;
		} else {
			return (rex - DefMaxX/2 ) * MasterStepX;
		}
	}
	/// <summary>
	/// Row position along world z, centered by integer halving and shifted by ScrOffsetY: DefMaxY
	/// 10 and offset 0.10 put row 0 at -5 * 0.372 + 0.10 = -1.76.
	/// </summary>
	private float CaleLocPointY(int rey) {
		float ret = (rey - DefMaxY/2) * MasterStepY;
		return ret + ScrOffsetY ;
	}

	/// <summary>
	/// Creates a hidden space marker on each interior cell coded 115 or 46 (outer rows and columns
	/// skipped), then one tile per card. Card n goes to slot n mod ObjExistSpaceAmount on layer n /
	/// ObjExistSpaceAmount: 10 slots and 25 cards put cards 20 to 24 on layer 2 of the first five
	/// slots. The parsers make CardDefAmount equal the slot count, so each card gets layer 0 and
	/// its own slot.
	/// </summary>
	void CreateCube(int rel) {
		int  x, y ;
		int count = 0;
		int ptr;
		int yLim = DefMaxY - 1;
		int xLim = DefMaxX - 1;
		for (y = 1 ; y < yLim ; y++ ) {
			for (x = 1 ; x < xLim ; x++ ) {
				ptr = DefchildLocateIdx [x,y]; 
				if ( ptr == 115 || ptr == 46 )	{
					CreateOneSpace(x,y,count) ;
					count ++;
				}
			}
		}


		for (count = 0 ; count < CardDefAmount; count++) {
			x = ObjExistLocX [count % ObjExistSpaceAmount];
			y = ObjExistLocY [count % ObjExistSpaceAmount];
			CreateOneCube (x, y, rel, count , count / ObjExistSpaceAmount);
		}

		// Layer count is the quotient plus one; 4 or more posts a warning through DebugMessScript.
		int taller = count / ObjExistSpaceAmount;
		taller++;
		if (taller >= 4) {
			DebugMessScript.MessageString = "Warning Z Level more than 3 "+taller;
			DebugMessScript.MessageFlag = true;
		}
	}

	/// <summary>
	/// Instantiates card count as object count + 1 under MjMastObject and records it in its cell
	/// and layer. Every tile spawns at cell 6, 6 facing back (x = 90) until RandomStartup places
	/// it. The prefab name comes from looking the type code up in TabDefInit.
	/// </summary>
	void CreateOneCube(int rex, int rey, int rel, int count , int page) {
		float statex ;
		float statey ;
		float stateh ;
		Object loadModel = null;
		Vector3 posloc;
		int mats ;
		int x ;
		string str = string.Empty;

		statey = CaleLocPointY (6);
		stateh = 0.0f;

		statex = CaleLocPointX (6);
		mats = TabDefBuf[count];
		for (x = 0 ; x < MaxCardStyle; x++ ) {
			if (TabDefInit[x] == mats) {
				str = TabDefName [x];
				break;
			}

		}
		posloc = new Vector3 (statex, stateh , statey );
		loadModel = Resources.Load ("MjBox/"+str);
		quatAng.eulerAngles = new Vector3(90.0f,180.0f,0.0f);
		childCubeObject[count+1] = Instantiate (loadModel, posloc,quatAng) as GameObject ;
		childCubeObject[count+1].transform.parent = MjMastObject.transform;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		// GetTouchedIndexXY reads the cell back out of this prefix:n:x:y name.
		childCubeObject[count+1].name = "MJ:" + count+":"+rex+":"+rey;
		childCubeObjOrgPos [rex, rey, page] = posloc ;
		childCubeObjIdx[rex,rey,page] = count+1 ;	
		childCubeObjType[rex,rey,page] = mats;

	}

	/// <summary>
	/// Space marker that blocks its layer 0 cell: index count + 5000 is positive, so the path
	/// search sees it as occupied, while the negative type keeps RandomStartup and MoveRandom away
	/// from it and CheckDeadPair skips indices of 5000 and up.
	/// </summary>
	void CreateOneWall(int rex, int rey, int count ) {
		float statex ;
		float statey ;
		float stateh ;
		Object loadModel = null;
		Vector3 posloc;
		string str = "MjboxSpace";
		statey = CaleLocPointY (rey);
		stateh = 0.0f;
		statex = CaleLocPointX (rex);

		posloc = new Vector3 (statex, stateh , statey );
		loadModel = Resources.Load ("MjBox/"+str);
		quatAng.eulerAngles = new Vector3(90.0f,180.0f,0.0f);
		childWallObj[childWallObjMax] =  Instantiate (loadModel, posloc,quatAng) as GameObject ;
		childWallObj [childWallObjMax].transform.parent = MjMastObject.transform;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		childWallObj[childWallObjMax].name = "WA:" + count+":"+rex+":"+rey;
		childWallObj[childWallObjMax].SetActive(false);
		childWallObjMax ++;
		childCubeObjOrgPos [rex, rey, 0] = posloc ;
		childCubeObjIdx[rex,rey,0] = count + 5000 ;	
		childCubeObjType[rex,rey,0] = -5000 + count;
	}

	/// <summary>
	/// Same marker as CreateOneWall placed slightly lower (y -0.05), but it leaves the grid tables
	/// alone, so it does not block paths.
	/// </summary>
	void CreateOneSpace(int rex, int rey, int count ) {
		float statex ;
		float statey ;
		float stateh ;
		Object loadModel = null;
		Vector3 posloc;
		string str = "MjboxSpace";
		statey = CaleLocPointY (rey);
		stateh = -0.05f;
		statex = CaleLocPointX (rex);

		posloc = new Vector3 (statex, stateh , statey );
		loadModel = Resources.Load ("MjBox/"+str);
		quatAng.eulerAngles = new Vector3(90.0f,180.0f,0.0f);
		childWallObj[childWallObjMax] =  Instantiate (loadModel, posloc,quatAng) as GameObject ;
		childWallObj [childWallObjMax].transform.parent = MjMastObject.transform;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		childWallObj[childWallObjMax].name = "WA:" + count+":"+rex+":"+rey;
		childWallObj[childWallObjMax].SetActive(false);
		childWallObjMax ++;
	}

	/// <summary>
	/// Called at RunStep 1002, after the deal.
	/// </summary>
	void SetWallActive () {
		int i;
		for (i = 0 ; i < childWallObjMax;i++) {
			childWallObj[i].SetActive(true);
		}
	}

	/// <summary>
	/// Creates the two selection highlights, one per selected tile, inactive and one MasterStepZ
	/// below the tile plane; ShowMaskCube0 and ShowMaskCube1 move them onto the touched tile.
	/// </summary>
	void CreateMaskCube () {
		float statex ;
		float statey ;
		Object loadModel = null;
		Vector3 posloc;

		statex = CaleLocPointX (0);
		statey = CaleLocPointY (0);
		posloc = new Vector3 (statex,-MasterStepZ, statey );
		loadModel = Resources.Load ("MjBox/MjboxMask");
		quatAng.eulerAngles = new Vector3(-90.0f,180.0f,0.0f);
		childCubeMask0 =  Instantiate (loadModel, posloc,quatAng) as GameObject ;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		childCubeMask0.name = "MJMask0";
		childCubeMask0.SetActive(false);

		statex = CaleLocPointX (0);
		statey = CaleLocPointY (1);
		posloc = new Vector3 (statex,-MasterStepZ, statey );
		quatAng.eulerAngles = new Vector3(-90.0f,180.0f,0.0f);
		childCubeMask1 =  Instantiate (loadModel, posloc,quatAng) as GameObject ;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		childCubeMask1.name = "MJMask1";
		childCubeMask1.SetActive(false);
	}

	void ShowMaskCube0(Vector3 pos) {
		childCubeMask0.transform.position = pos;

		childCubeMask0.SetActive (true);
	}
	void ShowMaskCube1(Vector3 pos) {
		childCubeMask1.transform.position = pos;
		childCubeMask1.SetActive (true);
	}
	void HideMaskCube0 (int rei) {
		childCubeMask0.SetActive (false);
	}
	void HideMaskCube1 (int rei) {
		childCubeMask1.SetActive (false);
	}
	/// <summary>
	/// Re-deals tiles among occupied cells. Pass one lists each cell with positive index and type
	/// on all 5 layers; pass two swaps list entries 500 times and writes only index and type back
	/// in the same scan order, so the occupied cells stay the same and only which tile sits where
	/// changes. Pass three sets each target, distance and name. flag true places tiles at once
	/// facing back with a 2.2 s wait; false turns layer 0 face up and leaves the sliding to
	/// MoveRandom over 1 s.
	/// </summary>
	void RandomStartup (bool flag) {
		int [] x = new int [1000];
		int [] y = new int [1000];
		int [] z = new int [1000];
		int [] w = new int [1000];
		int cnt = 0;
		int i,j ;
		for (int page = 0 ; page < 5 ; page++ ) {
			for (j = 0 ; j < DefMaxY; j++ ) {
				for ( i = 0 ; i < DefMaxX ; i++ ) {
					if ( childCubeObjIdx[i,j,page] <= 0)continue;
					if ( childCubeObjType[i,j,page] <= 0)continue;
					x [cnt] = i;
					y [cnt] = j;
					z [cnt] = childCubeObjIdx[i,j,page];
					w [cnt] = childCubeObjType[i,j,page];
					cnt++;
				}
			}
		}

		for (int r = 0 ; r < 500 ; r++ ) {
			int sel1 = Random.Range(0,cnt);
			int sel2 = Random.Range(0,cnt);
			int swap = x[sel1];
			x[sel1] = x[sel2];
			x[sel2] = swap;
			swap = y[sel1];
			y[sel1] = y[sel2];
			y[sel2] = swap;
			swap = z[sel1];
			z[sel1] = z[sel2];
			z[sel2] = swap;
			swap = w[sel1];
			w[sel1] = w[sel2];
			w[sel2] = swap;
		}

		cnt = 0;
		for (int page = 0 ; page < 5 ; page++ ) {
			// This write-back scans ExtDefMaxY rows; it lines up with the collection pass as long
			// as rows from DefMaxY on hold no tile.
			for (j = 0 ; j < ExtDefMaxY; j++ ) {
				for ( i = 0 ; i < DefMaxX ; i++ ) {
					if ( childCubeObjIdx[i,j,page] <= 0)continue;
					if ( childCubeObjType[i,j,page] <= 0)continue;
					childCubeObjIdx[i,j,page] = z[cnt];
					childCubeObjType[i,j,page] = w[cnt];
					cnt ++;
				}
			}
		}
		cnt = 0;
		for (int page = 0 ; page < 5 ; page++ ) {
			for (j = 0 ; j < DefMaxY; j++ ) {
				float locy = CaleLocPointY(j);
				// Each layer sits 0.188 below the one above on world y; layer 0 is at 0.
				float locz = -0.188f * page;

				for ( i = 0 ; i < DefMaxX ; i++ ) {
					float locx = CaleLocPointX( i )  ;
					if ( childCubeObjIdx[i,j,page] <= 0)continue;
					if ( childCubeObjType[i,j,page] <= 0)continue;
					Vector3 posloc = new Vector3 (locx, locz , locy );
					childCubeObjNewPos [i, j, page] = posloc;

					cnt = childCubeObjIdx [i, j , page];
					childCubeObjOrgPos [i, j, page] = childCubeObject [cnt].transform.position ; 
					childCubeObjDistance[i,j,page] = Vector3.Distance(childCubeObjOrgPos[i,j,page],childCubeObjNewPos[i,j,page]);
					childCubeObject [cnt].name = "MJ:" + cnt+":"+i +":"+j;

					if ( flag ) {
						Vector3 rotO = new Vector3 (90.0f, 180.0f, 0.0f);
						childCubeObject [cnt].transform.eulerAngles = rotO;
						childCubeObject [cnt].transform.position = childCubeObjNewPos[i,j, page];
					} else {
						if (page == 0) {
							Vector3 rotO = new Vector3 (-90.0f, 180.0f, 0.0f);
							childCubeObject [cnt].transform.eulerAngles = rotO;
						} else {
							Vector3 rotO = new Vector3 (90.0f, 180.0f, 0.0f);
							childCubeObject [cnt].transform.eulerAngles = rotO;
						}
					}
				}
			}
		}

		MoveSpeed = 3.00f;
		MoveTime = 1.0f;
		if (flag) {
			MoveTime = 2.20f;
		}
	}
	/// <summary>
	/// Steps each tile by MoveSpeed times its own distance per second, so all arrive together after
	/// about 1 / 3 s whatever their distance: a tile 0.9 away moves 2.7 units per second. On the
	/// frame MoveTime runs out it schedules the 0.5 s face-up flip for layer 0 tiles, if
	/// AllObjRotateCount is 0.
	/// </summary>
	void MoveRandom () {
		if ( MoveTime <= 0.0f) return;
		MoveTime -= Time.deltaTime;
		int cnt=0;
		for (int page = 0 ; page < 5 ; page++ ) {
			for (int j = 0 ; j < ExtDefMaxY; j++ ) {
				for ( int i = 0 ; i < DefMaxX ; i++ ) {
					cnt = childCubeObjIdx[i,j,page];
					if ( cnt <= 0) continue;
					if ( childCubeObjType[i,j,page] < 0) continue;

					float mrange = childCubeObjDistance[i,j,page];
					float step = MoveSpeed * mrange * Time.deltaTime;
					childCubeObject [cnt].transform.position = Vector3.MoveTowards(childCubeObject [cnt].transform.position, childCubeObjNewPos[i,j,page], step );
					childCubeObjOrgPos[i,j,page] = childCubeObjNewPos[i,j,page];
					if ( MoveTime <= 0.0f ) {
						childCubeObjOrgPos[i,j,page] = childCubeObjNewPos[i,j,page];
						if ( page == 0 && AllObjRotateCount == 0 ) {
							childCubeObjRotateTime[cnt] = 0.5f;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the tile on layer 1 of cell p0 onto layer 0 of the empty neighbour p1, places it on
	/// the surface and starts its flip.
	/// </summary>
	void MoveDeadPair(int p0x,int p0y,int p1x,int p1y ) {
		childCubeObjIdx[p1x,p1y,0] = childCubeObjIdx[p0x,p0y,1];
		childCubeObjType[p1x,p1y,0] = childCubeObjType[p0x,p0y,1];
		childCubeObjIdx[p0x,p0y,1] = -1;

		int cnt = childCubeObjIdx [p1x, p1y , 0];
		if ( cnt > 0 ) {
			childCubeObject [cnt].name = "MJ:" + cnt+":"+p1x +":"+p1y;
			float locx = CaleLocPointX( p1x )  ;
			float locy = CaleLocPointY (p1y);
			Vector3 posloc = new Vector3 (locx,  0.0f, locy );
			childCubeObject [cnt].transform.position = posloc;
			MoveToForGroundTime [cnt] = 0.24f;
		}
	}

	/// <summary>
	/// Runs only with exactly 2 tiles left: if just one is on layer 0 (indices of 5000 and up
	/// ignored), the tile under it is moved to its first empty neighbour in the order left, right,
	/// y - 1, y + 1, keeping off the outer border. Returns true when a tile moved.
	/// </summary>
	bool CheckDeadPair () {
		int c;
		int x, y ;
		int cnt = 0;
		int x0 = 0;
		int y0 = 0;
		int x1 = 0;
		int y1 = 0;
		if ( PlayScript.CardAmount != 2) return false;
		Debug.Log("CheckDeadPair  ");
		for ( y = 1 ; y < DefMaxY; y++ ) {
			for ( x = 1 ; x < DefMaxX ; x++ ) {
				c = childCubeObjIdx[x,y,0];
				if ( c <= 0 ) continue;
				if ( c >= 5000 ) continue;
				cnt ++;
				if ( cnt == 1 ) {
					x0 = x;
					y0 = y;
				}
			}
		}
		Debug.Log("CheckDeadPair1  "+x0+" "+y0 +" "+cnt);
		if ( cnt != 1) return false;
		Debug.Log("CheckDeadPair2 Count =1" );

		x1 = x0 - 1;
		y1 = y0;
		if ( x1 >= 1 ) {
			if (childCubeObjIdx [x1, y1, 0] <= 0) {
				Debug.Log ("C Left " + childCubeObjIdx[x0,y0,0] + " "+childCubeObjType[x0,y0,0]);
				Debug.Log ("C Left " + childCubeObjIdx[x1,y1,0] + " "+childCubeObjType[x1,y1,0]);
				MoveDeadPair (x0, y0, x1, y1);
				return true;
			}
		}
			x1 = x0 + 1;
			y1 = y0 ;
		if ( x1 < (DefMaxX - 1 )) {
			if (childCubeObjIdx [x1, y1, 0] <= 0) {
				Debug.Log ("C Right " + childCubeObjIdx[x0,y0,0] + " "+childCubeObjType[x0,y0,0]);
				Debug.Log ("C Right " + childCubeObjIdx[x1,y1,0] + " "+childCubeObjType[x1,y1,0]);
				MoveDeadPair (x0, y0, x1, y1);
				return true;
			}
		}
			x1 = x0; 
			y1 = y0 - 1;
		if ( y1 >= 1 ) {
			if (childCubeObjIdx [x1, y1, 0] <= 0) {
				Debug.Log ("C Down " + childCubeObjIdx[x0,y0,0] + " "+childCubeObjType[x0,y0,0]);
				Debug.Log ("C Down " + childCubeObjIdx[x1,y1,0] + " "+childCubeObjType[x1,y1,0]);
				MoveDeadPair (x0, y0, x1, y1);
				return true;
			}
		}
			x1 = x0; 
			y1 = y0 + 1;
		if ( y1 < (DefMaxY - 1 )) {
			if (childCubeObjIdx [x1, y1, 0] <= 0) {
				Debug.Log ("C Up " + childCubeObjIdx[x0,y0,0] + " "+childCubeObjType[x0,y0,0]);
				Debug.Log ("C Up " + childCubeObjIdx[x1,y1,0] + " "+childCubeObjType[x1,y1,0]);
				MoveDeadPair (x0, y0, x1, y1);
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Marks the first pair from the last CheckEnPairAmount for 1.5 s. Does nothing with no pair,
	/// while busy or while markers show; otherwise clears the selection masks, adds 10 s penalty
	/// time and uses one MenuScript.HintCount if any remain.
	/// </summary>
	void SetHint (int rei ) {
		if (PlayScript.enPairAmount == 0 ) return ;
		if (BusyTime > 0.0f) return;
		if (ShowHintTime > 0.0f ) return;

		HideMaskCube0(0);
		HideMaskCube1(0);

		if ( childCubeHint0 != null ) {
			Destroy(childCubeHint0);
		}
		if ( childCubeHint1 != null ) {
			Destroy(childCubeHint1);
		}

		Vector3 posloc ;
		Object loadModel;
		float locx = CaleLocPointX( enPairHitX1 )  ;
		float locy = CaleLocPointY( enPairHitY1 );
		posloc = new Vector3 (locx,  0.0f, locy );
		loadModel = Resources.Load ("MjBox/MjboxHint");
		quatAng.eulerAngles = new Vector3(-90.0f,180.0f,0.0f);
		childCubeHint0 = Instantiate (loadModel, posloc,quatAng) as GameObject ;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
			locx = CaleLocPointX( enPairHitX2 )  ;
			locy = CaleLocPointY( enPairHitY2 );
			posloc = new Vector3 (locx,  0.0f, locy );
		quatAng.eulerAngles = new Vector3(-90.0f,180.0f,0.0f);
		childCubeHint1 = Instantiate (loadModel, posloc,quatAng) as GameObject ;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);

		ShowHintTime = 1.5f;
		BusyTime = 0.35f;
		PlayScript.DecProgressTime += 10 ;
		if (MenuScript.HintCount > 0) {
			MenuScript.HintCount --;
		}
	}
	/// <summary>
	/// Player reshuffle: hides selection and hint markers, costs 10 s penalty time and one
	/// MenuScript reshuffle, and lets Update re-deal after 0.5 s while input stays blocked for 1.9
	/// s.
	/// </summary>
	void SetReshuffle (int rei) {
		if (BusyTime > 0.0f) return;
		HideMaskCube0(0);
		HideMaskCube1(0);
		RepTime = 0.5f;
		BusyTime = 1.90f;
		if ( childCubeHint0 != null ) {
			Destroy(childCubeHint0);
		}
		if ( childCubeHint1 != null ) {
			Destroy(childCubeHint1);
		}
		PlayScript.DecProgressTime += 10 ;
		if (MenuScript.ReshuffleCount > 0) {
			MenuScript.ReshuffleCount --;
		}
	}

	/// <summary>
	/// Pops a cleared cell's stack up one layer: layer 1 becomes layer 0 on the surface with its
	/// flip starting after 0.24 s, layers 2 to 4 move up one and layer 4 is emptied. An empty layer
	/// 1 leaves the cell at -1, so it reads as empty. Only the new layer 1 tile is moved to depth
	/// -0.188; deeper tiles keep their positions.
	/// </summary>
	void MoveToForGround(int rex,int rey) {
		int cnt = childCubeObjIdx[rex,rey,1];
		float locx ;
		float locy ;
		Vector3 posloc ;
		int types = childCubeObjType[rex,rey,1] ;
		if ( cnt > 0 ) {
			childCubeObjIdx[rex,rey,0] = cnt ;
			childCubeObjType[rex,rey,0] = types ;
			childCubeObject [cnt].name = "MJ:" + cnt+":"+rex +":"+rey;
			locx = CaleLocPointX( rex )  ;
			locy = CaleLocPointY (rey);
			posloc = new Vector3 (locx,  0.0f, locy );
			childCubeObject [cnt].transform.position = posloc;
			MoveToForGroundTime [cnt] = 0.24f;
		} else {
			childCubeObjIdx[rex,rey,0] = -1 ;
		}
		childCubeObjIdx[rex,rey,1] = childCubeObjIdx[rex,rey,2];
		childCubeObjType[rex,rey,1] = childCubeObjType[rex,rey,2];
		childCubeObjIdx[rex,rey,2] = childCubeObjIdx[rex,rey,3];
		childCubeObjType[rex,rey,2] = childCubeObjType[rex,rey,3];
		childCubeObjIdx[rex,rey,3] = childCubeObjIdx[rex,rey,4];
		childCubeObjType[rex,rey,3] = childCubeObjType[rex,rey,4];

		childCubeObjIdx[rex,rey,4] = -1 ;
		cnt = childCubeObjIdx[rex,rey,1];
		if ( cnt > 0 ) {
			childCubeObject [cnt].name = "MJ:" + cnt+":"+rex +":"+rey;
			locx = CaleLocPointX( rex )  ;
			locy = CaleLocPointY (rey);
			posloc = new Vector3 (locx,  -0.188f, locy );
			childCubeObject [cnt].transform.position = posloc;
		}
	}

	/// <summary>
	/// Handles a touch on the named tile. Ignored while busy or a reshuffle is pending, for tiles
	/// facing back (x angle 80 to 100), for rows at or past DefMaxY, and for the tile already
	/// selected. A first pick, or a wrong second pick, becomes the selection. A same-type second
	/// tile CaleMatch can reach is cleared; another type or no path costs 5 s penalty time and
	/// resets the combo.
	/// </summary>
	void SeledObject(string str) {
		if (BusyTime > 0.0f) return;
		if (RepTime > 0.0f) return;
		if ( ShowHintTime > 0.1f ) {
			ShowHintTime = 0.05f ;
		}
		GameObject TK = GameObject.Find (str);
		Vector3  objPos = TK.transform.position;
		Vector3 objRot = TK.transform.eulerAngles;
		if ( objRot.x >= 80.0f && objRot.x <= 100.0f ) {
			Debug.Log ("Seled Obj is back "+str+" "+objRot);
			return ;
		}

		GetTouchedIndexXY (str);
		if ( TouchLocYR >=  DefMaxY ) return;
		bool noProcessFlag =false;

		if (SeledCount == 1 ) {
			if ( SeledName0 == str ) {
				return ;
			}
			TouchLocX1 = TouchLocXR;
			TouchLocY1 = TouchLocYR;
			if ( childCubeObjType [TouchLocX0, TouchLocY0 , 0] != childCubeObjType [TouchLocX1, TouchLocY1 , 0] ) {
				noProcessFlag = true;
				PlayScript.DecProgressTime += 5.0f ;
				CurrClickCount=0;
				CurrClickTime = 0.0f;
				Debug.Log ("PlayScript.DecProgressTime1 "+PlayScript.DecProgressTime);
			} else  {
				SeledPos1 = objPos;
				SeledName1 = str;
				SeledCount++;
				// Arguments are second tile then first, each as row then column, so the stored
				// corners run from the first tile toward the second as DrawLine expects.
				int r2sel = CaleMatch(TouchLocY1,TouchLocX1,TouchLocY0,TouchLocX0);
				if ( r2sel > 0) {
					PlayScript.CurrentScore += 2;

					// Only matches inside the open window count up: the first match opens it, the
					// second makes count 1, which pays nothing, and the third makes 2, the first
					// paying bonus (5 points).
					if ( CurrClickTime > 0.0f ){
						CurrClickCount++;
						AddExtScore(TouchLocX0,TouchLocY0,CurrClickCount,0.0f);
					}
					CurrClickTime = CurrClickDefTime;
					DrawLine();
					PlayScript.CardAmount -= 2;
					CreateExp (SeledPos0);
					CreateExp1 (SeledPos1);
					// Removal is set up before MoveToForGround, which overwrites the layer 0 index
					// read here.
					int cnt = childCubeObjIdx [TouchLocX0, TouchLocY0 , 0];
					childCubeObjRemovePos[cnt] = childCubeObject [cnt].transform.position;
					childCubeObjRemovePos[cnt] += new Vector3(0,1.0f,0);
					childCubeObject [cnt].name = "D1:" + cnt+":"+TouchLocX0 +":"+TouchLocY0;
					childCubeObjRemoveTime[cnt] = 0.3f;
					childCubeObjRemoveType[cnt] = 2;

					cnt = childCubeObjIdx [TouchLocX1, TouchLocY1 , 0];
					childCubeObjRemovePos[cnt] = childCubeObject [cnt].transform.position;
					childCubeObjRemovePos[cnt] += new Vector3(0,1.0f,0);
					childCubeObjRemoveTime[cnt] = 0.3f;
					childCubeObjRemoveType[cnt] = 2;

					childCubeObject [cnt].name = "D2:" + cnt+":"+TouchLocX1 +":"+TouchLocY1;




					MoveToForGround (TouchLocX0, TouchLocY0);
					MoveToForGround (TouchLocX1, TouchLocY1);
					HideMaskCube0(0);
					HideMaskCube1(0);
					SeledCount = 0;
					BusyTime = 0.1f;
					// When CheckDeadPair moves a tile, no recount is scheduled.
					if ( CheckDeadPair()) return;
					if ( PlayScript.CardAmount == 0 ) {
						PlayScript.enPairAmount = 0 ;
						RunStep = 10000;
						return;
					}
					// Recount on a later frame; Update reshuffles if no pair remains.
					StartCheckEnPairAmountTime = 0.01f;
					return;

				} else {
					PlayScript.DecProgressTime += 5 ;
					CurrClickCount=0;
					CurrClickTime = 0.0f;
					Debug.Log ("PlayScript.DecProgressTime2 "+PlayScript.DecProgressTime);
					noProcessFlag = true;
				}
			}
		}
		if ( SeledCount == 0 ) noProcessFlag = true ;
		if ( noProcessFlag )	{
			TouchLocX0 = TouchLocXR;
			TouchLocY0 = TouchLocYR;
			SeledName0 = str;
			SeledPos0 = objPos;
			ShowMaskCube0 (objPos);
			HideMaskCube1(0);
			SeledCount = 1;
			return;
		}
	}

	/// <summary>
	/// Spawns the match effect half a MasterStepZ above the tile, destroying this slot's previous
	/// effect first.
	/// </summary>
	void CreateExp (Vector3 pos) {
		pos.y += MasterStepZ * 0.5f;
		if ( SeledExp != null ) {
			Destroy ( SeledExp );
		}
		Object loadExp = Resources.Load ("Playing/Particle/MyShockwave");
		SeledExp = Instantiate (loadExp, pos, quatAng) as GameObject ;

	}
	void CreateExp1 (Vector3 pos) {
		pos.y += MasterStepZ * 0.5f;
		if ( SeledExp1 != null ) {
			Destroy ( SeledExp1 );
		}
		Object loadExp = Resources.Load ("Playing/Particle/MyShockwave");
		SeledExp1 = Instantiate (loadExp, pos, quatAng) as GameObject ;
	}

	/// <summary>
	/// Replaces marker res, an index into childWallObj, with a small effect and hides the marker.
	/// </summary>
	void CreateExpWall (int res) {
		Object loadExp;
		Vector3 pos = childWallObj[res].transform.position;
		pos.y += MasterStepZ * 0.5f;
		loadExp = Resources.Load ("Playing/Particle/MyShockwaveSmall");
		SeledExpWall [res] = Instantiate (loadExp, pos, quatAng) as GameObject ;
		childWallObj[res].SetActive(false);

	}
	/// <summary>
	/// Spawns the end effect at a fixed point; its name matches the message sent at RunStep 10011.
	/// </summary>
	void CreateExpFinal (string str) {
		Object loadExp;
		Vector3 pos = new Vector3(0,1,-0.2f);
		loadExp = Resources.Load ("Playing/Particle/glitter1");
		SeledExpFinal = Instantiate (loadExp, pos, quatAng) as GameObject ;
	}

	/// <summary>
	/// Reads x and y from a name prefix:n:x:y, taking up to three digits for n and two for x and y.
	/// For "MJ:57:3:12" the colons are at 2, 5 and 7; n reads 57, x reads 3 and stops at the colon,
	/// y reads 12. The name needs three colons, each followed by a digit.
	/// </summary>
	void GetTouchedIndexXY(string str) {
		string tks;
		int i,j,k;
		i =  str.IndexOf (':', 0);
		j =  str.IndexOf (':', i+1);
		k =  str.IndexOf (':', j+1);

		tks = str.Substring(i+1);
		int x0 = tks [0] - '0';
		if ( tks [1] >= '0' && tks [1] <= '9' ) {
			x0 = x0 * 10 + (tks [1] - '0');
		}
		if ( tks [2] >= '0' && tks [2] <= '9' ) {
			x0 = x0 * 10 + (tks [2] - '0');
		}
		tks = str.Substring(j+1);
		int x1 = tks [0] - '0';
		if ( tks [1] >= '0' && tks [1] <= '9' ) {
			x1 = x1 * 10 + (tks [1] - '0');
		}
		tks = str.Substring(k+1);
		int x2 = tks [0] - '0';
		if ( tks.Length > 1 && tks [1] >= '0' && tks [1] <= '9' ) {
			x2 = x2 * 10 + (tks [1] - '0');
		}
		TouchLocXR = x1;
		TouchLocYR = x2;
	}
	/// <summary>
	/// Pays a combo bonus by count: below 2 nothing, then 2 gives 5, 3 gives 10, 4 gives 20, 5
	/// gives 30, 6 gives 50, 7 gives 75, 8 and above 100 points. Points go straight to
	/// PlayScript.CurrentScore, and the matching popup takes the first free ExtObject slot, 1.2
	/// above the cell and 0.2 further along the rows, drifting 5 units on during its 1 s.
	/// </summary>
	private void AddExtScore(float rex,int rey, int count, float ret) {
		float statex ;
		float statey ;
		float stateh ;
		Object loadModel = null;
		Vector3 posloc;
		int x ;
		string str = string.Empty;
		if ( count < 2 ) {
			return;
		}
		statey = CaleLocPointY (rey);
		stateh = 1.2f;
		statex = CaleLocPointFX (rex);
		statey += 0.2f;
		int msg = 0;
		switch (count) {
		case 2:
			str ="inc_5";
			msg = 5;
			break;
		case 3:
			str ="inc_10";
			msg = 10;
			break;
		case 4:
			str ="inc_20";
			msg = 20;
			break;
		case 5:
			str ="inc_30";
			msg = 30;
			break;
		case 6:
			str ="inc_50";
			msg = 50;
			break;
		case 7:
			str ="inc_75";
			msg = 75;
			break;
		case 8:
			str ="inc_100";
			msg = 100;
			break;
		default:
			str ="inc_100";
			msg = 100;
			break;
		}

		for (x = 0 ; x < 200 ;x++ ) {
			if (ExtObjectExist [x] == false) {
				break;
			}
		}
		PlayScript.CurrentScore += msg;
		posloc = new Vector3 (statex, stateh , statey );
		loadModel = Resources.Load ("Playing/"+str);
		quatAng.eulerAngles = new Vector3(90.0f,0.0f,0.0f);
		ExtObject [x] =  Instantiate (loadModel, posloc,quatAng) as GameObject ;
		quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
		ExtObjectExist [x] =  true;
		ExtObjectTime[x] = 1.0f;
		posloc = new Vector3 (statex, stateh , statey + 5.0f );
		ExtObjectNewPos[x] = posloc ;
	}

	/// <summary>
	/// Sends four points to the Scripts object: first tile, corner, corner, second tile, or each
	/// tile twice when CaleMatch found no corners; then starts the line for 0.35 s.
	/// </summary>
	private void DrawLine() {
		if (TrackPosCount == 0) {
			ScriptsManager.SendMessage("SetLine0",SeledPos0,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine1",SeledPos0,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine2",SeledPos1,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine3",SeledPos1,SendMessageOptions.DontRequireReceiver );
		} else {
			ScriptsManager.SendMessage("SetLine0",SeledPos0,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine1",TrackPos0,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine2",TrackPos1,SendMessageOptions.DontRequireReceiver );
			ScriptsManager.SendMessage("SetLine3",SeledPos1,SendMessageOptions.DontRequireReceiver );
		}
		ScriptsManager.SendMessage("StartLine",0.35f,SendMessageOptions.DontRequireReceiver );
	}

	/// <summary>
	/// Stores the corners of a found path on the tile plane, (x1, y1) on the first tile's side and
	/// (x2, y2) on the second's, and sets TrackPosCount to 2.
	/// </summary>
	void CaleTrackPoint(int y2, int x2, int y1, int x1) {
		TrackPosCount = 2;
		float locx = CaleLocPointX( x1 )  ;
		float locy = CaleLocPointY (y1);
		Vector3 posloc = new Vector3 (locx,  0.0f, locy );
		TrackPos0 = posloc;
		locx = CaleLocPointX( x2 )  ;
		locy = CaleLocPointY (y2);
		posloc = new Vector3 (locx,  0.0f, locy );
		TrackPos1 = posloc;

	}

	/// <summary>
	/// Mode 1 clears all marks, 2 keeps values below 16 (the first-tile walk), 3 keeps values below
	/// 256 (drops straight-segment marks); indices 0 to 48 are covered.
	/// </summary>
	void ClearLocChkTab(int flag) {
		for (int i = 0 ; i < 49 ; i++ ) {
			for (int j = 0 ; j < 49 ; j++ ) {
				if (flag == 1 ) LocChkTab [i, j] = 0;
				if (flag == 2 ) LocChkTab [i, j] &= 15;
				if (flag == 3 ) LocChkTab [i, j] &= 255;
			}
		}
	}

	/// <summary>
	/// True when every cell of column x1 from row y1 to y2, both ends included, is empty on layer
	/// 0, and then records the corners. With y1 equal to y2 only that cell is checked, which covers
	/// a path with one turn.
	/// </summary>
	bool CheckSamedLineX(int y2, int x2, int y1, int x1 ) {
		ClearLocChkTab(3);
		int i;

		bool flag;
		if (y1 < y2) {
			flag = true ;
			for (i = y1 ; i <= y2 ; i ++ ) {
				LocChkTab [x1, i ] |= 256;
				if (childCubeObjIdx [x1, i, 0] > 0) {
					flag = false;
					break;
				}
			}
		} else {
			flag = true ;
			for (i = y2 ; i <= y1 ; i ++ ) {
				LocChkTab [x1, i ] |= 512;
				if (childCubeObjIdx [x1, i, 0] > 0) {
					flag = false;
					break;
				}
			}

		}
		if ( flag ) {
			CaleTrackPoint (y2, x2, y1, x1);
		}
		return flag;
	}
	/// <summary>
	/// Row form of CheckSamedLineX: checks row y1 from column x1 to x2 inclusive.
	/// </summary>
	bool CheckSamedLineY(int y2, int x2, int y1, int x1 ) {
		ClearLocChkTab(3);
		int i;
		bool flag;
		if ( x1 < x2 ) {
			flag = true ;
			for (i = x1 ; i <= x2; i ++ ) {
				LocChkTab [i, y1 ] |= 768;
				if (childCubeObjIdx [i, y1, 0] > 0) {
					flag = false;
					break;
				}
			}
		} else {
			flag = true ;
			for (i = x2 ; i <= x1; i ++ ) {
				LocChkTab [i, y1 ] |= 1024;
				if (childCubeObjIdx [i, y1, 0] > 0) {
					flag = false;
					break;
				}
			}
		}
		if ( flag ) {
			CaleTrackPoint (y2, x2, y1, x1);
		}
		return flag;
	}
	/// <summary>
	/// Given a corner (x1, y1) already reached in a straight empty line from the first tile, walks
	/// from the second tile in four directions over empty cells; when a walk meets the corner's
	/// column (horizontal walks) or row (vertical walks), the segment between the two corners is
	/// checked. Walks run from 0 up to DefMaxX or DefMaxY, one past the last column or row, so
	/// paths can pass round the board's outside.
	/// </summary>
	bool CheckCard2Line (int sel2Y, int sel2X , int y1, int x1) {
		ClearLocChkTab(2);
		int i;
		bool flag;
		for (i = sel2X+1 ; i <= DefMaxX; i ++ ) {
			if (childCubeObjIdx [i, sel2Y, 0] > 0) {
				break;
			}
			LocChkTab[i,sel2Y] |= 16;
			if ( i != x1)continue;
			flag = CheckSamedLineX ( sel2Y,i, y1,x1);
			if ( flag ) {
				return flag;
			}
		}

		ClearLocChkTab(2);
		for (i = sel2X-1 ; i >= 0; i -- ) {
			if (childCubeObjIdx [i, sel2Y, 0] > 0) {
				break;
			}
			LocChkTab[i,sel2Y] |= 32;
			if ( i != x1)continue;
			flag = CheckSamedLineX ( sel2Y,i, y1,x1);
			if ( flag ) {
				return flag;
			}
		}

		ClearLocChkTab(2);
		for (i = sel2Y+1 ; i <= DefMaxY; i ++ ) {
			if (childCubeObjIdx [sel2X,i, 0] > 0) {
				break;
			}
			LocChkTab[sel2X,i] |= 48;
			if ( i != y1 )continue;
			flag = CheckSamedLineY ( i,sel2X, y1,x1);
			if ( flag ) {
				return flag;
			}
		}

		ClearLocChkTab(2);
		for (i = sel2Y-1 ; i >= 0; i -- ) {
			if (childCubeObjIdx [sel2X,i, 0] > 0) {
				break;
			}
			LocChkTab[sel2X,i] |= 64;
			if ( i != y1 )continue;
			flag = CheckSamedLineY ( i,sel2X, y1,x1);
			if ( flag ) {
				return flag;
			}
		}

		return false;

	}
	/// <summary>
	/// Returns 2 for touching tiles, 1 when an empty path with at most two turns joins them, else
	/// 0. It walks from the first tile over empty layer 0 cells; meeting the second tile in line is
	/// a straight path, and each cell passed is tried as first corner. Example: with (2,1), (3,1)
	/// and (3,2) empty, tiles at (1,1) and (3,3) join: the walk right passes (2,1), the walk from
	/// (3,3) toward lower y reaches row 1, and segment (2,1) to (3,1) is empty.
	/// </summary>
	int CaleMatch (int sel2Y, int sel2X , int sel1Y, int sel1X ) {
		int i;
		int locx = Mathf.Abs(sel2Y - sel1Y);
		locx += Mathf.Abs (sel2X - sel1X);
		TrackPosCount = 0;
		if ( locx == 1 ) return 2 ;

		ClearLocChkTab(1);
		bool flag;
		for (i = sel1X+1 ; i <= DefMaxX; i ++ ) {
			if ( ( i == sel2X ) && ( sel1Y == sel2Y )) {
				return 1;
			}
			if (childCubeObjIdx [i, sel1Y, 0] > 0) {
				break;
			}
			LocChkTab[i,sel1Y] = 1;
			flag = CheckCard2Line ( sel2Y, sel2X, sel1Y, i);
			if ( flag ) {
				return 1;
			}
		}

		ClearLocChkTab(1);
		for (i = sel1X-1 ; i >= 0; i -- ) {
			if ( ( i == sel2X ) && ( sel1Y == sel2Y )) {
				return 1;
			}
			if (childCubeObjIdx [i, sel1Y, 0] > 0) {
				break;
			}
			LocChkTab[i,sel1Y] = 2;
			flag = CheckCard2Line ( sel2Y, sel2X, sel1Y, i);
			if ( flag ) {
				return 1;
			}
		}

		ClearLocChkTab(1);
		for (i = sel1Y+1 ; i <= DefMaxY; i ++ ) {
			if ( ( i == sel2Y ) && ( sel1X == sel2X )) {
				return 1;
			}
			if (childCubeObjIdx [sel1X, i, 0] > 0) {
				break;
			}
			LocChkTab[sel1X,i] = 3;
			flag = CheckCard2Line ( sel2Y, sel2X, i, sel1X);
			if ( flag ) {
				return 1;
			}
		}

		ClearLocChkTab(1);
		for (i = sel1Y-1 ; i >= 0; i -- ) {
			if ( ( i == sel2Y ) && ( sel1X == sel2X )) {
				return 1;
			}
			if (childCubeObjIdx [sel1X, i, 0] > 0) {
				break;
			}
			LocChkTab[sel1X,i] = 4;
			flag = CheckCard2Line ( sel2Y, sel2X, i, sel1X);
			if ( flag ) {
				return 1;
			}
		}

		return 0;

	}

	/// <summary>
	/// Counts disjoint reachable pairs on layer 0 greedily: each unpaired tile pairs with the first
	/// unpaired same-type tile, in scan order, that CaleMatch can reach, and tabE keeps both out of
	/// later pairs. The inner scan skips the first cnt - 1 grid cells, cnt being the occupied cells
	/// reached so far, which never skips the outer cell. The first pair is kept for SetHint.
	/// CaleMatch overwrites the corners, so this runs after DrawLine uses them.
	/// </summary>
	int CheckEnPairAmount () {
		int x, y, x1, y1, x2, y2, cnt;
		bool [,] tabE = new bool [50,50];
		int ret ;
		cnt = 0;
		ret = 0;
		enPairHitX1 = -1;
		enPairHitY1 = -1;
		enPairHitX2 = -1;
		enPairHitY2 = -1;

		for (y = 0 ; y < DefMaxY; y++ ) {
			for (x = 0 ; x < DefMaxX; x ++ ) {
				tabE [x,y] = false;
			}
		}

		for (y1 = 0 ; y1 < DefMaxY; y1++ ) {
			for (x1 = 0 ; x1 < DefMaxX; x1 ++ ) {
				if (childCubeObjIdx [x1, y1, 0] <= 0) continue;
				cnt ++;
				int cnt1 = 0;
				for (y2 = 0 ; y2 < DefMaxY ; y2 ++ ) {
					for (x2 = 0 ; x2 < DefMaxX ; x2 ++ ) {
						cnt1 ++;
						if ( cnt1 < cnt ) {
							continue;
						}
						if ( y1 == y2 && x1 == x2 ) {
							continue;
						}
						if ( childCubeObjIdx [x2, y2, 0] <= 0 ) {
							continue;
						}
						if ( tabE[x2,y2]) {
							continue;
						}
						if ( tabE[x1,y1]) {
							continue;
						}
						if ( childCubeObjType [x1, y1, 0] != childCubeObjType [x2, y2, 0] ) {
							continue;
						}
						int rm = CaleMatch (y2,x2,y1,x1);
						if ( rm >= 1 ) {
							tabE[x2,y2] = true;
							tabE[x1,y1] = true;
							ret ++;
							if (ret == 1) {
								enPairSel1  = childCubeObjType [x1, y1, 0];
								enPairSel2  = childCubeObjType [x2, y2, 0];
								enPairHitX1 = x1;
								enPairHitY1 = y1;
								enPairHitX2 = x2;
								enPairHitY2 = y2;
							} 
						}
					}
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Parses level rel of theme 0 from LevelTable4.TabDef0, one code per entry. If the first code
	/// is 116, entries up to and including the first 45 are skipped (searching at most 100). A
	/// first pass counts 45 codes up to the ending 122, giving DefMaxY. The second fills
	/// DefchildLocateIdx row by row: 45 starts a row, 120 and 115 store their own code, other codes
	/// store 46 and record a slot, 122 stops. DefMaxX is the longest row.
	/// </summary>
	void CopyLevelBuffer0(int rel) {
		int i;
		int cmd = 0 ;
		i = 0 ;
		int x,y ;
		int cntY = 0;
		int cntMaxX = 0 ;
		int opos = 0;
		x = 0;
		cmd = LevelTable4.TabDef0 [rel][0];
		if ( cmd == 116 ) {
			for ( x = 0 ; x < 100 ; x++ ) {
				cmd = LevelTable4.TabDef0 [rel][x];
				if ( cmd == 45 ){
					x++;
					break;
				}
			}
		}

		int yMax ;
		for (yMax = x; yMax < 3000 ; yMax ++ ) {
			cmd = LevelTable4.TabDef0 [rel][yMax];
			switch (cmd) {
			case 45:
				cntY++;
				break;
			case 122:
				yMax = 9999;
				break;
			}
		}
		yMax = cntY;

		opos = 0 ;
		cntY = 0;

		ObjExistSpaceAmount = 0;
		for (y = x; y < 3000 ; y ++ ) {
			cmd = LevelTable4.TabDef0 [rel][y];
			switch (cmd) {
			case 45: // ---
				cntY++;
				i = 0;
				break;
			case 120:
				DefchildLocateIdx [i, cntY] = 120;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			case 115:
				DefchildLocateIdx [i, cntY] = 115;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			// Any unlisted code is a tile slot; the next cell is pre-marked 121 and overwritten if
			// the row goes on.
			default:
				DefchildLocateIdx [i, cntY] = 46;
				DefchildLocateIdx[i+1,cntY] = 121;
				ObjExistLocX[ObjExistSpaceAmount] = i;
				ObjExistLocY[ObjExistSpaceAmount] = cntY;
				ObjExistSpaceAmount ++;
				opos++;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				DefMaxX = cntMaxX;
				break;
			case 122:
				DefchildLocateIdx [0, cntY] = 121;
				y = 9999;
				break;
			}
		}
		DefMaxX = cntMaxX;
		DefMaxY = yMax;
		CardDefAmount = opos;
		Debug.Log("Card 0 Amount = "+rel+" "+CardDefAmount);
	}

	/// <summary>
	/// Same parse as CopyLevelBuffer0, reading LevelTable1.TabDef0 for theme 1.
	/// </summary>
	void CopyLevelBuffer1(int rel) {
		int i;
		int cmd = 0 ;
		i = 0 ;
		int x,y ;
		int cntY = 0;
		int cntMaxX = 0 ;
		int opos = 0;
		x = 0;
		cmd = LevelTable1.TabDef0 [rel][0];
		if ( cmd == 116 ) {
			for ( x = 0 ; x < 100 ; x++ ) {
				cmd = LevelTable1.TabDef0 [rel][x];
				if ( cmd == 45 ){
					x++;
					break;
				}
			}
		}

		int yMax ;
		for (yMax = x; yMax < 3000 ; yMax ++ ) {
			cmd = LevelTable1.TabDef0 [rel][yMax];
			switch (cmd) {
			case 45:
				cntY++;
				break;
			case 122:
				yMax = 9999;
				break;
			}
		}
		yMax = cntY;

		opos = 0 ;
		cntY = 0;

		ObjExistSpaceAmount = 0;
		for (y = x; y < 3000 ; y ++ ) {
			cmd = LevelTable1.TabDef0 [rel][y];
			switch (cmd) {
			case 45: // ---
				cntY++;
				i = 0;
				break;
			case 120:
				DefchildLocateIdx [i, cntY] = 120;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			case 115:
				DefchildLocateIdx [i, cntY] = 115;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			default:
				DefchildLocateIdx [i, cntY] = 46;
				DefchildLocateIdx[i+1,cntY] = 121;
				ObjExistLocX[ObjExistSpaceAmount] = i;
				ObjExistLocY[ObjExistSpaceAmount] = cntY;
				ObjExistSpaceAmount ++;
				opos++;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				DefMaxX = cntMaxX;
				break;
			case 122:
				DefchildLocateIdx [0, cntY] = 121;
				y = 9999;
				break;
			}
		}
		DefMaxX = cntMaxX;
		DefMaxY = yMax;
		CardDefAmount = opos;
		Debug.Log("Card 1 Amount = "+rel+" "+CardDefAmount);
	}

	/// <summary>
	/// Same parse as CopyLevelBuffer0, reading LevelTable2.TabDef0 for theme 2.
	/// </summary>
	void CopyLevelBuffer2(int rel) {
		int i;
		int cmd = 0 ;
		i = 0 ;
		int x,y ;
		int cntY = 0;
		int cntMaxX = 0 ;
		int opos = 0;
		x = 0;
		cmd = LevelTable2.TabDef0 [rel][0];
		if ( cmd == 116 ) {
			for ( x = 0 ; x < 100 ; x++ ) {
				cmd = LevelTable2.TabDef0 [rel][x];
				if ( cmd == 45 ){
					x++;
					break;
				}
			}
		}

		int yMax ;
		for (yMax = x; yMax < 3000 ; yMax ++ ) {
			cmd = LevelTable2.TabDef0 [rel][yMax];
			switch (cmd) {
			case 45:
				cntY++;
				break;
			case 122:
				yMax = 9999;
				break;
			}
		}
		yMax = cntY;

		opos = 0 ;
		cntY = 0;

		ObjExistSpaceAmount = 0;
		for (y = x; y < 3000 ; y ++ ) {
			cmd = LevelTable2.TabDef0 [rel][y];
			switch (cmd) {
			case 45: // ---
				cntY++;
				i = 0;
				break;
			case 120:
				DefchildLocateIdx [i, cntY] = 120;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			case 115:
				DefchildLocateIdx [i, cntY] = 115;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			default:
				DefchildLocateIdx [i, cntY] = 46;
				DefchildLocateIdx[i+1,cntY] = 121;
				ObjExistLocX[ObjExistSpaceAmount] = i;
				ObjExistLocY[ObjExistSpaceAmount] = cntY;
				ObjExistSpaceAmount ++;
				opos++;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				DefMaxX = cntMaxX;
				break;
			case 122:
				DefchildLocateIdx [0, cntY] = 121;
				y = 9999;
				break;
			}
		}
		DefMaxX = cntMaxX;
		DefMaxY = yMax;
		CardDefAmount = opos;
		Debug.Log("Card 2 Amount = "+rel+" "+CardDefAmount);
	}
	/// <summary>
	/// Same parse as CopyLevelBuffer0, reading LevelTable3.TabDef0 for theme 3.
	/// </summary>
	void CopyLevelBuffer3(int rel) {
		int i;
		int cmd = 0 ;
		i = 0 ;
		int x,y ;
		int cntY = 0;
		int cntMaxX = 0 ;
		int opos = 0;
		x = 0;
		cmd = LevelTable3.TabDef0 [rel][0];
		if ( cmd == 116 ) {
			for ( x = 0 ; x < 100 ; x++ ) {
				cmd = LevelTable3.TabDef0 [rel][x];
				if ( cmd == 45 ){
					x++;
					break;
				}
			}
		}

		int yMax ;
		for (yMax = x; yMax < 3000 ; yMax ++ ) {
			cmd = LevelTable3.TabDef0 [rel][yMax];
			switch (cmd) {
			case 45:
				cntY++;
				break;
			case 122:
				yMax = 9999;
				break;
			}
		}
		yMax = cntY;

		opos = 0 ;
		cntY = 0;

		ObjExistSpaceAmount = 0;
		for (y = x; y < 3000 ; y ++ ) {
			cmd = LevelTable3.TabDef0 [rel][y];
			switch (cmd) {
			case 45: // ---
				cntY++;
				i = 0;
				break;
			case 120:
				DefchildLocateIdx [i, cntY] = 120;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			case 115:
				DefchildLocateIdx [i, cntY] = 115;
				DefchildLocateIdx[i+1,cntY] = 121;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				break;
			default:
				DefchildLocateIdx [i, cntY] = 46;
				DefchildLocateIdx[i+1,cntY] = 121;
				ObjExistLocX[ObjExistSpaceAmount] = i;
				ObjExistLocY[ObjExistSpaceAmount] = cntY;
				ObjExistSpaceAmount ++;
				opos++;
				i++;
				if (cntMaxX < i ) {
					cntMaxX = i;
				}
				DefMaxX = cntMaxX;
				break;
			case 122:
				DefchildLocateIdx [0, cntY] = 121;
				y = 9999;
				break;
			}
		}
		DefMaxX = cntMaxX;
		DefMaxY = yMax;
		CardDefAmount = opos;
		Debug.Log("Card 3 Amount = "+rel+" "+CardDefAmount);
	}

	/// <summary>
	/// Column on the MasterStepBX grid shifted one column (rex + 2 - 1): DefMaxX 8 and column 0
	/// give (1 - 4 + 1) * 0.309 = -0.618.
	/// </summary>
	private float CaleLocPointBX(int rex) {
		rex += 2;
		rex --;
		if ((DefMaxX & 1)==0) {
			return (rex - DefMaxX/2 + 1.0f) * MasterStepBX;
		} else {
			return (rex - DefMaxX/2 + 0.5f ) * MasterStepBX;
		}
	}
	/// <summary>
	/// Row on the MasterStepBY grid shifted two rows and 1.2 cells, plus ScrOffsetY: DefMaxY 10,
	/// row 0 and offset 0.10 give (2 - 5 + 1.2) * 0.309 + 0.10 = -0.4562.
	/// </summary>
	private float CaleLocPointBY(int rey){
		rey += 3;
		rey --;
		float ret = (rey - DefMaxY/2 + 1.2f) * MasterStepBY;
		ret =ret + ScrOffsetY;
		return ret;
	}
	/// <summary>
	/// Builds a 16 by 29 set of backdrop pieces at height 0.30 on the cell grid under
	/// BackFrameMast; each piece shows a 0.0625-wide, StepV-high part of its texture, offset by its
	/// column and row.
	/// </summary>
	private void CreateBackFrame () {
		int x, y ;
		float locx, locy ;
		Vector3 posloc,locScale;
		Object loadModel = null;
		locScale = new Vector3 (0.0275f, 0.0325f, 0.0375f);
		float StepV = 0.0454545f ;
		for (y = 0 ; y < 29 ; y++ ){
			for ( x = 0 ; x < 16 ; x++ ) {
				locx = CaleLocPointX (x);
				locy = CaleLocPointY (y);
				posloc = new Vector3 (locx, 0.30f, locy );
				loadModel = Resources.Load ("Main/fr_backframe");
				quatAng.eulerAngles = new Vector3(0.0f,180.0f,0.0f);
				childBackFrame[x,y] = Instantiate (loadModel, posloc,quatAng) as GameObject ;
				quatAng.eulerAngles = new Vector3(0.0f,0.0f,0.0f);
				childBackFrame[x,y].transform.parent = BackFrameMast.transform;

				childBackFrame[x,y].transform.localScale = locScale ;
				Vector2 uvScale = new Vector2 (0.0625f,StepV);
				childBackFrame[x,y].GetComponent<Renderer>().material.mainTextureScale = uvScale ;
				Vector2 uvOff = new Vector2 (0.0625f * x, StepV * y ) ;
				childBackFrame[x,y].GetComponent<Renderer>().material.mainTextureOffset  = uvOff ;
			}
		}

	}

	/// <summary>
	/// Posts a string to DebugMessScript for display.
	/// </summary>
	void SendDebugMessage(string str) {
		DebugMessScript.MessageString = str;
		DebugMessScript.MessageFlag = true;
	}

}
