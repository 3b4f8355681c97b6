/*
 * Serializable list of 2D points, edited in the Unity inspector as one rail line.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelRailLine
{
    public List<Vector2> points = new List<Vector2>();
}
