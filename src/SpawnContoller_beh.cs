using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnContoller_beh : MonoBehaviour {


	
	public GameObject[] setEnemyTypeList;  //Set type of enemies in game
	public int[] setScoreLevels;  //Set the score for the difficulty to move on
	public int[] setNumSpawnPoints;  //Set the amount of spawnpoints per difficulty
	public float[] setSpawnSpeed;  //Set the latency of the spawn point operations
	public float[] setEnemySpeed;  //Set the speed of the enemies spawned
	public float[] setSpawnPointRelocSpeed;  //Set speed of spawnpoints moving
	public GameObject spawnerPrefab;  //Set actual type of spawnpoint in game
	private GameObject curEnemyPrefab;  //Current enemy type in game
	private GameObject[] spawnPointInstanceList;  //Array of instance spawnpoints
	private object[] spawnPointInstanceList2;
	private bool doSpawn = false;  //Check the state of spawning
	private int thisSpawnLevel;  //Starting level (0)
	private int lastSpawnLevel = -1;  //Used for leveling up
	private bool showLevel;

	public virtual void Awake(  )
	{
	}
	
	public virtual void Update(  )  //Check state of all logic: Controls leveling/spawning outside of player update loop for optimazation
	{
ControlLogic(  );
		// A new GuiHook starts every frame; while showLevel is true many run at once, and the
		// first to finish its 2 seconds hides the wave banner.
		StartCoroutine_Auto(GuiHook());
	}
	
	public virtual void ControlLogic(  )  //Loop through all important functions for game start and restarts
	{
		ScoreCheck(  );
		if (doSpawn)
		{
			// Cleared first so one level change rebuilds spawns only once.
			doSpawn = false;
			SetSpawnOptions(  );
			RemoveSpawns(  );
			// Half a second of invincibility covers the moment new spawn points appear.
			GameObject.Find("Player").SendMessage("Invincible", 0.5f);
			// Old spawns are removed before new ones are made; Destroy takes effect at frame end,
			// so RemoveSpawns untags them to keep this frame's tag searches to the new ones.
			CreateSpawns(  );
			ApplyEnemySpawnLocations(  );
		}
	}
	
	public virtual void ScoreCheck(  )  //Checks for score before performing level up - see setScoreLevels for help
	{
		// A level rise is acted on one frame after the score crosses the threshold.
		if (thisSpawnLevel > lastSpawnLevel)
		{
			doSpawn = true;
			lastSpawnLevel = thisSpawnLevel;
			ScoresLives_beh.showLevel = true;
		}
		else
		{
			// Searches from the highest level down, taking the first threshold the score strictly
			// exceeds; a score equal to a threshold stays below it, and if no threshold is
			// exceeded the level keeps its value.
			for(int i = setScoreLevels.Length - 1; i >= 0; --i) {
				if(Lazer_beh.score > setScoreLevels[i]) {  //Else keep checking for spawns the score demands
					thisSpawnLevel = i;
					break;
				}
			}
		}
	}
	
	public virtual IEnumerator GuiHook(  )  //Show level number
	{
		if (ScoresLives_beh.showLevel)
		{
			// The wave shown is one-based, while the level index starts at 0.
			ScoresLives_beh.level = thisSpawnLevel + 1;
			ScoresLives_beh.showLevel = true;
			yield return new WaitForSeconds(2);
			ScoresLives_beh.showLevel = false;
		}
	}
	
	public virtual void SetSpawnOptions(  )  //Set enemy prefab style for future spawnings - Checks spawnlogic effects
	{
		// Every per-level array must have at least as many entries as setScoreLevels, or this and
		// the other level lookups go out of range.
		curEnemyPrefab = setEnemyTypeList[thisSpawnLevel];
	}
	
	public virtual void CreateSpawns(  )  //Creates spawn points
	{
		for(int i = 0; i < setNumSpawnPoints[thisSpawnLevel]; ++i) {
			Instantiate(spawnerPrefab, new Vector3(Random.Range(-18, +18), -10, Random.Range(-18, +18)), Quaternion.identity);
		}//for int i ...
		ApplyEnemySpawnType();
	}
	
	public virtual void ApplyEnemySpawnLocations(  )  //Applies function from spawn logic (Done to use thisSpawnLevel)
	{
		spawnPointInstanceList = GameObject.FindGameObjectsWithTag("SpawnPoint");
		Vector3 rightPos = new Vector3(18, 0, 0);
		Vector3 leftPos = new Vector3(-18, 0, 0);
		Vector3 downPos = new Vector3(0, 0, -18);
		Vector3 upPos = new Vector3(0, 0, 18);
		int i = 0;
		// Spawn points are dealt round-robin to the bottom, top, left and right edges; bottom and
		// top slide along X, left and right along the other axis.
		while (i < spawnPointInstanceList.Length) {
			spawnPointInstanceList[i].transform.position = downPos;
			spawnPointInstanceList[i].SendMessage("StartRandomizePositionOnX", setSpawnPointRelocSpeed[thisSpawnLevel]);
			i++;
			if (i == spawnPointInstanceList.Length)
			{
				return ;
			}
			spawnPointInstanceList[i].transform.position = upPos;
			spawnPointInstanceList[i].SendMessage("StartRandomizePositionOnX", setSpawnPointRelocSpeed[thisSpawnLevel]);
			i++;
			if (i == spawnPointInstanceList.Length)
			{
				return ;  //Return if all spawn point instants are moved
			}
			spawnPointInstanceList[i].transform.position = leftPos;
			spawnPointInstanceList[i].SendMessage("StartRandomizePositionOnY", setSpawnPointRelocSpeed[thisSpawnLevel]);
			i++;
			if (i == spawnPointInstanceList.Length)
			{
				return ;
			}
			spawnPointInstanceList[i].transform.position = rightPos;
			spawnPointInstanceList[i].SendMessage("StartRandomizePositionOnY", setSpawnPointRelocSpeed[thisSpawnLevel]);
			i++;
			if (i == spawnPointInstanceList.Length)
			{
				return ;
			}
		}//While i...
	}
	
	public virtual void ApplyEnemySpawnType(  )  //Sets spawn point prefabs in all overall spawnpoints (Instantiated in play area)
	{
		spawnPointInstanceList = GameObject.FindGameObjectsWithTag("SpawnPoint");
		for(int i = 0; i < spawnPointInstanceList.Length; ++i) {
			spawnPointInstanceList[i].SendMessage("SetSpawnObj", curEnemyPrefab);
		}//For int i ...
	}
	
	public virtual void RemoveSpawns(  ) //Removes old spawn points from the current game session
	{
		spawnPointInstanceList = GameObject.FindGameObjectsWithTag("SpawnPoint");
		if (spawnPointInstanceList.Length != 0)
		{
			for(int i = 0; i < spawnPointInstanceList.Length; ++i) {
				spawnPointInstanceList[i].tag = "Untagged";
				Destroy(spawnPointInstanceList[i]);
			}//For int i ...
		}
		print("RemovingSpawns");
	}
	
	public virtual void Main() {}
}
