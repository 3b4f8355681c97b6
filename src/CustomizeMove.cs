/*
 * Each frame moves the object along local x at speed.x units per second and replaces local y with
 * a sine of time scaled by sinAmplitude, keeping z.
 */
using UnityEngine;

public class CustomizeMove : MonoBehaviour {
    public Vector2 speed;
    public float sinSpeed, sinAmplitude;

    void Start() {
    }

    void Update()
    {
        float nextX = transform.localPosition.x + speed.x * Time.deltaTime;
        transform.localPosition = new Vector3(nextX, 0, transform.localPosition.z) + Vector3.up * Mathf.Sin(sinSpeed * Time.time) * sinAmplitude;
    }
}
