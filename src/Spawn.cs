/*
 * Spawns one enemy ship at a time from this point, scaled from the player's current stats in
 * GlobalsU.Globals. DoSpawn runs at Start and again from Update whenever spawn is set and
 * EnemySpawned is below 1. The SetSpawn coroutine sets spawn after waitTime seconds if that count
 * allows, otherwise it waits again.
 */
using UnityEngine;
using System.Collections;

public class Spawn : MonoBehaviour {

	public GameObject EnemyPrefab;
	public int EnemySpawned;

	public GameObject player;
	public bool spawn;
	public int minWait;
	public int maxWait;
	public int waitTime;
	public int SpawnCounter;
	public int SpawnerID;

	public AudioSource Shoot;
	public AudioSource Coin;

	// Use this for initialization
	void Start () {

		minWait = 120;
		maxWait = 180;
		// Random.Range with ints excludes the maximum, so waits run from 120 to 179 seconds.
		waitTime = UnityEngine.Random.Range(minWait,maxWait);
		DoSpawn();
	}
	
	// Update is called once per frame
	void Update () {
		// Check to see if the boolean is true, and if so, spawn the enemy.
		if(spawn && EnemySpawned < 1){ 
			DoSpawn(); 
		}
	}
	
	void DoSpawn(){
		float distance = Vector3.Distance(player.transform.position, transform.position); 

		// With the player beyond 300 units nothing spawns, and the check is retried after the
		// current wait.
		if(distance > 300) {
			StartCoroutine(SetSpawn());
			return;
		}

		
		GameObject instanceEnemy = (GameObject) Instantiate(EnemyPrefab, transform.position, transform.rotation); 

		instanceEnemy.GetComponent<EnemyIA>().Player = player.transform;
		instanceEnemy.GetComponent<EnemyIA>().shoot = Shoot;
		instanceEnemy.GetComponent<EnemyIA>().sound = Coin;
		// Names run Enemy_<SpawnerID>_<counter>, for example Enemy_2_0 then Enemy_2_1.
		instanceEnemy.name = "Enemy_"+SpawnerID+"_"+SpawnCounter;
		instanceEnemy.GetComponent<EnemyIA>().AtkSpeed = GlobalsU.Globals.AtkSpd;
		instanceEnemy.GetComponent<EnemyIA>().HP = UnityEngine.Random.Range(GlobalsU.Globals.HPTotal - 22,GlobalsU.Globals.HPTotal);
		instanceEnemy.GetComponent<EnemyIA>().Speed = GlobalsU.Globals.Spd;
		instanceEnemy.GetComponent<EnemyIA>().GoldValue = GlobalsU.Globals.HPTotal * 5;
		instanceEnemy.GetComponent<EnemyIA>().SpawnParent = this;

		if(GlobalsU.Globals.AtkPow < 10) {
			instanceEnemy.GetComponent<EnemyIA>().Power = GlobalsU.Globals.AtkPow;
		} else {
			// AtkPow of 10 or more is cut to two thirds, truncated: 15 gives 10.
			instanceEnemy.GetComponent<EnemyIA>().Power = (int)(GlobalsU.Globals.AtkPow / 1.5);
		}
		
		EnemySpawned ++;
		
		SpawnCounter++;

		NewWaitTime();

		spawn = false;
		StartCoroutine(SetSpawn());

	}
	
	IEnumerator SetSpawn(){

		yield return new WaitForSeconds(waitTime);

		 if(EnemySpawned < 1) {
			spawn = true;
		} else {
			StartCoroutine(SetSpawn());
		}
	}

	void NewWaitTime(){
		waitTime = UnityEngine.Random.Range(minWait,maxWait);
	}



}
