/*
 * When triggered, sets the player's horizontal speed and, unless newControlSensitivity is left at
 * -1, its vertical sensitivity.
 */
using UnityEngine;

public class SpeedSetter : XTrigger
{
	public float newSpeed = 0.1f;
	public float newControlSensitivity = -1.0f;

	public override void OnTrigger()
	{
		odiumBase.control.hSpeed = newSpeed;

		if (newControlSensitivity != -1.0f)
			odiumBase.control.vSensitivity = newControlSensitivity;
	}
}
