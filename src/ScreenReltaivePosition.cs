/*
 * Places the object once at start, treating the offsets as main-camera viewport coordinates (0 to
 * 1 across the screen) and its local z as depth.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenReltaivePosition : MonoBehaviour {
    public float yOffset;
    public float xOffset;

    void Start() {
        Camera cam = Camera.main;
        Vector3 position = new Vector3(xOffset, yOffset, transform.localPosition.z);
        transform.position = cam.ViewportToWorldPoint(position);
    }
    // Update is called once per frame
    void Update() {

    }
}
