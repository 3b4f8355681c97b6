/*
 * Destroys its GameObject delay seconds after Start, or at once when reset.
 */
using UnityEngine;

public class TemporaryObject : Resettable {
	public float delay;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, delay);
	}

	public override void OnReset()
	{
		Destroy(gameObject);
	}
}
