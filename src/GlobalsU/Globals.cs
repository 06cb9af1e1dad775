/*
 * Holds game-wide player and combat state in static fields that other scripts read and write
 * directly, and saves part of it through PlayerPrefs. Start loads the saved values when the object
 * starts. SaveGame writes the stats and player position as strings, and LoadGame parses only the
 * stats back. Restart resets defaults, wipes all saved keys and reloads the first scene.
 */
using UnityEngine;
namespace GlobalsU{
	public class Globals : MonoBehaviour {
		public static int ChestsFound = 0;
		public static int Fame = 0;
		public static int AtkPow = 1;
		public static int AtkSpd = 1;
		public static int Spd = 1;
		public static int HPTotal = 30;
		/// <summary>
		/// Set from HPTotal at static initialization, so it starts at 30 before any load.
		/// </summary>
		public static int CurrHP = HPTotal;
		public static int TotalGold = 0;
		public static int Gold = 100;
		public static int Pointer = 1;
		public static int EnemyHP = 0;
		public static int EnemiesDestroyed = 0;
		public static int PickedGold;
		public static bool Restarted = false;
		public static bool ActControls = true;
		public static bool PickedObject = false;
		public static bool Buy = false;
		public static bool ClosePort = false;
		public static bool AtackOn = false;
		public static bool gameOver = false;
		public static bool DamageParticle = false;
		public static bool Finish = false;
		public static bool pick = false;
		public static bool port = false;
		public static Transform enemy;
		public static Transform player;
		public static string enemyName;
		public static string Faction;

		private void Start () {
			LoadGame();
		}
		
		private void Update () {
		}
		/// <summary>
		/// Every value is stored as a string; LoadGame reads them back with int.Parse, while the
		/// three position keys are written here but not read in LoadGame.
		/// </summary>
		public static void SaveGame(Transform PlayerLocation){
			PlayerPrefs.SetString("HPTotal", HPTotal.ToString()); //Life
			PlayerPrefs.SetString("AtkPow", AtkPow.ToString()); //Attack Power
			PlayerPrefs.SetString("AtkSpd", AtkSpd.ToString()); //Attack Speed
			PlayerPrefs.SetString("Spd", Spd.ToString()); //Speed
			PlayerPrefs.SetString("Gold", Gold.ToString()); //Gold
			PlayerPrefs.SetString("CurrHP", CurrHP.ToString()); //Current Life
			PlayerPrefs.SetString("EnemiesDestroyed", EnemiesDestroyed.ToString()); //Enemies destroyed
			PlayerPrefs.SetString("ChestsFound", ChestsFound.ToString()); //Chests found
			PlayerPrefs.SetString("Fame", Fame.ToString()); //Fame
			PlayerPrefs.SetString("TotalGold", TotalGold.ToString()); //Total gold
			PlayerPrefs.SetString("playerX", PlayerLocation.position.x.ToString()); //X axis position
			PlayerPrefs.SetString("playerY", PlayerLocation.position.y.ToString()); //Y axis position
			PlayerPrefs.SetString("playerZ", PlayerLocation.position.z.ToString()); //Z axis position
		}
		public static void LoadGame(){
			// A missing key leaves the field at its current value, so a first run keeps the
			// defaults above.
			if(PlayerPrefs.HasKey("HPTotal")){
				HPTotal = int.Parse(PlayerPrefs.GetString("HPTotal"));
			}
			if(PlayerPrefs.HasKey("AtkPow")){
				AtkPow = int.Parse(PlayerPrefs.GetString("AtkPow"));
			}
			if(PlayerPrefs.HasKey("AtkSpd")){
				AtkSpd = int.Parse(PlayerPrefs.GetString("AtkSpd"));
			}
			if(PlayerPrefs.HasKey("Spd")){
				Spd = int.Parse(PlayerPrefs.GetString("Spd"));
			}
			if(PlayerPrefs.HasKey("Gold")){
				Gold = int.Parse(PlayerPrefs.GetString("Gold"));
			}
			if(PlayerPrefs.HasKey("CurrHP")){
				CurrHP = int.Parse(PlayerPrefs.GetString("CurrHP"));
			}
			if(PlayerPrefs.HasKey("EnemiesDestroyed")){
				EnemiesDestroyed = int.Parse(PlayerPrefs.GetString("EnemiesDestroyed"));
			}
			if(PlayerPrefs.HasKey("ChestsFound")){
				ChestsFound = int.Parse(PlayerPrefs.GetString("ChestsFound"));
			}
			if(PlayerPrefs.HasKey("Fame")){
				Fame = int.Parse(PlayerPrefs.GetString("Fame"));
			}
			if(PlayerPrefs.HasKey("TotalGold")){
				TotalGold = int.Parse(PlayerPrefs.GetString("TotalGold"));
			}
		}
		/// <summary>
		/// Leaves Faction, enemy, player, enemyName, EnemyHP, pick and port as they were.
		/// </summary>
		public static void Restart(){
			HPTotal = 30;
			AtkPow = 1;
			AtkSpd = 1;
			Spd = 1;
			Gold = 100;
			ActControls = true;
			PickedObject = false;
			Buy = false;
			ClosePort = false;
			AtackOn = false;
			gameOver = false;
			Finish = false;
			// Set after HPTotal is reset, so the player starts at the full 30.
			CurrHP = HPTotal;
			EnemiesDestroyed = 0;
			DamageParticle = false;
			ChestsFound = 0;
			Fame = 0;
			TotalGold = 0;
			Pointer = 1;
			PickedGold = 0;
			Restarted = true;
			// Deleting all keys before loading scene 0 means a later LoadGame finds none and keeps
			// these values.
			PlayerPrefs.DeleteAll();
			Application.LoadLevel(0);
		}

	}
}
