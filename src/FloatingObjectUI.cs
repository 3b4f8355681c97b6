/*
 * Makes a UI element bob around its starting local position on sine and cosine paths. It uses
 * unscaled time, so it keeps moving while the game is paused.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FloatingObjectUI : MonoBehaviour {
    private RectTransform rectTransform;

    public Vector2 xySpeed;
    public float moveAmplitude;

    Vector2 origLocalPos;
    float rand;

    void Reset() {
        xySpeed = new Vector2(10f, 13f);
        moveAmplitude = 3f;
    }

    void Start() {
        rectTransform = GetComponent<RectTransform>();
        origLocalPos = rectTransform.localPosition;
        // Random.Range with int arguments gives a whole number from 0 to 9, which offsets the
        // phase so copies don't move in step.
        rand = UnityEngine.Random.Range(0, 10);
    }

    // Update is called once per frame
    void Update() {
        if (rectTransform == null)
            return;
        rectTransform.localPosition = new Vector3(Mathf.Sin((Time.unscaledTime + rand) * xySpeed.x) * moveAmplitude + origLocalPos.x,
            Mathf.Cos((Time.unscaledTime + rand) * xySpeed.y) * moveAmplitude + origLocalPos.y);
    }
}
