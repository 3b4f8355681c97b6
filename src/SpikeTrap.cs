/*
 * Drop raycasts straight down from the spike to find the ground and sets a target deepDistance,
 * scaled by local x scale, below the hit point; FixedUpdate then eases the spike toward it and
 * OnReset returns it to its local origin.
 */
using UnityEngine;

public class SpikeTrap : Trap
{
	public GameObject projectile;
	bool IsDropped;

	public float deepDistance = 2.0f;

	RaycastHit2D raycastHit;
	Vector3 endPoint;
	Vector3 endLocation;
	Vector3 startLocation;

	public void Drop()
	{
		IsDropped = true;
		startLocation = projectile.transform.position;
		raycastHit = Physics2D.Raycast(projectile.transform.position, Vector3.down);
		endPoint = new Vector3(raycastHit.point.x, raycastHit.point.y, 0);
		endLocation = endPoint + Vector3.down * transform.localScale.x * deepDistance;
	}

	void FixedUpdate()
	{
		if (IsDropped)
		{
			Debug.DrawRay(startLocation, endLocation - startLocation, Color.red, 3.0f);
			// Moves a fixed fraction of the remaining distance each step, e.g. 10% when deltaTime
			// is 0.02, so the spike slows as it nears the target.
			projectile.transform.position = Vector3.Lerp(projectile.transform.position, endLocation, Time.deltaTime * 5.0f);
		}
	}

	public override void OnReset()
	{
		base.OnReset();
		IsDropped = false;
		projectile.transform.localPosition = Vector3.zero;
	}
}
