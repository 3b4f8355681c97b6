/*
 * Fires traps marked directActivation by time: Start collects them sorted by timeActivated, and
 * FixedUpdate advances a cursor past every trap whose time the control's LastFixedTime has passed,
 * triggering each.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TrapActivator : Resettable
{
	List<Trap> orderedTraps;
	int currentTrapIdx = 0;

	void Start()
	{
		orderedTraps = new List<Trap>(FindObjectsOfType<Trap>());

		orderedTraps.RemoveAll(x => !x.directActivation);
		orderedTraps = orderedTraps.OrderBy(x => x.timeActivated).ToList();
	}

	void FixedUpdate()
	{
		while (currentTrapIdx < orderedTraps.Count && orderedTraps[currentTrapIdx].timeActivated < OdiumBase.Instance.control.LastFixedTime)
		{
			// Traps passed by 0.1 s or more, e.g. after a jump ahead in time, are skipped rather
			// than fired.
			if (OdiumBase.Instance.control.LastFixedTime - orderedTraps[currentTrapIdx].timeActivated < 0.1f)
				orderedTraps[currentTrapIdx].Trigger();

			currentTrapIdx++;
		}
	}

	public override void OnReset()
	{
		currentTrapIdx = 0;
	}
}
