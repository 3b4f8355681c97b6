/*
 * A trap whose trigger coroutine waits for the next physics step, then moves the player to
 * endPortal, clears its trail, unpauses control, spawns the end effect there, sets the control
 * time to endTime when positive and starts a smooth portal exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortalTrap : Trap
{
	[Header("End portal transform")]
	public Transform endPortal;

	public GameObject endEffectPrefab;

	public float endTime;

	public override IEnumerator TriggerCo()
	{
		yield return new WaitForFixedUpdate();

		// Clearing the trail first keeps it from drawing a streak across the jump.
		OdiumBase.Instance.GetComponentInChildren<TrailRenderer>().Clear();

		OdiumBase.Instance.transform.position = endPortal.position;
		OdiumBase.Instance.control.SetPause(false);

		GameObject endEffect = Instantiate(endEffectPrefab);
		endEffect.transform.position = OdiumBase.Instance.transform.position;

		if (endTime > 0f)
			OdiumBase.Instance.control.SetTime(endTime);

		OdiumBase.Instance.control.SmoothPortalExit(false);
	}
}
