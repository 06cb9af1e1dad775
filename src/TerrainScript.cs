using UnityEngine;

/// <summary>
/// Land collider: updates the shared pointer and control flag as the mouse moves over terrain.
/// </summary>
public class TerrainScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver() {
		GlobalsU.Globals.Pointer = 2;
	}

	void OnMouseEnter() {
		// Controls are off while the cursor is over land and back on when it leaves.
		GlobalsU.Globals.ActControls = false;
	}

	void OnMouseExit() {
		GlobalsU.Globals.ActControls = true;
	}
}
