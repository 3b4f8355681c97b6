/*
 * A trigger box that fires every Trap on its own object or parents when the player enters, and in
 * play mode moves itself under Traps/Triggers.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider2D))]
public class TrapTrigger : Resettable
{
	Trap[] traps;
	bool wasTriggered;

	public bool multipleTriggers = false;
	public bool triggersMultipleTimes;
	public bool debug;

	void Start()
	{
		traps = GetComponentsInParent<Trap>();

		if (traps == null)
			Destroy(gameObject);

		GetComponent<BoxCollider2D>().isTrigger = true;

		if (Application.isPlaying)
		{
			// Reparenting happens after the traps are cached, so they stay linked after the move.
			transform.parent = GameObject.Find("Traps/Triggers").transform;
		}
	}

	public override void OnReset()
	{
		wasTriggered = false;
		base.OnReset();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (debug)
			Debug.Log("triger");

		// Once wasTriggered is set, entries are ignored unless triggersMultipleTimes;
		// multipleTriggers keeps it from ever being set.
		if (wasTriggered && !triggersMultipleTimes)
			return;

		if (other.tag == "Player")
		{
			if (!multipleTriggers)
				wasTriggered = true;

			for (int i = 0; i < traps.Length; i++)
			{
				traps[i].Trigger();
			}
		}
	}
}
