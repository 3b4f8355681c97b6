/*
 * Base for pickups: a collider on the Player layer entering, while IsPickedUp is false, calls the
 * virtual PickedUp, which plays the optional pick sound, and then deactivates the object if
 * DestroyOnPick.
 */
using UnityEngine;

public class Pickable : Resettable
{
	public Collider2D collider2d;
	public AudioSource pickSound;
	public bool DestroyOnPick = true;

	public bool IsPickedUp = false;

	void Start()
	{
		collider2d = GetComponent<Collider2D>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer("Player") && !IsPickedUp)
		{
			PickedUp();

			if (DestroyOnPick)
				gameObject.SetActive(false);
		}
	}

	public virtual void PickedUp()
	{
		if (pickSound != null)
			pickSound.Play();
	}
}
