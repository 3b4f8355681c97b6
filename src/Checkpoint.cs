/*
 * A checkpoint pickup, hidden in nightmare mode, that on its first pickup flags the score manager,
 * registers its position and matching music time with OdiumBase, plays its Trigger animation and
 * pickup sound, and then ignores further pickups until ResetActivation. The other methods serve
 * resuming from it, and OnReset stops its sounds.
 */
using UnityEngine;

public class Checkpoint : Pickable
{
	public AudioSource resumeSound;
	public AudioSource pickupSound;
	public Animator animator;
	bool activated;

	public virtual void Start()
	{
		if (DataProvider.Instance.persistentData.nightmare)
		{
			gameObject.SetActive(false);
			return;
		}
	}

	public override void PickedUp()
	{
		// Repeat pickups do nothing until ResetActivation clears the flag.
		if (activated)
			return;

		ScoreManager.Instance.checkPoint = true;

		// Converts this checkpoint's world x into the music time that matches that position.
		float correctTime = MusicSource.Instance.GetMusicTimeFromWorldPosition(transform.position.x);
		// The stored position keeps OdiumBase's current z, so only x and y come from the
		// checkpoint.
		OdiumBase.Instance.SetCheckpoint(correctTime, new Vector3(transform.position.x, transform.position.y, OdiumBase.Instance.transform.position.z), this);
		base.PickedUp();

		activated = true;

		if (animator != null)
			animator.Play("Trigger");

		PlayPickupSound();
	}

	public virtual void ResumeFromCheckpoint()
	{
		if (animator != null)
			animator.Play("TriggerLoad");
	}

	public void PlayPickupSound()
	{
		if (pickupSound != null)
			pickupSound.Play();
	}

	public virtual void PlaySpawnSound()
	{
		if (resumeSound != null)
			resumeSound.Play();
	}

	/// <summary>
	/// Like the play methods, either source may be missing.
	/// </summary>
	public void StopAllSounds()
	{
		if (pickupSound != null)
			pickupSound.Stop();
		if (resumeSound != null)
			resumeSound.Stop();
	}

	public virtual void TrueCheckpointResume()
	{
		// RealResume is called only when the game isn't already in the Playing state.
		if (Game.state != Game.State.Playing)
			OdiumBase.Instance.RealResume();
	}

	public void ResetActivation()
	{
		activated = false;
	}

	public override void OnReset()
	{
		StopAllSounds();

		// Only checkpoints at or ahead of the current checkpoint's x, the current one included,
		// replay the Reset animation; earlier ones keep their triggered look.
		if (animator != null && OdiumBase.Instance.checkpoint.transform.position.x <= transform.position.x)
		{
			animator.Play("Reset");
		}
	}
}
