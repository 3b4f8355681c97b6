/*
 * Declares AudioPoint, a serializable holder of one float position, and a component whose
 * TestCurve logs AudioEvents.GetValueAtTime at the attached AudioSource's current time.
 */
using UnityEngine;


[System.Serializable]
public class AudioPoint {
    public float audioPos;    

    public AudioPoint(float audioPos) {
        this.audioPos = audioPos;
    }
}

public class TestCurveBehaviour : MonoBehaviour 
{
    void Start() 
    {
    
    }

    void Update () 
	{
    }

    void TestCurve()
    {
        AudioEvents thisAudio = GetComponent<AudioEvents>();
        Debug.Log(thisAudio.GetValueAtTime(0, GetComponent<AudioSource>().time));
    }
}
