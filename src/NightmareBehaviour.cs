/*
 * Once at start, keeps the object active only when the persistent nightmare flag equals
 * nightmareOnly.
 */
using UnityEngine;

public class NightmareBehaviour : MonoBehaviour {

    public bool nightmareOnly = true;

	// Use this for initialization
	void Start () {
        gameObject.SetActive(DataProvider.Instance.persistentData.nightmare ^ !nightmareOnly);
	}
}
