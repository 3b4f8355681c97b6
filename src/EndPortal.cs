using UnityEngine;

/// <summary>
/// Reaching the end portal does nothing here, and it plays no pick sound.
/// </summary>
public class EndPortal : Pickable
{
	public Animator animator;

	bool activated;

	public override void PickedUp()
	{
	}
}
