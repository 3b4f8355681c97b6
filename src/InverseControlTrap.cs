/*
 * When the player enters, sets the control direction and the gravity sign together: a toggling
 * trap flips the current control sign, otherwise newControlPositive picks it. It then plays the
 * normal or inverse sound and fires the gravity-switch effect at the player's position.
 */
using UnityEngine;

public class InverseControlTrap : MonoBehaviour
{
	public AudioSource inverseAudioSource;
	public AudioSource normalAudioSource;
	public Animator gravitySwitchFx;
	public bool newControlPositive;
	public bool toggles;
	public float depthOverride;

	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			int newDirectionScale = -1;

			if (toggles)
			{
				if (OdiumBase.Instance.control.ctrlSpeedScale > 0)
				{
					newDirectionScale = -1;
				}
				else
				{
					newDirectionScale = 1;
				}
			}
			else
			{
				newDirectionScale = newControlPositive ? 1 : -1;
			}

			if (newDirectionScale > 0)
			{
				normalAudioSource.Play();
			}
			else
			{
				inverseAudioSource.Play();
			}

			OdiumBase.Instance.control.ctrlSpeedScale = Mathf.Abs(OdiumBase.Instance.control.ctrlSpeedScale) * newDirectionScale;
			// A positive control direction gives downward gravity, e.g. a gravity y of -9.81 with
			// scale -1 becomes +9.81.
			Physics2D.gravity = new Vector2(0.0f, Mathf.Abs(Physics2D.gravity.y) * newDirectionScale * -1.0f);

			gravitySwitchFx.transform.position = other.transform.position + Vector3.back * depthOverride;
			gravitySwitchFx.SetTrigger("Play");
		}
	}
}
