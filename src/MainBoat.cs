/*
 * Drives the player ship each frame. Update runs click or tap input through controls, sinks the
 * ship on game over, shows smoke from a global damage flag, shows one hull model by attack power
 * and saves the transform through Globals.SaveGame. controls sets the target point mousePos and
 * moves the MouseClick marker. LateUpdate then steers a CharacterController toward that marker
 * until the ship is within 0.5 units of mousePos on x and z. While Globals.AtackOn is set and
 * Globals.enemy is in range, the ship turns in and fires on a timer that lowers Globals.EnemyHP,
 * sharing state with other code only through static Globals fields.
 */
using UnityEngine;
using GlobalsU;

public class MainBoat : MonoBehaviour {
	private Vector3 directionVector;

	private int Rotation = 0;	//Rotacion de la nave
	private int RotationGameOver = 0; //Rotacion cuando es game over

	private bool Look = false;

	private Vector3 mousePos;

	private Quaternion BoatRotation;

	public Camera MainCam; //Camara a Utilizar
	public Transform MouseClick; //Animacion de Flecha que apunta al lugar clickeado
	public Transform MoveParticles; //Particulas cuando se mueve
	public Transform smoke; //Particulas de daño recibido
	public GameObject ShootParticle; //Particulas de ataque

	public GameObject Flecha1, Flecha2, Flecha3;

	public GameObject Pinnace;
	public GameObject Sloop;
	public GameObject Barque;
	public GameObject Merchant;
	public GameObject Galleon;

	public AudioSource shoot;

	private float BoatPosZ;

	private float AtkSpeedTime;

	private int attackRange = 10;
	
	void Start () {

		animation["Stand"].speed = 0.2f;
		animation["Damage"].speed = 0.3f;
		MouseClick.animation["MainAnimation"].speed = 1.5f;
	
       smoke.particleEmitter.emit = false;
		MoveParticles.gameObject.SetActive(false);

		// A null faction is replaced with a default so later reads always get a value.
		if (Globals.Faction == null)
			Globals.Faction = "English";

		float TempX;
		string posX = PlayerPrefs.GetString("playerX");
		string posY = PlayerPrefs.GetString("playerY");
		string posZ = PlayerPrefs.GetString("playerZ");

		// The saved position is restored only when the X string parses; height is fixed at the
		// water level and the saved Y string is not read.
		if (float.TryParse(posX, out TempX))
		{
			transform.position = new Vector3(TempX, -25.0715f, float.Parse(posZ));
		}

		// Starting the target at the current position keeps LateUpdate from moving the ship before
		// the first click.
		mousePos = transform.position;
	}

	void Update () {

       
        // Input is read only at normal time scale, so a paused game ignores clicks.
        if (Time.timeScale == 1 && Globals.gameOver == false)
            controls();

		if (Globals.AtackOn == false) {
			smoke.particleEmitter.emit = false;
			ShootParticle.particleEmitter.emit = false;
		} 

		if (Globals.gameOver == true) {
           
			smoke.particleEmitter.emit = false;
			ShootParticle.particleEmitter.emit = false;

			Globals.EnemiesDestroyed = 0;

			// The ship sinks 2 units per second for as long as gameOver stays set.
			transform.Translate (Vector3.down * (Time.deltaTime * 2), Space.World);

			// The tilt counts from 0 down to -71, so the ship tips 71 degrees in 71 frames and
			// then stops tilting.
			if (RotationGameOver >= -70) {
				transform.Rotate (-1,0,0, Space.Self);
				RotationGameOver--;
			}

		}

		if (Globals.DamageParticle == true) {
			smoke.particleEmitter.emit = true;
		} else {
			smoke.particleEmitter.emit = false;
		}

		// Game over resets this counter, so Finish is set only if 26 kills are reached first.
		if (Globals.EnemiesDestroyed == 26) {
			Globals.Finish = true;
		}

		UpdateShipModel ();

		// Called every frame, so the saved position tracks the ship continuously.
		Globals.SaveGame (transform);

	}

	//Actualizar barco segun poder de ataque
	void UpdateShipModel () {
		// All hulls are hidden first so exactly one stays visible; for example AtkPow 12 fails the
		// 20 and 15 checks and shows the Barque. A negative AtkPow shows none.
		Galleon.gameObject.SetActive (false);
		Merchant.gameObject.SetActive (false);
		Barque.gameObject.SetActive (false);
		Sloop.gameObject.SetActive (false);
		Pinnace.gameObject.SetActive (false);

		if (Globals.AtkPow >= 20) {
			Galleon.gameObject.SetActive (true);
		} else if (Globals.AtkPow >= 15) {
			Merchant.gameObject.SetActive (true);
		} else if (Globals.AtkPow >= 10) {
			Barque.gameObject.SetActive (true);
		} else if (Globals.AtkPow >= 5) {
			Sloop.gameObject.SetActive (true);
		} else if (Globals.AtkPow >= 0) {
			Pinnace.gameObject.SetActive (true);
		}

	}

	//Funcion de Controles
	void controls () {
		
		if (Globals.AtackOn == true) {

			// The range is a square of half-width attackRange around the ship, not a circle. It
			// starts at 10 and grows during the turn, so an engaged enemy has to move further away
			// to break off.
			if (Globals.enemy.transform.position.x <= transform.position.x + attackRange &&
			    Globals.enemy.transform.position.x >= transform.position.x - attackRange &&
			    Globals.enemy.transform.position.z <= transform.position.z + attackRange &&
			    Globals.enemy.transform.position.z >= transform.position.z - attackRange) {
				
				// Setting the target to the current position stops LateUpdate from moving the ship
				// while engaged.
				mousePos = transform.position;

				// Look makes the ship face the enemy only once per engagement; a new click clears
				// it.
				if (Look == false) {
					transform.LookAt (Globals.enemy);
					Look = true;
				}

				// Rotation steps 0, 3, ..., 45, so this runs 16 frames. The ship turns 80 degrees
				// and attackRange grows from 10 to 26. Each frame also pushes the first shot 0.6
				// seconds past the end of the turn.
				if (Rotation <= 45) {
					transform.Rotate (0, 5, 0);
					Rotation += 3;
					attackRange += 1;
					AtkSpeedTime = Time.time + 0.6f;
				}

				if (AtkSpeedTime <= Time.time) {
					shoot.Play();
                // The cooldown is 2 - AtkSpd*0.08 seconds; AtkSpd 10 gives 1.2 seconds, and from
                // AtkSpd 25 up a shot fires every frame.
                AtkSpeedTime = Time.time + (2.0f - (Globals.AtkSpd * 0.08f));
				ShootParticle.particleEmitter.emit = true;
				Globals.EnemyHP -= Globals.AtkPow;

                // The enemy's damage animation plays only when it has an animation component with
                // a Damage clip.
                if (Globals.enemy.transform.animation != null && Globals.enemy.transform.animation["Damage"] != null)
                {
                    Globals.enemy.transform.animation.Play("Damage");
                }
				} else {
					ShootParticle.particleEmitter.emit = false;
				}

			} else {
		
				if (Globals.ActControls == true && Globals.Pointer != 2) {
					if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height) {
						if (Input.GetMouseButtonDown(0)) {
							// Dragging or multi-finger touches are ignored, so only a clean tap or
							// click sets a target.
							if (Input.touchCount > 0) {
								Touch touch = Input.GetTouch(0);
								if (touch.phase == TouchPhase.Moved) {
									return;
								}
							}
							if (Input.touchCount > 1) {
								return;
							}

							Ray ray = MainCam.ScreenPointToRay(Input.mousePosition);
							RaycastHit hit = new RaycastHit();
							
							// On a miss within 100 units mousePos keeps its old value, yet the
							// marker animation and turn below still run.
							if (Physics.Raycast (ray, out hit, 100)) {
								mousePos = hit.point;
								BoatPosZ = mousePos.z;
								MouseClick.transform.position = hit.point;
							}

							if (MouseClick.animation.isPlaying == false) {
								Flecha1.gameObject.SetActive(true);
								Flecha2.gameObject.SetActive(true);
								Flecha3.gameObject.SetActive(true);
								MouseClick.animation.Play ("MainAnimation");
							}

							transform.LookAt (MouseClick);
							// Keeping only the y and w parts keeps the boat level, dropping pitch
							// from looking at a point at another height.
							BoatRotation = new Quaternion (0, transform.rotation.y, 0, transform.rotation.w);
							transform.rotation = BoatRotation;

							// These resets make the next engagement run the full turn-in again.
							Rotation = 0;
							Look = false;
							attackRange = 10;
						}
					}
				}
			}

		} else {

			//Movemente with mouse
			if (Globals.ActControls == true && Globals.Pointer != 2) {
				if (Input.mousePosition.x >= 0 && Input.mousePosition.x <= Screen.width && Input.mousePosition.y >= 0 && Input.mousePosition.y <= Screen.height) {
					if (Input.GetMouseButtonDown(0)) {
						if (Input.touchCount > 0) {
							Touch touch = Input.GetTouch(0);
							if (touch.phase == TouchPhase.Moved) {
								return;
							}
						}
						if (Input.touchCount > 1) {
							return;
						}

						Ray ray = MainCam.ScreenPointToRay(Input.mousePosition);
						RaycastHit hit = new RaycastHit();
						
						if (Physics.Raycast (ray, out hit, 100)) {
							mousePos = hit.point;
							BoatPosZ = mousePos.z;
							// Outside combat the marker sits at a fixed water height rather than
							// at the hit point's height.
							MouseClick.transform.position = new Vector3 (hit.point.x, -25.19041f, hit.point.z);
						}

						attackRange = 10;

						if (MouseClick.animation.isPlaying == false) {
							Flecha1.gameObject.SetActive(true);
							Flecha2.gameObject.SetActive(true);
							Flecha3.gameObject.SetActive(true);
							MouseClick.animation.Play ("MainAnimation");
						}

						transform.LookAt (MouseClick);
						BoatRotation = new Quaternion (0, transform.rotation.y, 0, transform.rotation.w);
						transform.rotation = BoatRotation;
						
						Rotation = 0;
						Look = false;
					}
				}
			}
		}

		// The arrows stay visible only while the marker animation plays.
		if (MouseClick.animation.isPlaying == false) {
			Flecha1.gameObject.SetActive(false);
			Flecha2.gameObject.SetActive(false);
			Flecha3.gameObject.SetActive(false);
		}

	}

	//Movement control
	void LateUpdate () {
		CharacterController controller = GetComponent<CharacterController>();
		// The ship moves only while outside a 0.5-unit square around mousePos.
		if (transform.position.x >= mousePos.x + 0.5f || transform.position.x <= mousePos.x -0.5f || transform.position.z >= mousePos.z + 0.5f || transform.position.z <= mousePos.z -0.5f) {
			transform.LookAt(MouseClick.transform.position);

			BoatRotation = new Quaternion (0, transform.rotation.y, 0, transform.rotation.w);
			transform.rotation = BoatRotation;

			directionVector = MouseClick.transform.position - transform.position;
			// Vectors longer than 1 are normalized, so the ship slows within the last unit before
			// the marker.
			if (directionVector.magnitude > 1) {
				directionVector = directionVector.normalized;
			}
			// Speed is Spd*0.1 + 2 units per second; Spd 10 gives 3.
			controller.Move(directionVector * Time.deltaTime * ((Globals.Spd * 0.1f) + 2));
			MoveParticles.gameObject.SetActive(true);
		} else {
			MoveParticles.gameObject.SetActive(false);
		}
	}

    void OnGUI() 
    {
    }
}
