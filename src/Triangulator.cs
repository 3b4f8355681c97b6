/*
 * Splits a simple polygon, given as an ordered list of 2D points, into triangles by ear clipping
 * and returns them as index triples into that list. Triangulate orders the vertices
 * counter-clockwise using the signed Area, then repeatedly finds a convex corner whose triangle
 * holds no other remaining vertex (Snip with InsideTriangle). It records that triangle and removes
 * the middle vertex until only two remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Triangulator
{
    private List<Vector2> m_points = new List<Vector2>();

    public Triangulator(Vector2[] points)
    {
        m_points = new List<Vector2>(points);
    }

    public int[] Triangulate()
    {
        List<int> indices = new List<int>();

        int n = m_points.Count;
        // Fewer than three points give an empty array.
        if (n < 3)
            return indices.ToArray();

        int[] V = new int[n];
        // A positive shoelace area means counter-clockwise order; otherwise V lists the points
        // reversed, so the loop always works counter-clockwise.
        if (Area() > 0)
        {
            for (int v = 0; v < n; v++)
                V[v] = v;
        }
        else
        {
            for (int v = 0; v < n; v++)
                V[v] = (n - 1) - v;
        }

        int nv = n;
        // count limits the corners tried without a cut; after 2·nv failures in a row the method
        // returns the triangles found so far instead of looping forever.
        int count = 2 * nv;
        int m = 0;
        for (int v = nv - 1; nv > 2;)
        {
            if ((count--) <= 0)
                return indices.ToArray();

            // u, v, w are three consecutive positions in V, wrapping to 0 at the end. Example: nv
            // 4 and v 3 give u 3, v 0, w 1.
            int u = v;
            if (nv <= u)
                u = 0;
            v = u + 1;
            if (nv <= v)
                v = 0;
            int w = v + 1;
            if (nv <= w)
                w = 0;

            if (Snip(u, v, w, nv, V))
            {
                int a, b, c, s, t;
                a = V[u];
                b = V[v];
                c = V[w];
                indices.Add(a);
                indices.Add(b);
                indices.Add(c);
                m++;
                // Removes the ear tip at position v by shifting later entries down; count is then
                // reset because the polygon changed.
                for (s = v, t = v + 1; t < nv; s++, t++)
                    V[s] = V[t];
                nv--;
                count = 2 * nv;
            }
        }

        // Reversing the whole list also reverses each triple, so the output triangles run
        // clockwise.
        indices.Reverse();
        return indices.ToArray();
    }

    private float Area()
    {
        int n = m_points.Count;
        float A = 0.0f;
        for (int p = n - 1, q = 0; q < n; p = q++)
        {
            Vector2 pval = m_points[p];
            Vector2 qval = m_points[q];
            // Shoelace formula: the cross products of consecutive points sum to twice the signed
            // area.
            A += pval.x * qval.y - qval.x * pval.y;
        }
        return (A * 0.5f);
    }

    private bool Snip(int u, int v, int w, int n, int[] V)
    {
        int i;
        Vector2 A = m_points[V[u]];
        Vector2 B = m_points[V[v]];
        Vector2 C = m_points[V[w]];
        // Cross product of AB and AC; a value below Mathf.Epsilon means a reflex or degenerate
        // corner, which cannot be an ear.
        if (Mathf.Epsilon > (((B.x - A.x) * (C.y - A.y)) - ((B.y - A.y) * (C.x - A.x))))
            return false;
        // Checks only vertices still in V, skipping the triangle's own three.
        for (i = 0; i < n; i++)
        {
            if ((i == u) || (i == v) || (i == w))
                continue;
            Vector2 P = m_points[V[i]];
            if (InsideTriangle(A, B, C, P))
                return false;
        }
        return true;
    }

    private bool InsideTriangle(Vector2 A, Vector2 B, Vector2 C, Vector2 P)
    {
        float ax, ay, bx, by, cx, cy, apx, apy, bpx, bpy, cpx, cpy;
        float cCROSSap, bCROSScp, aCROSSbp;

        ax = C.x - B.x;
        ay = C.y - B.y;
        bx = A.x - C.x;
        by = A.y - C.y;
        cx = B.x - A.x;
        cy = B.y - A.y;
        apx = P.x - A.x;
        apy = P.y - A.y;
        bpx = P.x - B.x;
        bpy = P.y - B.y;
        cpx = P.x - C.x;
        cpy = P.y - C.y;

        aCROSSbp = ax * bpy - ay * bpx;
        cCROSSap = cx * apy - cy * apx;
        bCROSScp = bx * cpy - by * cpx;

        // P counts as inside, edges included, when it lies left of or on each of the edges B→C,
        // C→A and A→B.
        return ((aCROSSbp >= 0.0f) && (bCROSScp >= 0.0f) && (cCROSSap >= 0.0f));
    }
}
