/*
 * A score pickup, hidden in nightmare mode, that when collected disables its collider, swaps idle
 * visuals for pickup visuals and adds its score.
 */
using UnityEngine;

public class Coin : Pickable
{
	public float score = 200f;
	public GameObject idleObject;
	public GameObject pickupObject;

	private Vector3 currentPosition;

	[Tooltip("Check if you want the coin to be a checkpoint")]
	public bool isCheckpoint = false;

	void Awake()
	{
		if (DataProvider.Instance.persistentData.nightmare)
		{
			gameObject.SetActive(false);
			return;
		}

		currentPosition = transform.position;

		// Checkpoint coins are tinted red on the first SpriteRenderer found on this object or its
		// children.
		if (isCheckpoint)
		{
			gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.red;
		}
	}

	public override void PickedUp()
	{
		base.PickedUp();

		collider2d.enabled = false;
		idleObject.SetActive(false);
		pickupObject.SetActive(true);

		ScoreManager.Instance.AddCoinScore(score);
		IsPickedUp = true;
	}

	public override void OnReset()
	{
		// A coin is restored only if no checkpoint is set or it lies strictly ahead of the
		// checkpoint in x; coins behind it stay collected.
		if (OdiumBase.Instance.checkpoint == null || transform.position.x > OdiumBase.Instance.checkpoint.transform.position.x)
		{
			idleObject.SetActive(true);
			pickupObject.SetActive(false);
			collider2d.enabled = true;
			IsPickedUp = false;
		}
	}
}
