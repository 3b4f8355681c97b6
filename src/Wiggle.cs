/*
 * Moves the object sinusoidally around its starting position on each axis, using anchoredPosition
 * for UI and localPosition otherwise, and pauses while the object is invisible.
 */
using UnityEngine;

public class Wiggle : MonoBehaviour
{
    public Vector3 intensity;
    public Vector3 movementSpeeds;
    public bool ui;

    Vector3 startingPosition;
    Transform t;

	void Start () {
        var renderers = GetComponents<Renderer>();
        // Starts disabled when a Renderer is on the same object; after that, the visibility
        // callbacks below switch it on and off.
        if (renderers.Length > 0)
        {
            enabled = false;
        }
        t = transform;
        if (ui)
        {
            // The cast requires a RectTransform whenever ui is set.
            startingPosition = ((RectTransform)t).anchoredPosition;
        }
        else
        {
            startingPosition=t.localPosition;
        }
	}
	
	void Update () {
        // Each axis has its own speed; with intensity (0.1,0,0) and speed (2,0,0), x swings ±0.1
        // with a period of π seconds.
        Vector3 phase = movementSpeeds * Time.time;
        Vector3 offset = new Vector3(Mathf.Sin(phase.x), Mathf.Sin(phase.y), Mathf.Sin(phase.z));
        offset.Scale(intensity);
        if (ui)
        {
            ((RectTransform)t).anchoredPosition = startingPosition + offset;
        }
        else
        {
            t.localPosition = (startingPosition + offset);
        }
	}

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void OnBecameVisible()
    {
        enabled = true;
    }
}
