/*
 * Captures world position and rotation in Start and, on reset, puts them back and zeroes the
 * Rigidbody2D's linear and angular velocity before the base reset.
 */
using UnityEngine;

public class ResetPosition : Resettable
{
	private Vector3 startPosition;
	private Quaternion startRotation;

	// Use this for initialization
	void Start()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public override void OnReset()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
		Rigidbody2D rig = GetComponent<Rigidbody2D>();
		rig.velocity = Vector2.zero;
		rig.angularVelocity = 0;
		base.OnReset();
	}
}
