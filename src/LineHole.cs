/*
 * Bends a LineRenderer each frame around a followed target. Start saves the line's points in world
 * space. Each Update samples points on that saved polyline at evenly spaced x offsets around the
 * target and pushes each one vertically away from the target with a cosine falloff. It then
 * replaces the saved points lying between the first and last sample with those samples, sorts by x
 * and writes the result back. Every frame starts from the Start copy, so the bending never builds
 * up, and the line must run in increasing x.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[RequireComponent(typeof(LineRenderer))]
public class LineHole:MonoBehaviour
{
    public Transform followTarget;
    public int subdivisions;
    public float subdivisionDistance;
    public float subdivisionAmplitude;
    Vector3[] originalPositions;
    Vector3[] originalWorldPositions;
    LineRenderer lineRenderer;

    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
        originalPositions = new Vector3[lineRenderer.positionCount];
        originalWorldPositions = new Vector3[lineRenderer.positionCount];
        lineRenderer.GetPositions(originalPositions);
        // Local-space points are converted so that all later maths happens in world space.
        if (!lineRenderer.useWorldSpace)
        {
            for (int i = 0; i < originalPositions.Length; i++)
            {
                originalWorldPositions[i] = transform.TransformPoint(originalPositions[i]);
            }
        }
        else
        {
            originalPositions.CopyTo(originalWorldPositions, 0);
        }
    }
    void Update()
    {
        List<Vector3> locatePositions = new List<Vector3>();
        List<Vector3> allPositions = new List<Vector3>(originalWorldPositions);

        // With subdivisions 4, i runs from -2 to 2, giving five samples spaced subdivisionDistance
        // apart on world x and centred on the target; subdivisions must be at least 2 so that
        // subdivisions/2 is not zero.
        for (int i = -subdivisions / 2; i <= subdivisions / 2; i++)
        {
            // LocateOnLines returns Vector3.zero for a miss, so samples beyond the line's x range
            // are dropped, and so is a real hit exactly at the world origin.
            Vector3 locatePosition = LocateOnLines(followTarget.position + Vector3.right * i * subdivisionDistance);
            if (!locatePosition.Equals(Vector3.zero))
            {
                // The offset points down when the target is above the line point and up otherwise,
                // which is away from the target. The weight cos(πi/(subdivisions/2))+1 is 2 at the
                // centre and 0 at the ends; with subdivisions 4, i=±1 gives cos(π/2)+1 = 1, half
                // of the centre's push.
                locatePositions.Add(locatePosition + Vector3.up * subdivisionAmplitude * (followTarget.position.y > locatePosition.y ? -1 : 1) * (Mathf.Cos(Mathf.PI * i / (subdivisions / 2)) + 1));

            }//Add the LocateResult + subdiv * n                                                                                                  //Added direction significance 
        }
        //"Ends" of position begin replacement with subdivided positions
        if (locatePositions.Count > 0)
        {
            // Samples are in ascending x, because i ascends and each sample keeps its query x, so
            // the first and last samples bound the span being replaced.
            allPositions.RemoveAll(x => x.x > locatePositions[0].x && x.x < locatePositions[locatePositions.Count - 1].x);//Between first and last only
            allPositions.AddRange(locatePositions);
            // The position count must be set before SetPositions, or the array length would not
            // match.
            lineRenderer.positionCount = allPositions.Count;
            // Sorting by x merges the samples into the surviving original points in drawing order.
            allPositions = allPositions.OrderBy(x => x.x).ToList();
            if (!lineRenderer.useWorldSpace)
            {
                List<Vector3> allLocalPositions = new List<Vector3>(allPositions);
                for (int i = 0; i < allLocalPositions.Count; i++)
                {
                    // Converts back to local space, because the renderer reads its points in its
                    // own space.
                    allLocalPositions[i] = transform.InverseTransformPoint(allPositions[i]);
                }
                lineRenderer.SetPositions(allLocalPositions.ToArray());
            }
            else
            {
                lineRenderer.SetPositions(allPositions.ToArray());
            }
        }

    }

    Vector3 LocateOnLines(Vector3 position)
    {
        for (int i = 0; i < originalWorldPositions.Length - 1; i++)
        {
            // Both bounds are strict, so a query exactly at a vertex x, or outside the line's x
            // range, finds nothing.
            if (position.x > originalWorldPositions[i].x && position.x < originalWorldPositions[i + 1].x)
            {
                return Vector3.Lerp(originalWorldPositions[i], originalWorldPositions[i + 1], (position.x - originalWorldPositions[i].x) / (originalWorldPositions[i + 1].x - originalWorldPositions[i].x));
            }

        }
        return Vector3.zero;

    }
}
