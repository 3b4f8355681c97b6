using UnityEngine;

/// <summary>
/// Reaching the end portal plays its pick sound and animation, and LevelEnd ends the level.
/// </summary>
public class EndPortal : Pickable
{
	public Animator animator;

	bool activated;

	public override void PickedUp()
	{
		base.PickedUp();
		animator.Play("Trigger");
		FindObjectOfType<LevelEnd>().TumorHit();
	}
}
