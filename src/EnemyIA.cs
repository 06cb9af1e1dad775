/*
 * Runs one enemy ship through chasing, attacking, returning home and sinking, sharing every combat
 * result through static fields of GlobalsU.Globals. Update tests the player against squares on x
 * and z: within 20 units the ship chases, within 10 it turns and fires on a timer, and beyond 20
 * it sails back to its start. Clicking the ship writes its name and health into Globals, and while
 * the names match, Update copies Globals.EnemyHP back into currentHP. At zero health it sinks,
 * pays its reward once and destroys itself.
 */
using UnityEngine;

public class EnemyIA : MonoBehaviour {
	private float AtkSpeedTime;
	private float smokeTime;
	private float AtkPosTime;
	public int HP, Power, AtkSpeed, Speed, GoldValue;
	private int currentHP, Rotation, RotationGameOver;
	private bool ShowStats, Look;
	public GUIStyle StyleOne;
	public Transform Player;
	public AudioSource shoot, sound;
	private Vector3 OriginalPos;
	public GameObject MoveParticle, ShootParticle, smoke;
	public Texture2D backEnemy;
	public GameObject Pinnace, Sloop, Barque, Merchant, Indiaman, Galleon;
	public Spawn SpawnParent;

	private void Start () {
		animation["Stand"].speed = 0.2f;
		animation["Damage"].speed = 0.3f;
		currentHP = HP;
		OriginalPos = transform.position;
		ChangeShipType();
	}
	
	private void Update () {
		if(GlobalsU.Globals.gameOver == false && currentHP > 0){
			if(Player.transform.position.x <= transform.position.x+20 && Player.transform.position.x >= transform.position.x-20 &&
				Player.transform.position.z <= transform.position.z+20 && Player.transform.position.z >= transform.position.z-20){
					if(Player.transform.position.x <= transform.position.x+10 && Player.transform.position.x >= transform.position.x-10 &&
					   Player.transform.position.z <= transform.position.z+10 && Player.transform.position.z >= transform.position.z-10){
						ShowStats = true;
						// AtkPosTime is pushed 0.5 s ahead on every chase frame, so firing starts
						// only half a second after the player comes within 10 units.
						if(AtkPosTime <= Time.time){
							if(Look == false){
								transform.LookAt(Player);
								Look = true;
							}
							// Rotation climbs 0, 3, ... 45, so the ship turns 16 steps of 5
							// degrees, 80 in all, and each step delays the first shot by another
							// 0.6 s.
							if(Rotation <= 45){
								transform.Rotate(0,5,0);
								Rotation = Rotation + 3;
								AtkSpeedTime = Time.time + 0.6f;
							}

							if(AtkSpeedTime <= Time.time){
								shoot.Play();
								GlobalsU.Globals.CurrHP = GlobalsU.Globals.CurrHP - Power;
								if(GlobalsU.Globals.CurrHP <= 0){
									GlobalsU.Globals.gameOver = true;
								}
								// Shot interval in seconds: AtkSpeed 5 gives 2 - 0.4 = 1.6.
								AtkSpeedTime = Time.time + (2f - AtkSpeed*0.08f);
								ShootParticle.particleEmitter.emit = true;
								MoveParticle.gameObject.SetActive(false);
								Player.animation.Play("Damage");
								GlobalsU.Globals.DamageParticle = true;
							}else if(AtkSpeedTime >= Time.time-0.2){
								GlobalsU.Globals.DamageParticle = false;
								ShootParticle.particleEmitter.emit = false;
							}
						}
					}else{
						transform.LookAt(Player);
						// Speed 4 moves the ship 4*0.5+1 = 3 units per second along its facing.
						transform.Translate(Vector3.forward * (Time.deltaTime  * (Speed*0.5f+1)), Space.Self);
						Look = false;
						Rotation = 0;
						AtkPosTime = Time.time + 0.5f;
						MoveParticle.gameObject.SetActive(true);
					}
			}
		else if(transform.position.x >= OriginalPos.x+0.5f || transform.position.x <= OriginalPos.x-0.5f ||
				transform.position.z >= OriginalPos.z+0.5f || transform.position.z <= OriginalPos.z-0.5f){
			transform.LookAt(OriginalPos);
			transform.Translate(Vector3.forward * (Time.deltaTime  * (Speed*0.5f+1)), Space.Self);
			MoveParticle.gameObject.SetActive(true);
		}else{
			MoveParticle.gameObject.SetActive(false);
		}
		}
		
		if(currentHP <= 0){
			// Sinks 2 units per second and, once below y -32, lowers its spawner's EnemySpawned
			// count and is destroyed.
			if(transform.position.y >= -32){
				transform.Translate(Vector3.down * (Time.deltaTime  * 2f), Space.World);
			}else{
				if(SpawnParent != null){
					SpawnParent.EnemySpawned--;
				}
				Destroy(gameObject);
			}
			// Tilts 1 degree per frame for 71 frames, from 0 down to -71.
			if(RotationGameOver >= -70){
				transform.Rotate(-1, 0, 0, Space.Self);
				RotationGameOver--;
			}
			// Zeroing GoldValue makes this payout run only on the first dead frame; Fame grows by
			// the full HP.
			if(GoldValue != 0){
				GlobalsU.Globals.EnemiesDestroyed++;
				GlobalsU.Globals.PickedGold = GoldValue;
				GlobalsU.Globals.TotalGold = GlobalsU.Globals.TotalGold + GoldValue;
				GlobalsU.Globals.Gold = GlobalsU.Globals.Gold + GoldValue;
				GlobalsU.Globals.PickedObject = true;
				GoldValue = 0;
				GlobalsU.Globals.Fame = GlobalsU.Globals.Fame + HP;
				sound.Play();
			}
			GlobalsU.Globals.AtackOn = false;
			smoke.particleEmitter.emit = false;
			ShootParticle.particleEmitter.emit = false;
		}
		
		if(gameObject.name == GlobalsU.Globals.enemyName){
			currentHP = GlobalsU.Globals.EnemyHP;
		}
		// Smoke emits while the Damage animation plays, then rests for 2 - Globals.AtkSpd*0.08
		// seconds.
		if(smokeTime <= Time.time){
			if(animation.IsPlaying("Damage")){
				smoke.particleEmitter.emit = true;
				smokeTime = Time.time + (2f - GlobalsU.Globals.AtkSpd*0.08f);
			}
		}else{
			smoke.particleEmitter.emit = false;
		}
	}
	

	
	void OnMouseDown () {
		// A click that is part of a moving first touch counts as a drag and is ignored.
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				return ;
			}
		}
		// Only a living ship can become the attack target.
		if(currentHP > 0){
			GlobalsU.Globals.AtackOn = true;
			GlobalsU.Globals.enemy = transform;
			GlobalsU.Globals.EnemyHP = currentHP;
			GlobalsU.Globals.enemyName = gameObject.name;
			GlobalsU.Globals.port = false;
		}
	}
	
	void OnMouseOver () {
		GlobalsU.Globals.Pointer = 5;
		ShowStats = true;
	}
	
	void OnMouseExit () {
		ShowStats = false;
	}
		
	void OnGUI(){
		if(ShowStats){
			// Panel width is a sixth of the screen, 200 pixels at 1200 wide; screens wider than
			// 600 get a taller panel and a larger font.
			int bgWidth = Screen.width/6;
			if(Screen.width > 600){
				int bgHeight = 100;
				StyleOne.fontSize = 30;
				GUI.DrawTexture(new Rect(0, 0, bgWidth, bgHeight), backEnemy);
			}else{
				int bgHeight = 80;
				StyleOne.fontSize = 20;
				GUI.DrawTexture(new Rect(0, 0, bgWidth, bgHeight), backEnemy);
			}
			// The name comes from max HP, not current health: HP 55 reads Brigantine.
			if(HP >= 200){
				GUI.Label(new Rect(0, -20, 100, 80), "Enemy Port", StyleOne);
			}else if(HP >= 150){
				GUI.Label(new Rect(0, -20, 100, 80), "Frigate", StyleOne);
			}else if(HP >= 110){
				GUI.Label(new Rect(0, -20, 100, 80), "War Galleon", StyleOne);
			}else if(HP >= 60){
				GUI.Label(new Rect(0, -20, 100, 80), "Merchantman", StyleOne);
			}else if(HP >= 50){
				GUI.Label(new Rect(0, -20, 100, 80), "Brigantine", StyleOne);
			}else if(HP >= 45){
				GUI.Label(new Rect(0, -20, 100, 80), "West Indiaman", StyleOne);
			}else if(HP >= 30){
				GUI.Label(new Rect(0, -20, 100, 80), "Barque", StyleOne);
			}else if(HP >= 20){
				GUI.Label(new Rect(0, -20, 100, 80), "Sloop", StyleOne);
			}else{
				GUI.Label(new Rect(0, -20, 100, 80), "Pinnace", StyleOne);
			}
			GUI.Label(new Rect(38, 10, 100, 80), currentHP+"/"+HP, StyleOne);
		}
	}
	
	void ChangeShipType(){
		// Hiding every model first leaves exactly one shown; HP 55 shows Indiaman, and 150 and up
		// shows Galleon just like 110 to 149.
		Galleon.gameObject.SetActive(false);
		Merchant.gameObject.SetActive(false);
		Indiaman.gameObject.SetActive(false);
		Barque.gameObject.SetActive(false);
		Sloop.gameObject.SetActive(false);
		Pinnace.gameObject.SetActive(false);
		if(HP >= 150){
			Galleon.gameObject.SetActive(true);
		}else if(HP >= 110){
			Galleon.gameObject.SetActive(true);
		}else if(HP >= 60){
			Merchant.gameObject.SetActive(true);
		}else if(HP >= 50){
			Indiaman.gameObject.SetActive(true);
		}else if(HP >= 45){
			Indiaman.gameObject.SetActive(true);
		}else if(HP >= 30){
			Barque.gameObject.SetActive(true);
		}else if(HP >= 20){
			Sloop.gameObject.SetActive(true);
		}else{
			Pinnace.gameObject.SetActive(true);
		}
	}
}
