/*
 * Stores the world rotation at Awake and restores it every frame, so parent rotation does not turn
 * this object.
 */
using UnityEngine;

public class FixedWorldRotation : MonoBehaviour
{
    Quaternion startingRotation;    

    void Awake () {
        startingRotation = this.transform.rotation;    
    }

    void Update () {
        this.transform.rotation = startingRotation;
    }
}
