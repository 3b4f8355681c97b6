/*
 * Draws a chain of cubic Bezier segments as editor gizmos from the vertices array, which holds a
 * start point followed by three points per segment (two control points, then the end point).
 * OnDrawGizmos traces each segment as ten line pieces sampled through GetCurvePoint.
 * OnDrawGizmosSelected adds spheres for every point and lines from each segment end to its
 * neighbouring control point.
 */
using UnityEngine;

public class BezierCurve : MonoBehaviour
{
    public Vector3[] vertices;

    void Awake () {
	
	}
    
    void OnDrawGizmos()
    {
        // Valid lengths are 1 + 3k, for example 4 or 7; any other count draws nothing, and a
        // single vertex passes but yields no segment.
        if(vertices.Length == 0 || (vertices.Length - 1) % 3 != 0)
        {
            return;
        }
        Gizmos.color = Color.green;
        for(int j=1;j<vertices.Length;j+=3)
        {
            Vector3 a = GetCurvePoint(j - 1, 0);
            // Samples t = 0, 0.1 … 1.0; the i = 0 step draws a zero-length line from the start
            // point to itself.
            for (int i = 0; i <= 10; i++)
            {
                Vector3 b = GetCurvePoint(j - 1, 0.1f * i);
                Gizmos.DrawLine(a, b);
                a = b;
            }
        }
    }
    
    void OnDrawGizmosSelected()
    {
        if(vertices.Length == 0 || (vertices.Length - 1) % 3 != 0)
        {
            return;
        }
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(vertices[0], 0.03f);
        for(int i=1;i<vertices.Length;i+=3)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(vertices[i], 0.02f);
            Gizmos.DrawSphere(vertices[i + 1], 0.02f);
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(vertices[i - 1], vertices[i]);
            Gizmos.DrawLine(vertices[i + 1], vertices[i + 2]);
            Gizmos.DrawSphere(vertices[i + 2], 0.03f);
        }
    }
    
	Vector3 GetCurvePoint (int startVertexIndex, float point)
	{
		return GetCurvePoint(startVertexIndex, point, 3);
    }
    
    Vector3 GetCurvePoint (int startVertexIndex, float point, int degree)
    {
        if(degree == 0) return vertices[startVertexIndex];
        // Each degree blends the lower-degree points starting at startVertexIndex and
        // startVertexIndex+1, so degree 3 reads vertices index..index+3. Example: degree 1 at
        // point 0.5 gives the midpoint of the two vertices.
        return GetCurvePoint(startVertexIndex, point, degree-1) * (1 - point) + GetCurvePoint(startVertexIndex+1, point, degree-1) * point;
    }
}
