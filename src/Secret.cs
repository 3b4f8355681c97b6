/*
 * A collectible secret, hidden in nightmare mode, that when picked swaps idle for pickup visuals
 * and marks its secretIdx slot in ScoreManager.Secrets.
 */
using UnityEngine;

public class Secret : Pickable {
	public float score = 200f;

	public GameObject idleObject;
	public GameObject pickupObject;
	public int secretIdx;

	private Vector3 currentPosition;

	[Tooltip("Check if you want the coin to be a checkpoint")]
	public bool isCheckpoint = false;

	void Awake() {
		if (DataProvider.Instance.persistentData.nightmare) {
			gameObject.SetActive(false);
			return;
		}

		currentPosition = transform.position;

		if (isCheckpoint) {
			gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.red;
		}
	}

	void Start() {
	}

	public override void PickedUp() {
		base.PickedUp();

		idleObject.SetActive(false);
		pickupObject.SetActive(true);

		ScoreManager.Instance.Secrets[secretIdx] = true;
		IsPickedUp = true;
	}

	public override void OnReset() {
		// Only secrets ahead of the checkpoint, or all when none is set, are reset; one already
		// recorded as collected in the level save is hidden instead of restored.
		if (OdiumBase.Instance.checkpoint == null || transform.position.x > OdiumBase.Instance.checkpoint.transform.position.x) {
			if (GameInitializator.Instance.levelSave.collectedSecrets[secretIdx]) {
				gameObject.SetActive(false);
			} else {
				idleObject.SetActive(true);
				pickupObject.SetActive(false);
				// Secrets may be null here, so the slot is cleared only when the array exists.
				if (ScoreManager.Instance.Secrets != null) {
					ScoreManager.Instance.Secrets[secretIdx] = false;
				}
				IsPickedUp = false;
			}
		}
	}
}
