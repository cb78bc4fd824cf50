/*
 * Plays a slide-in, slide-out banner showing MessageString. Other code sets the static StartFlag;
 * the next Update then restarts a small state machine. That machine writes the text into both text
 * meshes, slides the object from x = 3 to x = 0, holds, then slides it off to x = −3.5.
 */
using UnityEngine;

public class PlayHintLevelMess : MonoBehaviour {
	GameObject LevelMessObject;
	GameObject LevelMessText1;
	TextMesh LevelMessTextMesh1;
	GameObject LevelMessText2;
	TextMesh LevelMessTextMesh2;
	
	public static bool  StartFlag;
	public static string MessageString;
	/// <summary>
	/// Starts at 0, which falls to the default case, so nothing moves until StartFlag is set. After
	/// step 1002 it rests at 1003.
	/// </summary>
	int  RunStep;
	float RunTime;
	Vector3 NewPos;

	// Use this for initialization
	void Start () {
		LevelMessObject = GameObject.Find ("LevelMess");
		LevelMessText1 = GameObject.Find ("LevelMess/Message1");
		LevelMessTextMesh1 = (TextMesh)LevelMessText1.GetComponent (typeof(TextMesh));
		LevelMessText2 = GameObject.Find ("LevelMess/Message2");
		LevelMessTextMesh2 = (TextMesh)LevelMessText2.GetComponent (typeof(TextMesh));
	}
	
	// Update is called once per frame
	void Update () {
		// Setting StartFlag again mid-animation restarts the sequence from the right-hand side.
		if (StartFlag) {
			RunStep=1000;
			StartFlag=false;
		}
		if(RunTime >= 0){
			RunTime -= Time.deltaTime;
		}
		switch (RunStep) {
		case 1000:
			LevelMessTextMesh1.text = MessageString;
			LevelMessTextMesh2.text = MessageString;
			gameObject.transform.position = new Vector3 (3.0F, 0.0F, 0.5F);
			NewPos = new Vector3 (0.0F, 0.0F, 0.5F);
			RunTime=2.0F;
			RunStep++;
			break;
		case 1001:
			// At 3 units per second, the 3-unit trip takes 1 s, so the text stays centred for the
			// remaining second of RunTime.
			float step = 3.0f * Time.deltaTime;
			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, NewPos, step);
			if(RunTime>0){
				break;
			}
			NewPos = new Vector3 (-3.5F, 0.0F, 0.5F);
			RunTime=2.5F;
			RunStep++;
			break;
		case 1002:
			// At 5 units per second, the 3.5-unit exit takes 0.7 s of the 2.5 s allowed.
			step = 5.0f * Time.deltaTime;
			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, NewPos, step);
			if(RunTime>0){
				break;
			}
			RunTime=1.0F;
			RunStep++;
			break;
		default:
			break;
		}
	}
}
