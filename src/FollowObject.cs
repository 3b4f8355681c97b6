using UnityEngine;

/// <summary>
/// Copies the target's position each frame, and its rotation if rotate is set; target must not be
/// null.
/// </summary>
public class FollowObject : MonoBehaviour
{
    public GameObject target;
    public bool rotate;

    // Update is called once per frame
    void Update()
    {
        transform.position = target.transform.position;
        if(rotate) transform.rotation = target.transform.rotation;
    }
}
