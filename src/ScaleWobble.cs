/*
 * Pulses the scale sinusoidally around its starting scale, only for objects on the UI layer, and
 * pauses while the object is invisible.
 */
using UnityEngine;

public class ScaleWobble : MonoBehaviour
{
    public float animateSpeed;
    public float wobbleScale;

    public bool randomOffset = true;
    Vector3 startScale;
    float randomAdd = 0;

    Transform t;

    void Awake()
    {
       
    }

    void Start() {

        if (LayerMask.NameToLayer("UI") != gameObject.layer)
        {
            enabled = false;
        }
        t = transform;
        startScale = t.localScale;
        // Seeds the generator from the x position, so objects at the same x share a phase, then
        // restores the global Random state so other code's random sequence is not changed.
        Random.State state = Random.state;
        Random.InitState((int)(transform.position.x * 1000));
        randomAdd = Random.value * 1000;
        Random.state = state;

        

    }

    void Update()
    {
        // Uses the OdiumBase control's LastTime when an instance exists, so the pulse follows that
        // clock; the scale swings between startScale×(1−wobbleScale) and
        // startScale×(1+wobbleScale).
        t.localScale = startScale * (1.0f + Mathf.Sin(randomAdd + (OdiumBase.Instance!=null?OdiumBase.Instance.control.LastTime:Time.time) * animateSpeed) * wobbleScale);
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
