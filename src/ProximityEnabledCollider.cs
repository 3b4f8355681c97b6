using UnityEngine;

public class ProximityEnabledCollider : Resettable {
	public float enableProximity;
	public float disableProximity;

	Collider2D[] colliders2d;

	bool state;

	// Use this for initialization
	void Awake () {
		colliders2d = GetComponentsInChildren<Collider2D>();
		// A zero disable distance defaults to four times the enable distance, e.g. 5 gives 20.
		if (disableProximity == 0)
		{
			disableProximity = enableProximity * 4f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//If I'm close, enable my collider
		if (OdiumBase.Instance.transform.position.x + enableProximity >= transform.position.x && OdiumBase.Instance.transform.position.x - disableProximity <= transform.position.x)
		{
			if (!state)
			{
				state = true;
				for (int c = 0; c < colliders2d.Length; c++)
				{
					colliders2d[c].enabled = true;
				}
			}
		} 
		//if it's far away, disable me
		else if (OdiumBase.Instance.transform.position.x - disableProximity > transform.position.x)
		{
			// Turning the component off stops Update and, through OnDisable, switches every
			// collider off.
			enabled = false;
		}
	}

	public override void OnReset()
	{
		state = false;
		//Disables the colliders until the player comes close again
		OnDisable();
		enabled = true;
	}

	public void OnDisable()
	{
		for (int c = 0; c < colliders2d.Length; c++)
		{
			colliders2d[c].enabled = false;
		}
	}
}
