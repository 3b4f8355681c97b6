/*
 * Relays this object's visibility callbacks to target by name; DontRequireReceiver avoids an error
 * when target has no matching method.
 */
using UnityEngine;

public class VisibilityEventForward : MonoBehaviour {
	public GameObject target;

	void OnBecameInvisible () {
		target.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
	}

	void OnBecameVisible () {
		target.SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver);
	}
}
