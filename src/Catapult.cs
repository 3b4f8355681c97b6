using UnityEngine;

public class Catapult : MonoBehaviour
{
	public Vector2 force;
	public Rigidbody2D projectile;
	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// Impulse comes from the force vector set in the inspector.
	/// </summary>
	public void addForce()
	{
		projectile.AddForce(force);
	}
	// Update is called once per frame
	void Update()
	{
	}
}
