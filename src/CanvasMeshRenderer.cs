/*
 * Feeds the MeshFilter's shared mesh into a UI graphic so it renders inside a Canvas.
 * OnPopulateMesh centres the mesh's vertices on their bounds, scales them to fill the
 * RectTransform (optionally keeping the mesh's aspect), shifts them for the pivot and copies the
 * triangles. Update marks the vertices dirty whenever the shared mesh is swapped, so
 * OnPopulateMesh runs again.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(CanvasRenderer))]
[ExecuteInEditMode]
public class CanvasMeshRenderer : MaskableGraphic
{
    public bool PreserveRatio;
    
    MeshFilter meshFilter;
    Mesh currentMesh;

    protected override void Start()
    {
        base.Start();
        meshFilter = GetComponent<MeshFilter>();
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // meshFilter is set in Start, and nothing is drawn before that or without a mesh.
        if(!meshFilter || !meshFilter.sharedMesh) return;
        vh.Clear();

        UIVertex vert = UIVertex.simpleVert;

        // extents is half the bounds size, so the 0.5 factors below map the mesh's
        // -extents..extents range onto the full rect size.
        Vector3 max = meshFilter.sharedMesh.bounds.extents;
        vert.color = color;

        Vector2 size;
        Vector2 vertexScale;
        if (PreserveRatio)
        {
            var ratio = max.x / max.y;
            float sz, ratiofactor;
            // If the rect is relatively wider than the mesh, height limits the fit; otherwise
            // width. Example: rect 200x100 and extents 1x1 pick height 100, so the scale is 100 /
            // 1 * 0.5 = 50 on both axes and the mesh spans 100x100.
            if (rectTransform.rect.width / rectTransform.rect.height > max.x / max.y)
            {
                sz = rectTransform.rect.height;
                ratiofactor = max.y;
            }
            else
            {
                sz = rectTransform.rect.width;
                ratiofactor = max.x;
            }
            vertexScale = Vector2.Scale(Vector2.one * sz, Vector2.one * (1.0f / ratiofactor)) * 0.5f;
        }
        else
        {
            size = new Vector2(rectTransform.rect.width, rectTransform.rect.height);
            vertexScale = Vector2.Scale(size, new Vector2(1.0f / max.x, 1.0f / max.y)) * 0.5f;
        }
        // Vertices are placed around the rect centre; this offset moves them from the pivot to
        // that centre. Example: pivot (0,0) and size 200x100 give (100,50).
        Vector2 translateV = -Vector2.Scale(rectTransform.pivot - Vector2.one * 0.5f, rectTransform.rect.size);

        for (int i = 0; i < meshFilter.sharedMesh.vertices.Length; i++)
        {
            // The Vector2 casts drop z, so the mesh is flattened onto the rect plane.
            vert.position = Vector2.Scale((Vector2)meshFilter.sharedMesh.vertices[i] - (Vector2)meshFilter.sharedMesh.bounds.center, vertexScale) + translateV;
            vh.AddVert(vert);
        }

        // Indices carry over unchanged because the vertices were added in the mesh's own order.
        for (int i = 0; i < meshFilter.sharedMesh.triangles.Length / 3; i++)
        {
            vh.AddTriangle(meshFilter.sharedMesh.triangles[i * 3], meshFilter.sharedMesh.triangles[i * 3 + 1], meshFilter.sharedMesh.triangles[i * 3 + 2]);
        }
    }

    void Update()
    {
        // Mesh comparison is by object, so edits inside the same mesh do not trigger a rebuild.
        if (currentMesh != meshFilter.sharedMesh)
        {
            SetVerticesDirty();
            currentMesh = meshFilter.sharedMesh;
        }
    }
}
