using UnityEngine;
using System.Collections;

[System.Serializable]
public class PowerUp_beh : MonoBehaviour {


	
	public float powerSpInt;  //Spawn Interval for powerups nearly
	public GameObject spawnPU1;  //Invincible
	public GameObject spawnPU2;  //Gun Speed
	public GameObject spawnPU3;  //Slow-mo
	public GameObject spawnPU4;  //Multibullets
	private GameObject[] puList;  //Stores the above in an array for spawning
	
	public virtual void Awake(  )  //Initialize powerup actions/types
	{
		// The coroutine reads puList only after its first wait, so filling the array after the
		// start is in time.
		StartCoroutine_Auto(SpawnPower());
		puList = new GameObject[]{spawnPU1, spawnPU2, spawnPU3, spawnPU4};
	}

	public virtual IEnumerator SpawnPower()
	{
		if (Player_beh.multib)
		{  //If you already have multibullets (can't get same powerup during active powerup) change time delay and hold it out till powerup finishes
			// While multib is set, only the first three entries can spawn, keeping the triple shot
			// pickup out.
			yield return new WaitForSeconds(Random.Range(15f, 30f));
      //Pick a random spot to spawn a random powerup
			Vector3 powerSpawn = new Vector3(Random.Range(-19, 19), 0, Random.Range(-19, 19));
			print("multib");
			Instantiate(puList[Random.Range(0, 3)], powerSpawn, Quaternion.identity);
			// Awake starts the next SpawnPower and rebuilds puList, making this an endless chain
			// of one-shot timers.
			Awake();
		}
		else
		{
        //Replace delays and retry
				yield return new WaitForSeconds(Random.Range(15f, 30f));
				Vector3 powerSpawn = new Vector3(Random.Range(-19, 19), 0, Random.Range(-19, 19));
				// Multibullets picked up during the wait still keep their pickup out.
				Instantiate(puList[Random.Range(0, Player_beh.multib ? 3 : puList.Length)], powerSpawn, Quaternion.identity);
				Awake();
		}
	}

	public virtual void Main() {}
}
