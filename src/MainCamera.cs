/*
 * Draws the in-game HUD and its menus with Unity's immediate-mode GUI, and drives them from the
 * static Globals state. Update runs once per frame. It pulses the heart icon on a timer, swaps
 * between battle and regular music, and forces the panel open and pauses the game while
 * Globals.Buy is set. OnGUI redraws everything on each GUI event. It shows the HP/gold corner, the
 * gold pickup popup, the status or upgrade panel, the faction flag toggle, the retire screen and
 * the game-over screen. The panel pauses play with Time.timeScale = 0, and each way of closing it
 * sets the scale back to 1 and clears Globals.Buy.
 */
using UnityEngine;
using GlobalsU;

public class MainCamera : MonoBehaviour
{

	/// <summary>
	/// Drawn in the top-right HUD at the pulsing size kept in heartY and heartSize.
	/// </summary>
	public Texture2D heart;
	public Texture2D goldGUI;
	
	public Texture2D pointerNormal;
	public Texture2D pointerDntNormal;
	public Texture2D pointerGrab;
	public Texture2D pointerBuy;
	public Texture2D pointerAtack;
	
	/// <summary>
	/// Background of the upgrade panel, drawn 405x300, slightly taller than the 251-high status
	/// paper.
	/// </summary>
	public Texture2D MenuUpgrade;
	/// <summary>
	/// Segments of the stat bars: statFirst marks level 1, one statMiddle is drawn per level from 2
	/// to 19, and statEnd marks level 20.
	/// </summary>
	public Texture2D statFirst;
	public Texture2D statMiddle;
	public Texture2D statEnd;
	/// <summary>
	/// Backing panel for the HP and gold readout, one sixth of the screen wide at the top-right
	/// corner.
	/// </summary>
	public Texture2D background;
	/// <summary>
	/// Played once on each purchase that the player's gold covers.
	/// </summary>
	public AudioSource buySound;
	/// <summary>
	/// Time at which the large-heart phase ends; starts at 0, so the first Update shows the small
	/// heart.
	/// </summary>
	private float heartTimeSize;
	/// <summary>
	/// Time at which the small-heart phase ends and a new one-second large phase begins.
	/// </summary>
	private float heartTimeSizeTwo;
	
	/// <summary>
	/// StyleOne carries most labels, and OnGUI overwrites its fontSize every call (30 wide, 20
	/// narrow). StyleTwo is used for "Maximum Value!" and the port buttons. StyleThree is used for
	/// the gold popup and "Game Over!".
	/// </summary>
	public GUIStyle StyleOne;
	public GUIStyle StyleTwo;
	public GUIStyle StyleThree;
	
	/// <summary>
	/// True while the panel is open. Whether it shows the status paper or the upgrade menu depends
	/// on Globals.Buy and Globals.ClosePort.
	/// </summary>
	private bool Stats = false;
	
	public Texture2D title;

	/// <summary>
	/// Background of the status panel shown when neither Buy nor ClosePort is set.
	/// </summary>
	public Texture2D FoldedPaper;
	
	/// <summary>
	/// One of these is chosen by exact match on Globals.Faction and drawn under the Status button.
	/// </summary>
	public Texture EnglishFlag;
	public Texture SpanishFlag;
	public Texture DuchFlag;
	public Texture FrenchFlag;
	public Texture PirateFlag;
	
	
	/// <summary>
	/// Vertical position of the "+gold" popup. It drops by one per OnGUI call and resets at 50, so
	/// the popup lasts 175 calls. OnGUI can run more than once per frame, so this count is not a
	/// frame count.
	/// </summary>
	int goldPopupY = 225;
	/// <summary>
	/// Each Power purchase costs 2000 gold and adds 5 AtkPow and 20 HPTotal.
	/// </summary>
	int PowerPrice = 2000;
	int AtkSpeedPrice = 200;
	int SpeedPrice = 200;
	
	/// <summary>
	/// Exactly one of these two objects is active at a time, chosen each frame from
	/// Globals.AtackOn.
	/// </summary>
	public GameObject BattleMusic;
	public GameObject RegularMusic;
	
	/// <summary>
	/// Starting heart geometry, replaced by Update on the first frame.
	/// </summary>
	float heartX = 493;
	float heartY = 13;
	float heartSize = 28;
	
	/// <summary>
	/// Caption of the flag button: "Status" while the panel is closed and "Return" while it is
	/// open.
	/// </summary>
	string StatsButton = "Status";
	
	// Use this for initialization
	void Start ()
	{
		// Ends the first small-heart phase half a second from now, which starts the pulse cycle.
		heartTimeSizeTwo = Time.time + 0.5f;
		
		// Hides the system cursor.
		Screen.showCursor = false;
		gameObject.camera.enabled = false;
		gameObject.camera.enabled = true;
		
		AdMobUnityPlugin.ShowAds();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Pulse cycle: for about 0.5 s the heart is small (24, y 12). Then heartTimeSize is pushed
		// one second ahead, and for that second the heart is large (28, y 10). The large branch
		// keeps moving heartTimeSizeTwo to now+0.5, so when it ends the small phase lasts another
		// 0.5 s.
		if (Time.time >= heartTimeSize) {
			heartX = 495;
			heartY = 12;
			heartSize = 24;
						
			if (Time.time >= heartTimeSizeTwo) {
				heartTimeSize = Time.time + 1;	
			}
			
		} else if (Time.time < heartTimeSize) {
			
			heartX = 493;
			heartY = 10;
			heartSize = 28;
			
			heartTimeSizeTwo = Time.time + 0.5f;
		}				
		
		// While Buy stays true, the panel is reopened and the game re-paused every frame. This is
		// why every close path also clears Buy.
		if (Globals.Buy == true) {
			
			Stats = true;
			Time.timeScale = 0;
			
			Globals.Pointer = 1;
			
			StatsButton = "Return";
		}
		
		if (Globals.AtackOn) {
			BattleMusic.gameObject.SetActive(true);
			RegularMusic.gameObject.SetActive(false);
		} else {
			BattleMusic.gameObject.SetActive(false);
			RegularMusic.gameObject.SetActive(true);
		}
		
	}
	
	string GetFameTitle ()
	{
		// Bands use inclusive upper bounds. Fame 1000 gives "Notable", 1001 gives "Prominent", and
		// anything above 7000 gives "Glorious".
		int fame = Globals.Fame;
		
		if (fame <= 250) {
			return "None";
		} else if (fame <= 1000) {
			return "Notable";		
		} else if (fame <= 2000) {
			return "Prominent";
		} else if (fame <= 3500) {
			return "Renowned";	
		} else if (fame <= 7000) {	
			return "Infamous";
		} else {
			return "Glorious";
		}		
	}
	
	string GetStatusMessage ()
	{
		// Uses the same fame bands as GetFameTitle. The "Pirate" faction gets text without a
		// Crown, and the top band reads the same for every faction.
		int fame = Globals.Fame;
		
		if (fame <= 250) {			
			if (Globals.Faction != "Pirate") {
				return "You are poor and unknown.\n Attack enemy towns and ships\n for the glory of the " + Globals.Faction + " Crown.";
			} else {
				return "You are poor and unknown Pirate.\n Attack enemy towns and ships\n";
			}
			
		} else if (fame <= 1000) {			
			if (Globals.Faction != "Pirate") {
				return "You earned some fame and gold\n The " + Globals.Faction + " Crown thinks of \n You as Notable but unimportant.";
			} else {
				return "You earned some fame and gold\n The local colonists think of \n You as Notable but unimportant.";
			}
		} else if (fame <= 2000) {
			if (Globals.Faction != "Pirate") {
				return "You earned some fame and gold\n The " + Globals.Faction + " Crown has taken \n some notice of your minor accomplishments";
			} else {
				return "You earned some fame and gold\n The colonies have taken \n some notice of your minor accomplishments";
			}
			
		} else if (fame <= 3500) {
			if (Globals.Faction != "Pirate") {
				return "You earned moderate fame and gold\n You are well known \n to the " + Globals.Faction + " Crown and your enemies.";
			} else {
				return "You earned moderate fame and gold\n  You are well known \n in the colonies.";
			}
			
		} else if (fame <= 7000) {
			if (Globals.Faction != "Pirate") {
				return "You earned much fame and gold\n You are well known \n to the " + Globals.Faction + " Crown\n and your enemies fear you.";
			} else {
				return "You earned much fame and gold\n You are well known \n in the colonies\n and your enemies fear you.";
			}
						
		} else {
			return "You are a Legend in the West Indies\nYou think about retiring to enjoy\n your earned Fortune and Fame";
		}	
	}
	
	string GetRetireTitle ()
	{
		// Uses the same fame bands again, choosing the ending shown on the retire screen.
		int fame = Globals.Fame;
		
			if (fame <= 250) {
				return "You retired with no fame and little gold,\n you retire in a small village\n as the local Beggar";
			} else if (fame <= 1000) {
				return "You retired with some fame and some gold,\n you retire in a small village \n as the local Constable";
			} else if (fame <= 2000) {
				return "You retired with some fame and some gold,\n you retire in a small village\n as the local Innkeeper";
			} else if (fame <= 3500) {
				return "You retired with moderate fame and gold,\n you retire in a small village\n as the local Fencing Master";
			} else if (fame <= 7000) {
				return "You retired with much fame and gold,\n you became a Mayor of a small village\n";
			} else {
				return "You retired with very much fame and gold,\n you became a Governor of the colonies\n";
			}
		
	}
	
	void OnGUI ()
	{
		
		
		// Draw your GUI controls here
		
		
		int bgWidth = Screen.width/6;
		
		// Screens wider than 600 px get the larger layout, with bigger fonts, icons and bottom-row
		// spacing.
		if (Screen.width > 600) {
			
			int bgHeight = 100;
			
			GUI.DrawTexture(new Rect(Screen.width - bgWidth, 0, bgWidth, bgHeight),background);
			
			StyleOne.fontSize = 30;
			
			// Negative or small y values place the label text inside the 100 or 80 px corner panel
			// given the style's padding; changing the rect height shifts the text.
			GUI.Label (new Rect(Screen.width - bgWidth + 20, -30, 100, 80), Globals.CurrHP + "/" + Globals.HPTotal, StyleOne);
		
			GUI.Label (new Rect (Screen.width - bgWidth + 20, 10, 100, 80), "" + Globals.Gold, StyleOne);
			
			// The wide layout draws the heart 5 px larger than heartSize, so it pulses between 29
			// and 33.
			GUI.DrawTexture(new Rect(Screen.width - bgWidth + 10, heartY, heartSize + 5, heartSize + 5),heart);
			
			GUI.DrawTexture(new Rect(Screen.width - bgWidth + 10, 50, 35, 35),goldGUI);
			
			GUI.Label (new Rect(-10, Screen.height - 80, 200, 90), "Fame: " + GetFameTitle(), StyleOne);
			// The treasure total of 32 is fixed here, not read from Globals.
			GUI.Label (new Rect(200, Screen.height - 80, 200, 90), "Treasure: " + Globals.ChestsFound + "/32", StyleOne);
			GUI.Label (new Rect(400, Screen.height - 80, 200, 90), "Gold Looted: " + Globals.TotalGold, StyleOne);
			
		} else {
								
			int bgHeight = 80;
			
			GUI.DrawTexture(new Rect(Screen.width - bgWidth, 0, bgWidth, bgHeight),background);
			
			StyleOne.fontSize = 20;
			
			GUI.Label (new Rect(Screen.width - bgWidth + 10, -16, 100, 80), Globals.CurrHP + "/" + Globals.HPTotal, StyleOne);
		
			GUI.Label (new Rect (Screen.width - bgWidth, 26, 100, 80), "" + Globals.Gold, StyleOne);
			
			GUI.DrawTexture(new Rect(Screen.width - bgWidth + 10, heartY, heartSize, heartSize),heart);
			
			GUI.DrawTexture(new Rect(Screen.width - bgWidth + 10, 50, 28, 28),goldGUI);
			
			GUI.Label (new Rect(-50, Screen.height - 50, 200, 60), "Fame: " + GetFameTitle(), StyleOne);
			GUI.Label (new Rect(100, Screen.height - 50, 200, 60), "Treasure: " + Globals.ChestsFound + "/32", StyleOne);
			GUI.Label (new Rect(190, Screen.height - 50, 200, 60), "Looted: " + Globals.TotalGold, StyleOne);
			
		}
		
		// Globals.PickedObject starts the popup, and this code clears it once the popup has risen
		// to y 50.
		if (Globals.PickedObject){
			GUI.Label (new Rect(200, goldPopupY, 150, 150), "+ " + Globals.PickedGold, StyleThree);
			
			goldPopupY--;
			
			
			if (goldPopupY <= 50){
				goldPopupY = 225;
				Globals.PickedObject = false;
			}
			
		}
		

		// The status paper shows only when the panel is open outside buy mode and ClosePort is
		// false. Any other open state falls to the upgrade menu below.
		if (Stats && Globals.Buy == false && !Globals.ClosePort) {
			
			// Centres a 400x251 panel, raised 10 px. On an 800x600 screen, btPosX = 200 and btPosY
			// = 349/2 - 10 = 164 with integer division.
			int btPosX = (Screen.width - 400) / 2;			
			int btPosY = (Screen.height - 251) / 2 - 10;
			

			GUI.DrawTexture(new Rect(btPosX, btPosY, 405, 251), FoldedPaper);			
			
			if (Screen.width > 600) {
				GUI.Label (new Rect(btPosX, btPosY - 20, 405, 251), GetStatusMessage(), StyleOne);
			} else {
				GUI.Label (new Rect(btPosX, btPosY, 405, 251), GetStatusMessage(), StyleOne);
			}
						
			// Close undoes what opening did: unpauses, resets the caption and clears Buy so Update
			// does not reopen the panel.
			if (GUI.Button(new Rect(btPosX + 390 - 100, btPosY + 210, 100, 30), "Close")) {
				Stats = false;
				StatsButton = "Status";
							
				Time.timeScale = 1;
				Globals.Buy = false;
								
			}
			
			// Calls Application.Quit; no game state is written in this handler.
			if (GUI.Button(new Rect(btPosX + 10, btPosY + 210, 100, 30), "Save and Exit")) {
								
				Application.Quit();
			}			
			
		} else if (Stats) {
			
			int btPosX = (Screen.width - 400) / 2;			
			int btPosY = (Screen.height - 251) / 2 - 10;
						
			
			GUI.DrawTexture(new Rect(btPosX, btPosY, 405, 300), MenuUpgrade);
			
			// Reset every GUI call while this menu is open.
			Globals.Pointer = 1;
			
			if (GUI.Button(new Rect(btPosX + 390 - 100, btPosY + 245, 100, 40), "Sail Away")) {
				
				Stats = false;
				StatsButton = "Status";
							
				Time.timeScale = 1;
				Globals.Buy = false;
				
				
			}
			
			// Retire closes the panel and sets Finish, which makes the bottom block draw the
			// retire screen instead of the flag button.
			if (GUI.Button(new Rect(btPosX + 10, btPosY + 245, 100, 40), "Retire")) {
				
				Globals.Buy = false;
				Stats = false;
				StatsButton = "Status";
				Time.timeScale = 1;
				
				Globals.Finish = true;
				
			}
			
			// Buy may have been cleared by Sail Away or Retire earlier in this same call. In that
			// case the "Not Near Port!" branch can still be drawn once if ClosePort is false.
			if (Globals.Buy == true || Globals.ClosePort == true) {
							
				// The button label follows the current AtkPow: 0–4 Sloop, 5–9 Barque, 10–14
				// Brigantine, 15–19 War Galleon. Since each purchase adds 5, four purchases from 0
				// reach the cap of 20.
				if (Globals.AtkPow < 20) {
					string powertext = "Buy Sloop"; 
					
					if (Globals.AtkPow >= 15) {
						powertext = "Buy War Galleon";
					} else if (Globals.AtkPow >= 10) {
						powertext = "Buy Brigantine";
					} else if (Globals.AtkPow >= 5) {
						powertext = "Buy Barque";
					}
					
					if (GUI.Button(new Rect(btPosX + 200, btPosY + 93, 180, 30), powertext + " $" + PowerPrice)) {
						
						// Gold equal to the price is enough. Failing the check does nothing, with
						// no sound or message. CurrHP is not raised with HPTotal.
						if (Globals.Gold >= PowerPrice) {							
							buySound.Play();													
							Globals.AtkPow = Globals.AtkPow + 5;
									
								Globals.HPTotal = Globals.HPTotal + 20;
							
								Globals.Gold = Globals.Gold - PowerPrice;
							
							}										
						} 
				} else {
					GUI.Label (new Rect(btPosX + 200, btPosY + 65, 180, 50), "Maximum Value!", StyleTwo);
				}
				
				// AtkSpd rises by one per 200 gold, so a button click can never push it past 20.
				if (Globals.AtkSpd < 20) {
					if (GUI.Button(new Rect(btPosX + 200, btPosY + 147, 180, 30), "Train Gunnery $" + AtkSpeedPrice)) {
						
						if (Globals.Gold >= AtkSpeedPrice) {		
						
							buySound.Play();
						
							Globals.AtkSpd++;
																				
							Globals.Gold = Globals.Gold - AtkSpeedPrice;
						}
						
						
						
					} 
				} else {
					GUI.Label (new Rect(btPosX + 200, btPosY + 119, 150, 50), "Maximum Value!", StyleTwo);
				}
				
			
				// Same rules as gunnery: +1 Spd per 200 gold, capped at 20.
				if (Globals.Spd < 20) {
					if (GUI.Button(new Rect(btPosX + 200, btPosY + 199, 180, 30), "Train Sailing $" + SpeedPrice)) {
						
						if (Globals.Gold >= SpeedPrice) {
							
							buySound.Play();
						
							Globals.Spd++;
										
							Globals.Gold = Globals.Gold - SpeedPrice; 
						}
					}
				} else {
					GUI.Label (new Rect(btPosX + 200, btPosY + 171, 180, 50), "Maximum Value!", StyleTwo);
				}
		}
		
		else {
			
			// Only "Maximum Value!" or "Not Near Port!" is drawn here. The "Not Near Port!"
			// buttons ignore their click result.
			if (Globals.AtkPow >= 20) {
				GUI.Label (new Rect(btPosX + 200, btPosY + 65, 180, 50), "Maximum Value!", StyleTwo);
			}else {
				GUI.Button (new Rect(btPosX + 200, btPosY + 65, 180, 50), "Not Near Port!", StyleTwo);
			}
			
			if (Globals.AtkSpd >= 20) {
				GUI.Label (new Rect(btPosX + 200, btPosY + 119, 180, 50), "Maximum Value!", StyleTwo);
			}else {
				GUI.Button (new Rect(btPosX + 200, btPosY + 119, 180, 50), "Not Near Port!", StyleTwo);
			}
			
			if (Globals.Spd >= 20) {
				GUI.Label (new Rect(btPosX + 200, btPosY + 171, 180, 50), "Maximum Value!", StyleTwo);
			}else {
				GUI.Button (new Rect(btPosX + 200, btPosY + 171, 180, 50), "Not Near Port!", StyleTwo);
			}
			
			}
		
			// Bars for the three stats sit 4 px below their buttons (rows +97, +151, +203). Level
			// n from 2 to 19 draws a middle segment at x + 32.5 + (n-2)*8; for example, level 10
			// is at 96.5. At level 20 the first cap, 18 middles and the end cap make 20 segments
			// in all.
			if (Globals.AtkPow > 0) {
				
				GUI.DrawTexture(new Rect(btPosX + 22, btPosY + 97, 10, 19),statFirst);
				
				if (Globals.AtkPow > 1) {
					GUI.DrawTexture(new Rect(btPosX + 32.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 3) {
					GUI.DrawTexture(new Rect((btPosX + 40.5f), btPosY + 97, 7, 19),statMiddle);
				}
			
				if (Globals.AtkPow >= 4) {
					GUI.DrawTexture(new Rect(btPosX + 48.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 5) {
					GUI.DrawTexture(new Rect(btPosX + 56.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 6) {
					GUI.DrawTexture(new Rect(btPosX + 64.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 7) {
					GUI.DrawTexture(new Rect(btPosX + 72.5f, btPosY + 97, 7, 19),statMiddle);
				}
			
				if (Globals.AtkPow >= 8) {
					GUI.DrawTexture(new Rect(btPosX + 80.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 9) {
					GUI.DrawTexture(new Rect(btPosX + 88.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 10) {
					GUI.DrawTexture(new Rect(btPosX + 96.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 11) {
					GUI.DrawTexture(new Rect(btPosX + 104.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 12) {
					GUI.DrawTexture(new Rect(btPosX + 112.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 13) {
					GUI.DrawTexture(new Rect(btPosX + 120.5f, btPosY + 97, 7, 19),statMiddle);
				}
			
				if (Globals.AtkPow >= 14) {
					GUI.DrawTexture(new Rect(btPosX + 128.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 15) {
					GUI.DrawTexture(new Rect(btPosX + 136.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 16) {
					GUI.DrawTexture(new Rect(btPosX + 144.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 17) {
					GUI.DrawTexture(new Rect(btPosX + 152.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 18) {
					GUI.DrawTexture(new Rect(btPosX + 160.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 19) {
					GUI.DrawTexture(new Rect(btPosX + 168.5f, btPosY + 97, 7, 19),statMiddle);
				}
				
				if (Globals.AtkPow >= 20) {
					GUI.DrawTexture(new Rect(btPosX + 176.5f, btPosY + 97, 10, 19),statEnd);
				}
			
			}
			
			//Atack Speed
			if (Globals.AtkSpd > 0) {
				
				GUI.DrawTexture(new Rect(btPosX + 22, btPosY + 151, 10, 19),statFirst);
				
				
				if (Globals.AtkSpd > 1) {
					GUI.DrawTexture(new Rect(btPosX + 32.5f, btPosY + 151, 7, 19),statMiddle);
				}					
								
				if (Globals.AtkSpd >= 3) {
					GUI.DrawTexture(new Rect((btPosX + 40.5f), btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 4) {
					GUI.DrawTexture(new Rect(btPosX + 48.5f, btPosY + 151, 7, 19),statMiddle);
				}
								
				if (Globals.AtkSpd >= 5) {
					GUI.DrawTexture(new Rect(btPosX + 56.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 6) {
					GUI.DrawTexture(new Rect(btPosX + 64.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 7) {
					GUI.DrawTexture(new Rect(btPosX + 72.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 8) {
					GUI.DrawTexture(new Rect(btPosX + 80.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 9) {
					GUI.DrawTexture(new Rect(btPosX + 88.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 10) {
					GUI.DrawTexture(new Rect(btPosX + 96.5f, btPosY + 151, 7, 19),statMiddle);
				}
					
				if (Globals.AtkSpd >= 11) {
					GUI.DrawTexture(new Rect(btPosX + 104.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 12) {
					GUI.DrawTexture(new Rect(btPosX + 112.5f, btPosY + 151, 7, 19),statMiddle);
				}	
				
				if (Globals.AtkSpd >= 13) {
					GUI.DrawTexture(new Rect(btPosX + 120.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 14) {
					GUI.DrawTexture(new Rect(btPosX + 128.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 15) {
					GUI.DrawTexture(new Rect(btPosX + 136.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 16) {
					GUI.DrawTexture(new Rect(btPosX + 144.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 17) {
					GUI.DrawTexture(new Rect(btPosX + 152.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 18) {
					GUI.DrawTexture(new Rect(btPosX + 160.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 19) {
					GUI.DrawTexture(new Rect(btPosX + 168.5f, btPosY + 151, 7, 19),statMiddle);
				}
				
				if (Globals.AtkSpd >= 20) {
					GUI.DrawTexture(new Rect(btPosX + 176.5f, btPosY + 151, 10, 19),statEnd);
				}
				
			}
			
			// Speed
			if (Globals.Spd > 0) {
				
				GUI.DrawTexture(new Rect(btPosX + 22, btPosY + 203, 10, 19),statFirst);
				
				
				if (Globals.Spd > 1) {
					GUI.DrawTexture(new Rect(btPosX + 32.5f, btPosY + 203, 7, 19),statMiddle);
				}					
								
				if (Globals.Spd >= 3) {
					GUI.DrawTexture(new Rect((btPosX + 40.5f), btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 4) {
					GUI.DrawTexture(new Rect(btPosX + 48.5f, btPosY + 203, 7, 19),statMiddle);
				}
								
				if (Globals.Spd >= 5) {
					GUI.DrawTexture(new Rect(btPosX + 56.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 6) {
					GUI.DrawTexture(new Rect(btPosX + 64.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 7) {
					GUI.DrawTexture(new Rect(btPosX + 72.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 8) {
					GUI.DrawTexture(new Rect(btPosX + 80.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 9) {
					GUI.DrawTexture(new Rect(btPosX + 88.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 10) {
					GUI.DrawTexture(new Rect(btPosX + 96.5f, btPosY + 203, 7, 19),statMiddle);
				}
					
				if (Globals.Spd >= 11) {
					GUI.DrawTexture(new Rect(btPosX + 104.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 12) {
					GUI.DrawTexture(new Rect(btPosX + 112.5f, btPosY + 203, 7, 19),statMiddle);
				}	
				
				if (Globals.Spd >= 13) {
					GUI.DrawTexture(new Rect(btPosX + 120.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 14) {
					GUI.DrawTexture(new Rect(btPosX + 128.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 15) {
					GUI.DrawTexture(new Rect(btPosX + 136.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 16) {
					GUI.DrawTexture(new Rect(btPosX + 144.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 17) {
					GUI.DrawTexture(new Rect(btPosX + 152.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 18) {
					GUI.DrawTexture(new Rect(btPosX + 160.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 19) {
					GUI.DrawTexture(new Rect(btPosX + 168.5f, btPosY + 203, 7, 19),statMiddle);
				}
				
				if (Globals.Spd >= 20) {
					GUI.DrawTexture(new Rect(btPosX + 176.5f, btPosY + 203, 10, 19),statEnd);
				}
				
			}
			
		}
		
		// The flag button, retire screen and game-over screen are mutually exclusive, chosen by
		// gameOver first and then Finish.
		if (Globals.gameOver == false) {
			
			if (Globals.Finish == false) {
				
				// 80x40 flag and button on narrow screens, 160x80 on screens wider than 600 px,
				// anchored bottom-right.
				int bWidth = 80;
				int bHeight = 40;
				
				if (Screen.width > 600) {
					bWidth = 160;
					bHeight = 80;
				}
				
				// A Faction value matching none of these strings draws no flag, but the button
				// below is still drawn.
				if (Globals.Faction == "English") {
					GUI.DrawTexture(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), EnglishFlag);
				} else if (Globals.Faction == "Spanish") {
					GUI.DrawTexture(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), SpanishFlag);
				} else if (Globals.Faction == "French") {
					GUI.DrawTexture(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), FrenchFlag);
				} else if (Globals.Faction == "Duch") {
					GUI.DrawTexture(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), DuchFlag);
				} else if (Globals.Faction == "Pirate") {
					GUI.DrawTexture(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), PirateFlag);
				}
								
				// The button covers the flag rect exactly, so the flag is the button's backdrop.
				if (GUI.Button(new Rect(Screen.width - bWidth,Screen.height - bHeight, bWidth, bHeight), StatsButton)) {
					
					if (Stats == false) {
						Stats = true;
						Time.timeScale = 0;
						
						Globals.Pointer = 1;
						
						StatsButton = "Return";
					} else {
						// Closing here also clears Buy, for the same reason as the Close button.
						Globals.Buy = false;
						Stats = false;
						StatsButton = "Status";
				
						Time.timeScale = 1;	
					}
				}
			
			
			} else {
					
				// Retire screen. Time.timeScale was already set back to 1 by the Retire button.
				int centerX = Screen.width/2;
				int centerY = Screen.height/2;
				
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), title);	
			
			if (Screen.width > 600) {
				GUI.Label (new Rect(centerX - 250, centerY - 150, 500, 300), GetRetireTitle(), StyleOne);
			} else {
				GUI.Label (new Rect(centerX - 165, centerY - 150, 330, 300), GetRetireTitle(), StyleOne);
			}
			
			// The two buttons split the bottom row at the centre. On an 800-wide screen, Play
			// Again spans x 20–400 and Don't Retire spans x 400–780.
			if (GUI.Button(new Rect(centerX - (Screen.width/2 - 20), Screen.height - 80, Screen.width/2 - 20, 60), "Play Again!")) {
				Globals.Restart();
			}
			
			// Clears only Finish, returning to normal play with the flag button.
			if (GUI.Button(new Rect(centerX, Screen.height - 80, Screen.width/2 - 20, 60), "Don't Retire")) {
				Globals.Finish = false;
			}
					
			}
			
			
		} else {
			
			int centerX = Screen.width/2;
			int centerY = Screen.height/2;
			
			// Game-over screen: the Retry button sits inside the label's rect near its centre, and
			// both paths to Globals.Restart go through this file's two buttons.
			GUI.Label (new Rect(centerX - 150, centerY - 50, 300, 150), "Game Over!", StyleThree);
			
			if (GUI.Button(new Rect(centerX - 50, centerY - 20, 100, 40), "Retry")) {
				Globals.Restart();
			}
			
		}
		

		
	}
}
