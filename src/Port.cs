/*
 * Handles a port that either belongs to the player's faction or is hostile, depending on whether
 * its flag for GlobalsU.Globals.Faction is set, as tested by EnemyPort. Start restores ownership
 * saved in PlayerPrefs under the object's name and shows the matching flag model through
 * RaiseFlag. Each Update checks whether the player is within a 15-unit square around the port: a
 * hostile port fires on the player, a friendly one repairs them. Clicking a hostile port makes it
 * the global attack target, whose HP then flows back through EnemyHP until capture switches it to
 * the player's faction.
 */
using UnityEngine;

public class Port : MonoBehaviour {

	public Transform Player;

	public GameObject ParticleRegen;
	
	/// <summary>
	/// True only between OnMouseDown on a friendly port and the following OnMouseUp.
	/// </summary>
	bool Pick;

	float RegenTime;

	public bool English;
	public bool Spanish;
	public bool French;
	public bool Duch;
	public bool Pirate;

	bool ShowStats;

	bool PlayerNear;
	
	public GUIStyle StyleOne;
	
	public Texture2D BackEnemy;
	
	float AtkSpeedTime;

	float smokeTime;

	float AtkPosTime;

	int CurrentHP;
	public int HP;
	public int Power;
	public int AtkSpeed;
	public int Speed;
	public int GoldValue;

	public GameObject ShootParticle;

	public GameObject Smoke;

	public AudioSource Shoot;
	public AudioSource GoldSound;

	public GameObject FlagEnglish;
	public GameObject FlagSpanish;
	public GameObject FlagFrench;
	public GameObject FlagDuch;
	public GameObject FlagPirate;


	// Use this for initialization
	void Start () {

		CurrentHP = HP;

		if(PlayerPrefs.HasKey(gameObject.name)){
			if(PlayerPrefs.GetString(gameObject.name) == "English") {
				English = true;
				Spanish = false;
				Duch = false;
				French = false;
				Pirate = false;
			} else if(PlayerPrefs.GetString(gameObject.name) == "French") {
				English = false;
				Spanish = false;
				Duch = false;
				French = true;
				Pirate = false;
			} else if(PlayerPrefs.GetString(gameObject.name) == "Duch") {
				English = false;
				Spanish = false;
				Duch = true;
				French = false;
				Pirate = false;
			} else if(PlayerPrefs.GetString(gameObject.name) == "Spanish") {
				English = false;
				Spanish = true;
				Duch = false;
				French = false;
				Pirate = false;
			} else if(PlayerPrefs.GetString(gameObject.name) == "Pirate") {
				English = false;
				Spanish = false;
				Duch = false;
				French = false;
				Pirate = true;
			}
		}

		// When the player plays Pirate, PortRoyale is theirs regardless of any saved owner.
		if(gameObject.name == "PortRoyale" && GlobalsU.Globals.Faction == "Pirate") {
			English = false;
			Spanish = false;
			Duch = false;
			French = false;
			Pirate = true;
		}

		RaiseFlag();
	}

	/// <summary>
	/// Hides all five flag models, then shows the first set flag in the order English, Spanish,
	/// Duch, French, Pirate; with none set, no flag shows.
	/// </summary>
	void RaiseFlag() {

		FlagEnglish.gameObject.SetActive(false);
		FlagSpanish.gameObject.SetActive(false);
		FlagDuch.gameObject.SetActive(false);
		FlagFrench.gameObject.SetActive(false);
		FlagPirate.gameObject.SetActive(false);

		if(English == true) {
			FlagEnglish.gameObject.SetActive(true);
		} else if(Spanish == true) {
			FlagSpanish.gameObject.SetActive(true);
		} else if(Duch == true) {
			FlagDuch.gameObject.SetActive(true);
		} else if(French == true) {
			FlagFrench.gameObject.SetActive(true);
		} else if(Pirate == true) {
			FlagPirate.gameObject.SetActive(true);
		}

	}

	void Update () {

		if(Player.transform.position.x <= transform.position.x + 15) {
			if(Player.transform.position.x >= transform.position.x - 15) {
				if(Player.transform.position.z <= transform.position.z + 15) {
					if(Player.transform.position.z >= transform.position.z - 15) {
						// A held click on a friendly port in range raises Buy; on a hostile port
						// the return skips the rest of this frame's Update.
						if(Pick == true) { 
							if(EnemyPort()) {
								//no action on enemy Port
								return;
							} else {
								//buy or upgrade port
								GlobalsU.Globals.Buy = true;
							}
						}
					}
				}
			}
		} 

		if(Player.transform.position.x <= transform.position.x + 15) {
			if(Player.transform.position.x >= transform.position.x - 15) {
				if(Player.transform.position.z <= transform.position.z + 15) {
					if(Player.transform.position.z >= transform.position.z - 15) {
						if(EnemyPort()) {
							if(AtkSpeedTime <= Time.time) {
								Shoot.Play();
								GlobalsU.Globals.CurrHP -= Power;
								if(GlobalsU.Globals.CurrHP <= 0) {
									GlobalsU.Globals.gameOver = true;
								}
								// Shots are spaced 2 - AtkSpeed*0.08 seconds apart: AtkSpeed 5
								// gives 1.6 s, and AtkSpeed 25 or more gives no gap at all.
								AtkSpeedTime = Time.time + (2 - (AtkSpeed * 0.08f));
								ShootParticle.particleEmitter.emit = true;
								GlobalsU.Globals.DamageParticle = true;
							} else if(AtkSpeedTime >= Time.time - 0.2) {
								GlobalsU.Globals.DamageParticle = false;
								ShootParticle.particleEmitter.emit = false;
							}
						} else {
							//Close to ourt port
							GlobalsU.Globals.ClosePort = true;
							PlayerNear = true;
							// Repairs 5 HP once per second, then clamps to HPTotal, so at CurrHP
							// 98 of 100 one tick gives 103 and the clamp brings it back to 100.
							if(RegenTime <= Time.time) {
								if(GlobalsU.Globals.CurrHP < GlobalsU.Globals.HPTotal) {
									ParticleRegen.particleEmitter.emit = true;
									GlobalsU.Globals.CurrHP += 5;
								} else {
									ParticleRegen.particleEmitter.emit = false;
								}

								if(GlobalsU.Globals.CurrHP > GlobalsU.Globals.HPTotal) {
									GlobalsU.Globals.CurrHP = GlobalsU.Globals.HPTotal;
								}

								RegenTime = Time.time + 1;
							}
						}
					
					} else {
						// Every out-of-range branch clears regen, and ClosePort only where this
						// port set it, so another port's ClosePort stands.
						if(PlayerNear) GlobalsU.Globals.ClosePort = PlayerNear = false;
						ParticleRegen.particleEmitter.emit = false;
					}
				} else {
					if(PlayerNear) GlobalsU.Globals.ClosePort = PlayerNear = false;
					ParticleRegen.particleEmitter.emit = false;
				}
			} else {
				if(PlayerNear) GlobalsU.Globals.ClosePort = PlayerNear = false;
				ParticleRegen.particleEmitter.emit = false;
			}
		} else {
			if(PlayerNear) GlobalsU.Globals.ClosePort = PlayerNear = false;
			ParticleRegen.particleEmitter.emit = false;
		}
		 
		
		// Capture: once the synced HP reaches zero, all flags are cleared and only the player's
		// faction flag is set and saved under the object's name, so EnemyPort turns false and
		// Start restores that owner on later loads.
		if(CurrentHP <= 0) {
			if(EnemyPort()) {
				English = false;
				Spanish = false;
				French = false;
				Duch = false;
				Pirate = false;
				if(GlobalsU.Globals.Faction == "English" && English == false) {
					English = true;
					PlayerPrefs.SetString(gameObject.name,"English");
				} else if(GlobalsU.Globals.Faction == "Spanish" && Spanish == false) {
					Spanish = true;
					PlayerPrefs.SetString(gameObject.name,"Spanish");
				} else if(GlobalsU.Globals.Faction == "French" && French == false) {
					French = true;
					PlayerPrefs.SetString(gameObject.name,"French");
				} else if(GlobalsU.Globals.Faction == "Duch" && Duch == false) {
					Duch = true;
					PlayerPrefs.SetString(gameObject.name,"Duch");
				} else if(GlobalsU.Globals.Faction == "Pirate" && Pirate == false) {
					Pirate = true;
					PlayerPrefs.SetString(gameObject.name,"Pirate");
				}
				RaiseFlag();

				// GoldValue is zeroed after paying, so the gold and the fame, twice the port's max
				// HP, are granted only once per Port instance.
				if(GoldValue != 0) {
					GlobalsU.Globals.EnemiesDestroyed++;
					GlobalsU.Globals.PickedGold = GoldValue;
					GlobalsU.Globals.TotalGold += GoldValue;
					GlobalsU.Globals.Gold += GoldValue;
					GlobalsU.Globals.PickedObject = true;
					GoldValue = 0;
					GlobalsU.Globals.Fame += (HP * 2);
					GoldSound.Play();
				}
				GlobalsU.Globals.AtackOn = false;
				ShowStats = false;
			}
		}

		// While this port is the current target, its HP mirrors the shared EnemyHP that
		// OnMouseDown seeded from CurrentHP.
		if(gameObject.name == GlobalsU.Globals.enemyName) {
			CurrentHP = GlobalsU.Globals.EnemyHP;
		}
	}

	void OnMouseDown() 
	{
		// Clicking a live hostile port starts an attack on it; clicking a friendly port begins a
		// Pick for buying.
		if(EnemyPort()) {
			if(CurrentHP > 0) {
				GlobalsU.Globals.AtackOn = true;
				GlobalsU.Globals.enemy = transform;
				GlobalsU.Globals.EnemyHP = CurrentHP;
				GlobalsU.Globals.enemyName = gameObject.name;
				GlobalsU.Globals.port = false;
			}
		} else {
			Pick = true;
			GlobalsU.Globals.port = true;
		}
	}

	/// <summary>
	/// True when the flag for the player's faction is off; a faction string matching none of the
	/// five returns false, treating the port as friendly.
	/// </summary>
	bool EnemyPort() {

		if(GlobalsU.Globals.Faction == "English" && English == false) {
			return true;
		} else if(GlobalsU.Globals.Faction == "Spanish" && Spanish == false) {
			return true;
		} else if(GlobalsU.Globals.Faction == "French" && French == false) {
			return true;
		} else if(GlobalsU.Globals.Faction == "Duch" && Duch == false) {
			return true;
		} else if(GlobalsU.Globals.Faction == "Pirate" && Pirate == false) {
			return true;
		} else {
			return false;
		}
	}

	void OnMouseOver() 
	{
		if(EnemyPort()) {
			GlobalsU.Globals.Pointer = 5;
			ShowStats = true;
		} else {
			GlobalsU.Globals.Pointer = 4;
		}
	}

	void OnMouseExit() 
	{
		ShowStats = false;
	}

	void OnGUI() {
		if(ShowStats) {
			// The stats panel is drawn at a fixed top-left position, not near the port.
			GUI.DrawTexture(new Rect(0,0,121,77), BackEnemy);
			GUI.Label (new Rect(0,-20,100,80), "Enemy Port",StyleOne);
			GUI.Label (new Rect(38,10,100,60), CurrentHP +"/"+ HP,StyleOne);
		}
	}

	void OnMouseUp() 
	{
		Pick = false;
	}
}
