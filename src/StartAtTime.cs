/*
 * In the editor only, jumps the player and the music to a chosen song time. After the first frame
 * ends, it adds up the music's Speed event curve in fixed steps to get the x position. It then
 * moves OdiumBase there and sets both the audio and the control clock to the same time.
 */
using UnityEngine;
using System.Collections;

public class StartAtTime : MonoBehaviour {

    public float positionTime;
    public float yPosition;

    void Reset()
    {
        positionTime = 0;
    }

	// Use this for initialization
	IEnumerator Start () {
        // Outside the Windows and macOS editors, the component disables itself and does nothing.
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
        {
            enabled = false;
            yield break;
        }
        // Waiting for the end of the first frame lets the other objects' Start calls run before
        // Position uses their instances.
        yield return new WaitForEndOfFrame();
        // A positionTime of 0 means no jump.
        if (positionTime != 0)
        {
            Position(positionTime);
       }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void Position(float time)
    {
        float x = CalculatePosition(ref time);
        OdiumBase.Instance.transform.position = new Vector3(x, yPosition);
        MusicSource.Instance.audioSource.time = time;
        OdiumBase.Instance.control.SetTime(time);
    }

    float CalculatePosition(ref float time)
    {
        MusicSource source = FindObjectOfType<MusicSource>();
        float x = 0;
        float t;
        // Sums speed × fixedDeltaTime over each step. The loop stops at the first step at or past
        // time, so 1.01 with 0.02 steps becomes about 1.02, and that aligned value is written back
        // through ref for the audio and the clock.
        for (t = 0; t < time; t+=Time.fixedDeltaTime)
        {
            float val = source.events.GetValueAtTime("Speed", t);
            x += (Time.fixedDeltaTime * val);
        }
        time = t;
        Debug.Log(time);
        // The distance is scaled by the control's speedScale.
        return x*OdiumBase.Instance.control.speedScale;
    }
}
