/*
 * Deactivates its GameObject delay seconds after each enable, so reactivating the object starts a
 * fresh timer.
 */
using UnityEngine;
using System.Collections;

public class TemporaryEnabledObject : Resettable {
	public float delay;
	// Use this for initialization
	void OnEnable () {
		DelayedDisable();
	}
	
	void DelayedDisable()
	{
		StartCoroutine(DelayedDisableCo());
	}

	IEnumerator DelayedDisableCo()
	{
		// Deactivating the object stops this coroutine, so an early disable cancels the pending
		// deactivation.
		yield return new WaitForSeconds(delay);
		gameObject.SetActive(false);
	}

}
