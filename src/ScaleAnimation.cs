/*
 * Snaps the scale to start and tweens it to end over time seconds with LeanTween, optionally on
 * every enable.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour
{

    public Vector3 start;
    public Vector3 end;
    public float time;
    public bool runOnEnable;

    void OnEnable()
    {
        if (runOnEnable)
        {
            Animate();
        }
    }

    public void Animate()
    {
        transform.localScale = start;
        LeanTween.scale(gameObject, end, time);
    }

}
