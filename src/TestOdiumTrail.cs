/*
 * Follows the scene's OdiumBase in FixedUpdate, copying its position and rotation, and at Start
 * disables its own TrailRenderer unless leaveTrail is set.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class TestOdiumTrail : MonoBehaviour {

    public float interval;
    public bool instantiateCopy;
    public bool leaveTrail;

    private bool _interval;

    private TrailRenderer trail;

    private GameObject obj;

    private OdiumBase odium;

	// Use this for initialization
	void Start () {
        odium = FindObjectOfType<OdiumBase>();
        if (!leaveTrail)
        {
            trail = GetComponent<TrailRenderer>();
            trail.enabled = false;
        }
    }

    void FixedUpdate()
    {
        // If no OdiumBase was found at Start, nothing moves; the lookup is never repeated.
        if (odium != null)
        {
            transform.position = odium.transform.position;
            transform.rotation = odium.transform.rotation;
        }
    }
}
