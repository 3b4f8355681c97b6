/*
 * Holds node, object and frequency lists, and while the object is selected in the editor it draws
 * each node as a gizmo sphere.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BezierInstantiator:MonoBehaviour
{
    public bool is2d = false;
    public float distance;
    public List<Vector3> nodes = new List<Vector3>();
    public List<GameObject> objects = new List<GameObject>();
    public List<float> objectFrequencies = new List<float>();
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnDrawGizmosSelected()
    {
        for (int i = 0; i < nodes.Count; i++)
        {
            // Nodes at indices 0, 3, 6, … are drawn larger and blue; the two nodes between each
            // such pair are drawn smaller and white.
            if (i % 3 == 0)
            {
                Gizmos.color = Color.blue;
                // Nodes are stored in local space, so each one is transformed to world space
                // before it is drawn.
                Gizmos.DrawSphere(transform.TransformPoint(nodes[i]), 0.3f);
            }
            else
            {
                Gizmos.color = Color.white;
                Gizmos.DrawSphere(transform.TransformPoint(nodes[i]), 0.2f);
            }
            Gizmos.color = Color.white;
        }
    }
}
