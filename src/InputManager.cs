/*
 * Exposes per-frame pointer movement through PointerDelta, taken from the first touch's
 * deltaPosition and set to zero when no finger is down.
 */
using UnityEngine;
public class InputManager : MonoBehaviour {

	private bool firstTouch;
    private Vector2 currentMousePosition;
    private Vector2 previousMousePosition;

    private Touch currentTouch;
    private Touch previousTouch;

    private Vector2 deltaPosition = new Vector2(0, 0);

    public Vector2 PointerDelta
    {
        get
        {
            return deltaPosition;
        }
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Without touch support the delta is never written and stays zero; the mouse branch only
        // shifts the current position into the previous one.
        if(Input.touchSupported)
        {
            if(Input.touchCount > 0)
            {
                deltaPosition = Input.GetTouch(0).deltaPosition;
            }
            else
            {
                deltaPosition = Vector2.zero;
            }
        }

        if(Input.mousePresent)
        {
            previousMousePosition = currentMousePosition;
            currentMousePosition =  Input.mousePosition;
            
        }
	
	}
}
