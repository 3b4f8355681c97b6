/*
 * On enable, writes the inspector bounds onto the shared mesh, which changes them for every object
 * using that mesh.
 */
using UnityEngine;
[RequireComponent(typeof(MeshFilter))]
public class MeshBounds : MonoBehaviour
{
    public Bounds bounds;

    void OnEnable()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        filter.sharedMesh.bounds = bounds;
    }
}
