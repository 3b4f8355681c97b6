using UnityEngine;

/// <summary>
/// Like AudioControlCurve but drives hSpeed. Needs the same components and an OdiumBase.
/// </summary>
public class AudioSpeedCurve : MonoBehaviour {

    private OdiumBase odiumBase;

    public int curveIndex;

    AudioEvents curves;

    // Use this for initialization
    void Start ()
    {

        odiumBase = FindObjectOfType<OdiumBase>();
        curves = GetComponent<AudioEvents>();

    }
	
	// Update is called once per frame
	void Update () {
	    odiumBase.control.hSpeed = curves.GetValueAtTime(curveIndex, GetComponent<AudioSource>().time);
    }
}
