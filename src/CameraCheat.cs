/*
 * Toggles two effect components in opposite directions when the top-right corner of the screen is
 * double-tapped.
 */
using UnityEngine;

public class CameraCheat : MonoBehaviour
{
    private float lastTap;

    public MonoBehaviour unityFx;
    public MonoBehaviour mobileFx;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    { 
        // The rect is in normalised screen coordinates; it starts at 0.9 and extends past 1, so it
        // covers the top-right tenth on each axis.
        var r = new Rect(0.9f, 0.9f, 0.5f, 0.5f);
        var mousePos = new Vector2(Input.mousePosition.x/Screen.width,Input.mousePosition.y/Screen.height);
        Debug.Log(mousePos.x+" "+mousePos.y);
        if(Input.GetMouseButtonDown(0))
        {
            if (r.Contains(mousePos))
            {
                // A tap in the corner within 0.3 seconds of the previous corner tap counts as a
                // double tap.
                if (Time.time-lastTap < 0.3f)
                {
                    // it's a double-tap
                    unityFx.enabled = !unityFx.enabled;
                    mobileFx.enabled = !mobileFx.enabled;
                }
                lastTap = Time.time;
            }

        }
    }
}
