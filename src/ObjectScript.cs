/*
 * Treasure chest that the player collects by clicking it and then coming within five units on x
 * and z. Collected chests are remembered in PlayerPrefs by object name and destroyed on the next
 * Start.
 */
using UnityEngine;

public class ObjectScript : MonoBehaviour {

	public Transform Player;

	public int GoldValue;

	public AudioSource sound;

	// Use this for initialization
	void Start () {

		animation["Stand"].speed = 0.2f;

		if(PlayerPrefs.HasKey(gameObject.name)){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(transform.position.y <= -40) {
			Destroy(gameObject);
		}

		// Once emptied, the chest sinks 1.5 units per second until the y <= -40 check destroys it.
		if(GoldValue == 0) {
			transform.Translate(Vector3.down * (Time.deltaTime * 1.5f), Space.World);
		}

		if(Player.transform.position.x <= transform.position.x + 5) {
			if(Player.transform.position.x >= transform.position.x - 5) {
				if(Player.transform.position.z <= transform.position.z + 5) {
					if(Player.transform.position.z >= transform.position.z - 5) {
						//Take me Please
						if(GlobalsU.Globals.pick == true && GoldValue != 0) {
							GlobalsU.Globals.PickedGold = GoldValue;
							GlobalsU.Globals.TotalGold += GoldValue;
							GlobalsU.Globals.Gold += GoldValue;
							GlobalsU.Globals.PickedObject = true;
							// Fame gains a fifth of the gold, truncated: 120 gold gives 24. Every
							// pickup once ChestsFound reaches 32 adds 1000 more.
							GlobalsU.Globals.Fame += GoldValue / 5;
							GlobalsU.Globals.ChestsFound++;
							if(GlobalsU.Globals.ChestsFound >= 32) {
								GlobalsU.Globals.Fame += 1000;
							}
							PlayerPrefs.SetString(gameObject.name,GoldValue.ToString());
							GoldValue = 0;
							sound.Play();
						}
					}
				}
			}
		}
	}

	void OnMouseOver() {
		GlobalsU.Globals.Pointer = 3;
	}

	void OnMouseDown() {
		GlobalsU.Globals.pick = true;
		GlobalsU.Globals.port = false;
	}
}
