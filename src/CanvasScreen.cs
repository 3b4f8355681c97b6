/*
 * A MonoBehaviour whose enable and disable callbacks do nothing.
 */
using UnityEngine;
using UnityEngine.Events;

public class CanvasScreen : MonoBehaviour
{

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

}
