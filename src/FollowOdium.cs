/*
 * Trails OdiumBase.Instance with a fixed delay. During play, each fixed step queues the instance's
 * pose and, once more than positionFrames are queued, moves part way toward the oldest one.
 * OnReset clears the queues and restores the pose captured in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class FollowOdium : Resettable
{
    public int positionFrames;
    public float followSpeed;
    public float rotationSpeed;

    Queue<Vector2> odiumPositions;
    Queue<Quaternion> odiumRotations;

    Vector3 startPosition;
    Quaternion startRotation;

    void Start ()
    {
        odiumPositions = new Queue<Vector2>(positionFrames);
        odiumRotations = new Queue<Quaternion>(positionFrames);
        startPosition = transform.position;
        startRotation = transform.rotation;
    }
	
	void FixedUpdate ()
    {
        if(Game.state == Game.State.Playing)
        {
            odiumPositions.Enqueue(OdiumBase.Instance.transform.position);
            odiumRotations.Enqueue(OdiumBase.Instance.transform.rotation);

            if (odiumPositions.Count > positionFrames)
            {
                // Each queued pose is approached only once, by a fraction deltaTime times speed,
                // e.g. followSpeed 50 at 0.02 s steps gives 1, an exact snap.
                transform.position = Vector3.Lerp(transform.position, odiumPositions.Dequeue(), Time.deltaTime * followSpeed);
                transform.rotation = Quaternion.Lerp(transform.rotation, odiumRotations.Dequeue(), Time.deltaTime * rotationSpeed);
            }
        }

    }

    /// <summary>
    /// The queues and start pose come from Start, so a reset before Start runs meets unbuilt
    /// queues.
    /// </summary>
    public override void OnReset()
    {
        base.OnReset();
        odiumPositions.Clear();
        odiumRotations.Clear();
        transform.position = startPosition;
        transform.rotation = startRotation;
    }
}
