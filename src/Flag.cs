/*
 * Sets this renderer's texture to the flag for Globals.Faction when Start runs; any faction other
 * than the five listed strings leaves the material unchanged.
 */
using UnityEngine;

public class Flag : MonoBehaviour {
	public Texture EnglishFlag, SpanishFlag, DuchFlag, FrenchFlag, PirateFlag;
	
	void Start () {
		if(GlobalsU.Globals.Faction == "English"){
			renderer.material.mainTexture = EnglishFlag;
		}else if(GlobalsU.Globals.Faction == "Spanish"){
			renderer.material.mainTexture = SpanishFlag;
		}else if(GlobalsU.Globals.Faction == "French"){
			renderer.material.mainTexture = FrenchFlag;
		}else if(GlobalsU.Globals.Faction == "Duch"){
			renderer.material.mainTexture = DuchFlag;
		}else if(GlobalsU.Globals.Faction == "Pirate"){
			renderer.material.mainTexture = PirateFlag;
		}
	}

	void Update () {
			
	}
}
