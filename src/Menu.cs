/*
 * Draws the main menu with immediate-mode GUI, using LoadingFlag, InstructionFlag and the saved
 * PlayerPrefs to decide what to show. Each OnGUI pass draws one screen: a resume prompt while a
 * save exists, else the intro text, else a loading image, else the nation picker. Choosing a
 * nation or loading a save writes to GlobalsU.Globals and then loads scene 1.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Texture Loading;

	public Texture EnglishFlag;
	public Texture SpanishFlag;
	public Texture DuchFlag;
	public Texture FrenchFlag;
	public Texture PirateFlag;

	public Texture2D title;

	public GUIStyle StyleOne;

	public bool LoadingFlag;

	public bool LoadGame;

	public bool InstructionFlag;

	// Use this for initialization
	void Start () {
		LoadingFlag = false;
		InstructionFlag = true;
		// The device screen stays on while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AdMobUnityPlugin.HideAds();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		float butD = 4;
		// Buttons scale with the screen: on a 1280x750 display butH is (750-150)/4 = 150 and butW
		// is (1280-300)/2 = 490.
		float butH = (Screen.height - 150) / butD;
		float butW = (Screen.width - 300) / 2;

		// A restart request wipes every saved key before the save check below, so the menu falls
		// through to the intro text instead of the resume prompt.
		if(GlobalsU.Globals.Restarted == true) {
			PlayerPrefs.DeleteAll();
			GlobalsU.Globals.Restarted = false;
			InstructionFlag = true;
		}

		// The save check comes first, so while the HPTotal key exists none of the intro, loading
		// or nation screens are drawn.
		if(PlayerPrefs.HasKey ("HPTotal"))
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), title);
			//there's a save file
			GUI.Label(new Rect (Screen.width / 2f - 110,30,220,60), "There is a Saved Game!",StyleOne);

			if(GUI.Button(new Rect(Screen.width / 2f - butW - 15,(Screen.height / butD) + 80,butW,butH),"Load Game"))
			{
				LoadingFlag = true;
				GlobalsU.Globals.LoadGame();
				Application.LoadLevel(1);
			}

			// Deleting all keys removes HPTotal, so on the next OnGUI pass the intro screen shows,
			// followed by the nation picker.
			if(GUI.Button(new Rect(Screen.width / 2f + 15,(Screen.height / butD) + 80,butW,butH),"New Game"))
			{
				PlayerPrefs.DeleteAll();
				InstructionFlag = true;
			}
		}
		else if(InstructionFlag)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), title);
			GUI.Label(new Rect (Screen.width / 2f - 110, Screen.height / 2f - 150,220,60), "The battle lasted only an hour but it felt like days.\n With the captain dead, the crew now look to you.  \n A Sloop of War is now in your command \n Its not much but its a start.",StyleOne);
			if(GUI.Button(new Rect(Screen.width / 2f - butW / 2,Screen.height - butH,butW,butH),"Continue"))
			{
				InstructionFlag = false;
			}
		}
		else if(LoadingFlag)
		{
			// A fixed 300x150 image centred on screen, shown only once the intro is dismissed and
			// no save key exists.
			GUI.DrawTexture(new Rect(Screen.width / 2f - 150,Screen.height / 2f - 75,300,150), Loading, ScaleMode.ScaleAndCrop, true, 0);
		}
		else 
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), title);
			GUI.Label(new Rect (Screen.width / 2f - 100,20,200,60), "Choose Your Nation",StyleOne);

			// The flags form a two-column grid: the left column sits at a third of the width, the
			// right one just right of centre, and rows step by butH+10, so Pirate alone fills the
			// third row. Each texture is drawn first and the button is laid over the same rect.
			GUI.DrawTexture(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) - (butH + 10) + 80,butW,butH), EnglishFlag, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) - (butH + 10) + 80,butW,butH),"English"))
			{
				// These faction strings are the values Port compares against, so the spelling here
				// must match there.
				GlobalsU.Globals.Faction = "English";
				LoadingFlag = true;
				Application.LoadLevel(1);
			}

			GUI.DrawTexture(new Rect(Screen.width / 2f + 15,(Screen.height / butD) - (butH + 10) + 80,butW,butH), SpanishFlag, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(Screen.width / 2f + 15,(Screen.height / butD) - (butH + 10) + 80,butW,butH),"Spanish"))
			{
				GlobalsU.Globals.Faction = "Spanish";
				LoadingFlag = true;
				Application.LoadLevel(1);
			}


			GUI.DrawTexture(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) + 80,butW,butH), FrenchFlag, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) + 80,butW,butH),"French"))
			{
				GlobalsU.Globals.Faction = "French";
				LoadingFlag = true;
				Application.LoadLevel(1);
			}
			
			GUI.DrawTexture(new Rect(Screen.width / 2f + 15,(Screen.height / butD) + 80,butW,butH), DuchFlag, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(Screen.width / 2f + 15,(Screen.height / butD) + 80,butW,butH),"Duch"))
			{
				GlobalsU.Globals.Faction = "Duch";
				LoadingFlag = true;
				Application.LoadLevel(1);
			}

			GUI.DrawTexture(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) + (butH + 10) + 80,butW,butH), PirateFlag, ScaleMode.StretchToFill, true, 0);
			if(GUI.Button(new Rect(Screen.width / 3f - butW / 2 - 15,(Screen.height / butD) + (butH + 10) + 80,butW,butH),"Pirate"))
			{
				GlobalsU.Globals.Faction = "Pirate";
				LoadingFlag = true;
				Application.LoadLevel(1);
			}
		}
	}
}
