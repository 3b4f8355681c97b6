/*
 * A MonoBehaviour with a camera field whose constructor and Awake do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;



#pragma warning disable 109
public class ResolutionSetter : MonoBehaviour
{
    Camera cam;
    public ResolutionSetter()
    {
    }
    private void Awake()
    {
    }
}
