/*
 * Lets a level begin partway through by turning a music time into an x position for the OdiumBase.
 * TimeToXCoord and Start both walk the SpeedSetter objects in order of x from the OdiumBase's
 * current x, adding time and distance segment by segment at the speed in force. Start also seeks
 * the music to StartTime, removes setters already passed, sets the controller's speed and moves
 * the OdiumBase forward.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.SceneManagement;

public class LevelEdit : MonoBehaviour
{
    public float StartTime;
    public bool SnapToPickable;
    public MusicSource musicSource;
    public OdiumBase odiumBase;

    /// <summary>
    /// Reset runs when the component is added or reset in the editor, filling both references from
    /// the scene.
    /// </summary>
    void Reset()
    {
        musicSource = FindObjectOfType<MusicSource>();
        odiumBase = FindObjectOfType<OdiumBase>();
    }

    public float TimeToXCoord(float time)
    {
        SpeedSetter[] speedSetters = FindObjectsOfType<SpeedSetter>();
        // Setters must be walked in x order because each one changes the speed only from its own
        // position onward.
        speedSetters = speedSetters.OrderBy(x => x.transform.position.x).ToArray();
        float controllerDistance = 0;
        float currentSpeed = this.odiumBase.control.hSpeed;
        float currentTime = 0;
        float lastXPos = this.odiumBase.transform.position.x;
        for (int i = 0; i < speedSetters.Length; i++)
        {
            // Example: start x 0, speed 5, setters at x 10 (newSpeed 10) and x 40, time 4: the
            // first segment takes 2 s and 10 units; the next needs 3 s and would overshoot, so the
            // remaining 2 s add 20, giving x 30.
            float timeDiff = (speedSetters[i].transform.position.x - lastXPos) / currentSpeed;
            if (currentTime + timeDiff < time)
            {
                currentTime += timeDiff;
                controllerDistance += timeDiff * currentSpeed;
                currentSpeed = speedSetters[i].newSpeed;
            }
            else
            {
                controllerDistance += (time - currentTime) * currentSpeed;
                currentTime = time;
                break;
            }
            lastXPos = speedSetters[i].transform.position.x;
        }
        
        // Covers time left after the last setter, or all of it when there are no setters, at the
        // last speed.
        if (currentTime < time)
        {
            controllerDistance += (time - currentTime) * currentSpeed;
        }

        return this.odiumBase.transform.position.x + controllerDistance;
    }

    IEnumerator Start()
    {
        // Waiting until the end of the first frame lets other objects run their own Start before
        // the music is seeked and positions are read.
        yield return new WaitForEndOfFrame();
        this.musicSource.GetComponent<AudioSource>().time = StartTime;

        // The same walk as TimeToXCoord with StartTime, but it also changes the scene.
        SpeedSetter[] speedSetters = FindObjectsOfType<SpeedSetter>();
        speedSetters = speedSetters.OrderBy(x => x.transform.position.x).ToArray();

        float controllerDistance = 0;
        float currentSpeed = this.odiumBase.control.hSpeed;
        float currentTime = 0;
        float lastXPos = this.odiumBase.transform.position.x;
        for (int i = 0; i < speedSetters.Length; i++)
        {
            float timeDiff = (speedSetters[i].transform.position.x - lastXPos) / currentSpeed;
            if (currentTime + timeDiff < StartTime)
            {
                currentTime += timeDiff;
                controllerDistance += timeDiff * currentSpeed;
                currentSpeed = speedSetters[i].newSpeed;
                // These setters lie behind the new start point, and their speed is already in
                // currentSpeed. Destroy is deferred to the end of the frame, so lastXPos below can
                // still read the position.
                Destroy(speedSetters[i].gameObject);
            }
            else
            {
                controllerDistance += (StartTime - currentTime) * currentSpeed;
                currentTime = StartTime;
                break;
            }
            lastXPos = speedSetters[i].transform.position.x;
        }

        if (currentTime < StartTime)
        {
            controllerDistance += (StartTime - currentTime) * currentSpeed;
        }

        // Keeps the speed of the last setter passed, so the run continues as if it had played from
        // the beginning.
        odiumBase.control.hSpeed = currentSpeed;

        // Only x changes, relative to where the OdiumBase was placed in the scene.
        odiumBase.transform.position += new Vector3(controllerDistance, 0, 0);
    }

    void Update()
    {

    }
}
