using UnityEngine;

/// <summary>
/// Title screen; any held left mouse button or touch loads scene 1.
/// </summary>
public class StartScript : MonoBehaviour {

	public Texture2D title;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButton(0)) {
			Application.LoadLevel(1);
		}
	}

	void OnGUI() {
		// Drawn at a fixed 600 by 450 pixels regardless of screen size.
		GUI.DrawTexture(new Rect(0,0,600,450), title);
	}
}
