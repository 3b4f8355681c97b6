/*
 * Relays this object's 2D collision and trigger enter events to its parent by SendMessage, each
 * gated by its own flag; a parent without a matching handler is ignored.
 */
using UnityEngine;

public class Physics2DEventForward : MonoBehaviour
{
	public bool OnCollisionEnter;
	public bool OnTriggerEnter;

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (OnCollisionEnter)
			transform.parent.SendMessage("OnCollisionEnter2D", collision, SendMessageOptions.DontRequireReceiver);
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (OnTriggerEnter)
			transform.parent.SendMessage("OnTriggerEnter2D", collider, SendMessageOptions.DontRequireReceiver);
	}
}
