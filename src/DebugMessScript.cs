using UnityEngine;

/// <summary>
/// Shows the message that MakeCube leaves in MessageString while MessageFlag is set.
/// </summary>
public class DebugMessScript : MonoBehaviour {
	public static string MessageString;
	public static bool MessageFlag;
	GUIStyle gsMessage = new GUIStyle();

	void OnGUI () {
		if (MessageFlag) {
			GUI.Label (new Rect (10.0F, Screen.height / 2.0F, Screen.width - 20.0F, 100.0F), MessageString, gsMessage);
		}
	}
}
