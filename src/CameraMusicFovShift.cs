using UnityEngine;

public class CameraMusicFovShift : MonoBehaviour {

    public Vector2 offsetDistance;

	// Update is called once per frame
	void Update () {
	    
	}
}
