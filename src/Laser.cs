/*
 * Each frame draws a beam from this object along its up axis to the first collider hit on the
 * chosen layers, and kills the player when damaging is set and the hit collider is tagged Player.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class Laser : MonoBehaviour
{
	public LayerMask layers;
	LineRenderer lineRenderer;

	public bool damaging = false;

	void Start()
	{
		lineRenderer = GetComponent<LineRenderer>();
		// World space matches the positions Update computes from transform and hit points.
		lineRenderer.useWorldSpace = true;
		lineRenderer.positionCount = 2;
	}

	void Update()
	{
		RaycastHit2D hit = Physics2D.Linecast(transform.position, transform.position + transform.up * 10000000.0f, layers);

		if (hit.collider != null)
		{
			lineRenderer.SetPositions(new Vector3[] 
			{ transform.position, new Vector3(hit.point.x, hit.point.y, transform.position.z) });

			if (damaging)
				if (hit.collider.tag == "Player")
					OdiumBase.Instance.Death();
		}
		else
		{
			lineRenderer.SetPositions(new Vector3[] 
			{ transform.position, (Vector3)hit.point + transform.up * 10000000.0f });
		}
	}
}
