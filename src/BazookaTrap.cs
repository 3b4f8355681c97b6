/*
 * A trap that, once triggered, resets itself shootingTime seconds later; ShootProjectile spawns a
 * StraightProjectile at projectilePosition and hands it projectileDirection and projectileSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BazookaTrap : Trap
{
	public StraightProjectile projectile;
	public Transform projectilePosition;
	public Vector3 projectileDirection;
	public float projectileSpeed;
	public float shootingTime = 5.0f;

	public override void Trigger()
	{
		base.Trigger();

		// The coroutine runs on this component, so each Trigger call schedules its own OnReset,
		// e.g. 5 seconds later with the default.
		StartCoroutine(IEStopShooting(shootingTime));
	}

	IEnumerator IEStopShooting(float time)
	{
		yield return new WaitForSeconds(time);
		OnReset();
	}

	public void ShootProjectile()
	{
		StraightProjectile proj = Instantiate(projectile, projectilePosition.position, Quaternion.identity);

		float angle = Vector3.Angle(Vector3.zero, projectileDirection) + 180f;
		proj.transform.Rotate(new Vector3(0, 0, angle));

		proj.direction = projectileDirection;
		proj.speed = projectileSpeed;
	}
}
