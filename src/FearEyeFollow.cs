/*
 * Each frame turns the object about z toward target, blending from its starting rotation by
 * followPower.
 */
using UnityEngine;

public class FearEyeFollow : MonoBehaviour {
    public Transform target;
    public float followPower;

    Vector3 diff;
    float ang;
    Quaternion startRotation;

    void Start()
    {
        startRotation = transform.rotation;
    }

    void Update()
    {
        diff = target.position - transform.position;
        ang = Mathf.Atan2(diff.y, diff.x);

        // The -180 offset points the object's local -x axis at the target; Quaternion.Lerp clamps
        // followPower to 0..1, so 0 keeps the start rotation and 1 faces fully.
        transform.rotation = Quaternion.Lerp(startRotation, Quaternion.Euler(0,0,ang * Mathf.Rad2Deg - 180), followPower);
    }
}
