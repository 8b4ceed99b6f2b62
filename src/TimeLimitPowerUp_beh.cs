/*
 * Destroys its own GameObject seven seconds after waking, using a coroutine that Awake starts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class TimeLimitPowerUp_beh : MonoBehaviour
{
	public virtual void Awake()
	{
		StartCoroutine(TimeLimit());
	}

	public virtual IEnumerator TimeLimit()
	{
		yield return new WaitForSeconds(7);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
