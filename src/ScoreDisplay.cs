/*
 * A TextMesh shows the ScoreManager score, rounded, every frame. AnimateScoreSize pulses the scale
 * up to 1.3 times the original and back, one step per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreDisplay : MonoBehaviour
{
    TextMesh textMesh;
    Vector3 originalSize;

    private void Start()
    {
        textMesh = GetComponent<TextMesh>();
        originalSize = transform.localScale;
    }

    private void Reset()
    {

    }

    void Update()
    {
        textMesh.text = ScoreManager.Instance.Score.ToString("0");
    }

    public void AnimateScoreSize()
    {
        StartCoroutine(AnimateScoreSizeCor());
    }

    IEnumerator AnimateScoreSizeCo()
    {
        Vector3 targetScale = originalSize * 1.3f;
        LeanTween.scale(gameObject, targetScale, 0.1f);
        yield return new WaitForSeconds(0.15f);
        LeanTween.scale(gameObject, originalSize, 0.1f);
    }

    IEnumerator AnimateScoreSizeCor()
    {
        Vector3 targetScale = originalSize * 1.3f;
        float overTime = 0.1f;

        // Grows by 10% of the target per frame until the squared length reaches the target's. From
        // 1, the target is 1.3, so the scale goes 1.13, 1.26, then 1.39 and stops.
        while (gameObject.transform.localScale.sqrMagnitude < targetScale.sqrMagnitude)
        {
            gameObject.transform.localScale += targetScale * overTime;
            yield return null;
        }

        yield return new WaitForSeconds(0.15f);

        // Shrinks by the same step, then settles on the original size.
        while (gameObject.transform.localScale.sqrMagnitude > originalSize.sqrMagnitude)
        {
            gameObject.transform.localScale -= targetScale * overTime;
            yield return null;
        }
        gameObject.transform.localScale = originalSize;
    }

}
