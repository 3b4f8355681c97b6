using UnityEngine;

/// <summary>
/// Each frame overwrites the player's vSensitivity with a curve sampled at playback time. Needs
/// AudioEvents, AudioSource and a scene OdiumBase.
/// </summary>
public class AudioControlCurve : MonoBehaviour
{

    private OdiumBase odiumBase;

    public int curveIndex;

    AudioEvents curves;

    // Use this for initialization
    void Start()
    {

        odiumBase = FindObjectOfType<OdiumBase>();
        curves = GetComponent<AudioEvents>();

    }

    // Update is called once per frame
    void Update()
    {
        odiumBase.control.vSensitivity = curves.GetValueAtTime(curveIndex, GetComponent<AudioSource>().time);
    }
}
