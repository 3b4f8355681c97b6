/*
 * Minimap markers share scene references through static fields that every marker's Awake
 * reassigns, so all instances read the same objects. WarningMinimap pulses a marker's size while
 * the OdiumBase object is within closeRange units before the marker's world x, and otherwise eases
 * it back to the original size.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinimapItem : MonoBehaviour {
    protected static AudioSource source;
    protected static OdiumBase odiumBase;
    protected static Transform odiumTransform;
    protected RectTransform rectT;

    public Vector2 worldPosition;
    public Vector2 minimapPosition;
    public float time;

    void Awake() {
        source = FindObjectOfType<MusicSource>().audioSource;
        odiumBase = FindObjectOfType<OdiumBase>();
        odiumTransform = odiumBase.transform;
        rectT = GetComponent<RectTransform>();
    }

}

public class WarningMinimap : MinimapItem {
    Vector2 originalSize;

    public float closeRange = 50f;
    // Use this for initialization
    void Start() {
        originalSize = rectT.sizeDelta;
    }

    // Update is called once per frame
    void Update() {
        // The pulse runs only for x from worldPosition.x - closeRange up to worldPosition.x, with
        // the size swinging between one and two times the original. Once past that position, the
        // size eases back.
        if (odiumTransform.position.x >= worldPosition.x - closeRange && odiumTransform.position.x <= worldPosition.x) {
            rectT.sizeDelta = originalSize + (originalSize * Mathf.Abs(Mathf.Sin(Time.time * 4f)));
        }
        else {
            rectT.sizeDelta = Vector2.Lerp(rectT.sizeDelta, originalSize, Mathf.Abs(Mathf.Sin(Time.time)));
        }
    }
}
