using UnityEngine;

/// <summary>
/// Water collider: clicking open sea clears any attack, pickup or port selection.
/// </summary>
public class WaterScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseOver() {
		GlobalsU.Globals.Pointer = 1;
	}

	/// <summary>
	/// Clears all three interaction flags so a click on water cancels whatever was last selected.
	/// </summary>
	void OnMouseDown() {
		GlobalsU.Globals.AtackOn = false;
		GlobalsU.Globals.pick = false;
		GlobalsU.Globals.port = false;
	}
}
