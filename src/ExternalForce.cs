/*
 * A serializable pair of a force value and its ExternalForceType.
 */
using UnityEngine;

[System.Serializable]
public class ExternalForce
{
    public float value;
    public ExternalForceType forceType;
}
