/*
 * Trails another object with a delay. During play, each fixed step queues followObject's pose, and
 * once more than positionFrames poses are queued the oldest becomes the target. Update eases
 * toward that target, and OnReset empties the queues and snaps back to the pose captured in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class FollowGameObject : Resettable
{
    public int positionFrames;
    public float lerpSpeed;
    public float catchupTime;

    Queue<Vector2> objectPositions;
    Queue<Quaternion> objectRotations;

    Vector3 startPosition;
    Quaternion startRotation;

    public GameObject followObject;
    Vector3 currentTargetPos;
    Quaternion currentTargetRot;
    float followStartTime;

    private void Awake()
    {
        objectPositions = new Queue<Vector2>(positionFrames);
        objectRotations = new Queue<Quaternion>(positionFrames);
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    void Update()
    {
        // Position easing ramps in after enabling: the factor is scaled by elapsed time over
        // catchupTime, clamped to 0..1, so with catchupTime 2 it runs at half rate 1 s in.
        // Rotation has no ramp.
        transform.position = Vector3.Lerp(transform.position, currentTargetPos, Time.deltaTime * lerpSpeed * Mathf.Clamp01((Time.time - followStartTime)/catchupTime));
        transform.rotation = Quaternion.Lerp(transform.rotation, currentTargetRot, Time.deltaTime * lerpSpeed);
    }

    void FixedUpdate()
    {
        if (Game.state == Game.State.Playing)
        {
            objectPositions.Enqueue(followObject.transform.position);
            objectRotations.Enqueue(followObject.transform.rotation);

            // After dequeuing, the queue holds positionFrames poses, so the target lags by that
            // many fixed steps, e.g. 10 steps of 0.02 s is 0.2 s.
            if (objectPositions.Count > positionFrames)
            {
                currentTargetPos = objectPositions.Dequeue();
                currentTargetRot = objectRotations.Dequeue();
            }
        }
    }

    private void OnEnable()
    {
        followStartTime = Time.time;
    }

    public override void OnReset()
    {
        // The queues are created in Awake, so this guards a reset that arrives before Awake has
        // run.
        if(objectPositions != null)
        {
            objectPositions.Clear();
            objectRotations.Clear();
        }
        transform.position = startPosition;
        currentTargetPos = startPosition;
        transform.rotation = startRotation;
        currentTargetRot = startRotation;
    }
}
