/*
 * Spawns copies of spawnObj at this object's position on a repeating timer that speeds up. Awake
 * runs SpawnRater at once and every 15 seconds. Each run cancels pending spawns, shortens
 * spawnInterval by changeRate with a floor of 0.2, reschedules spawning and spawns one object
 * immediately.
 */
using UnityEngine;
using System;

[Serializable]
public class SpawnPoint_beh : MonoBehaviour
{
	public float spawnInterval;
	public GameObject spawnObj;
	public float changeRate = 0.05f;
	private int spawnIntervalInterval = 15;
	private bool spawning;

	public virtual void Awake()
	{
		InvokeRepeating("SpawnRater", 0, spawnIntervalInterval);
	}

	public virtual void SpawnObject()
	{
		Instantiate(spawnObj, transform.position, Quaternion.identity);
	}

	public virtual void SpawnRater()
	{
		StopSpawner();
		// With spawnInterval 1 and changeRate 0.05, the first run at time 0 already gives 0.95, so
		// no spawn ever uses the Inspector value.
		spawnInterval -= changeRate;
		if (!(spawnInterval >= 0.2f))
			spawnInterval = 0.2f;
		StartSpawner();
	}

	public virtual void StartSpawner()
	{
		InvokeRepeating("SpawnObject", 0, spawnInterval);
		spawning = true;
	}

	public virtual void StopSpawner()
	{
		CancelInvoke("SpawnObject");
		spawning = false;
	}

	public virtual void SetSpawnObj(GameObject obj)
	{
		StopSpawner();
		spawnObj = obj;
		StartSpawner();
	}

	public virtual void StartRandomizePositionOnX(float interval)
	{
		InvokeRepeating("RandomizePositionOnX", 0, interval);
	}

	public virtual void StopRandomizePositionOnX(int interval)
	{
		CancelInvoke("RandomizePositionOnX");
	}

	public virtual void RandomizePositionOnX()
	{
		// With integer arguments the maximum is exclusive, so the new x is a whole number from -18
		// to 17.
		transform.position = new Vector3(UnityEngine.Random.Range(-18, 18), transform.position.y, transform.position.z);
	}

	public virtual void StartRandomizePositionOnY(float interval)
	{
		InvokeRepeating("RandomizePositionOnY", 0, interval);
	}

	public virtual void StopRandomizePositionOnY(int interval)
	{
		CancelInvoke("RandomizePositionOnY");
	}

	public virtual void RandomizePositionOnY()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, UnityEngine.Random.Range(-18, 18));
	}

	public virtual void Main()
	{
	}
}
