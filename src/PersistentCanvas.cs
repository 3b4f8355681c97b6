/*
 * Keeps the first instance to reach Start across scene loads and destroys the whole GameObject of
 * any later copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersistentCanvas : MonoBehaviour {

    static PersistentCanvas _instance;
    public PersistentCanvas Instance
    {
        get
        {
            return _instance;
        }
    }
	// Use this for initialization
	void Start () {

        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }
	
}
