using UnityEngine;

/// <summary>
/// Draws the line of a match: MakeCube sends the first tile, the two corners of the path and the
/// second tile, then StartLine with the seconds the line stays shown.
/// </summary>
public class DrawLineScript : MonoBehaviour {
	LineRenderer MatchLine;
	float LineTime;

	// Use this for initialization
	void Start () {
		MatchLine = gameObject.AddComponent<LineRenderer> ();
		MatchLine.SetVertexCount (4);
		MatchLine.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (LineTime > 0.0f) {
			LineTime -= Time.deltaTime;
			if (LineTime <= 0.0f) {
				MatchLine.enabled = false;
			}
		}
	}

	void SetLine0 (Vector3 pos) {
		MatchLine.SetPosition (0, pos);
	}
	void SetLine1 (Vector3 pos) {
		MatchLine.SetPosition (1, pos);
	}
	void SetLine2 (Vector3 pos) {
		MatchLine.SetPosition (2, pos);
	}
	void SetLine3 (Vector3 pos) {
		MatchLine.SetPosition (3, pos);
	}

	void StartLine (float time) {
		MatchLine.enabled = true;
		LineTime = time;
	}
}
