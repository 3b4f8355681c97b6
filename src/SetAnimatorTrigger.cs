/*
 * Fires the named trigger on the assigned Animator whenever SetTrigger is called.
 */
using UnityEngine;

public class SetAnimatorTrigger : MonoBehaviour {
	public Animator targetAnimator;
	public string triggerName;

	public void SetTrigger()
	{
		targetAnimator.SetTrigger(triggerName);
	}
}
