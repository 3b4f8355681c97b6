/*
 * Turns the object by a random angle from 0 to 360 degrees about its local z axis at start.
 */
using System;
using UnityEngine;

public class RandomStartingRotation : MonoBehaviour
{
    void Start()
    {
        transform.Rotate(Vector3.forward, UnityEngine.Random.value * 360);
    }
}
