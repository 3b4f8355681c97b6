/*
 * Starts the ScrollRect at its top, then scrolls it down by scrollSpeed per second of scaled time,
 * so it stops while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Autoscroll : MonoBehaviour
{
    public ScrollRect scrollRect;
    public float scrollSpeed;

    void Start()
    {
        scrollRect.verticalNormalizedPosition = 1;
    }

    void Update()
    {
        scrollRect.verticalNormalizedPosition = scrollRect.verticalNormalizedPosition - scrollSpeed * Time.deltaTime;
    }
}
