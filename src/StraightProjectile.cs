/*
 * Moves a child rigidbody's transform along direction at speed in local space each physics step
 * once music time is past zero. A collision with anything not tagged Trap explodes it by showing
 * the explosion at its position and hiding the projectile. OnReset restores the pose captured in
 * Awake and hides the explosion.
 */
using UnityEngine;

public class StraightProjectile : Resettable
{
	public GameObject explosion;
	public Rigidbody2D theProjectile;
	public Vector3 direction;
	public float speed;

	Vector3 startPosition;
	Quaternion startRotation;

	void Awake(){
		startPosition = theProjectile.transform.localPosition;
		startRotation = theProjectile.transform.localRotation;
	}

	void Update()
	{

	}

	void FixedUpdate()
	{
		if (MusicSource.Instance.audioSource.time > 0f)
			theProjectile.transform.localPosition += direction * Time.deltaTime * speed;
	}

	void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag != "Trap") {
            Explode();
        }
    }

    public void Explode() {
        explosion.transform.position = theProjectile.transform.position;
        explosion.SetActive(true);
        theProjectile.gameObject.SetActive(false);
    }

	public override void OnReset()
	{
		theProjectile.gameObject.SetActive(true);
        theProjectile.angularVelocity = 0f;
        theProjectile.velocity = Vector2.zero;
                theProjectile.transform.localPosition = startPosition;
		theProjectile.transform.localRotation = startRotation;
		Debug.Log("Reset calledd!");
		explosion.SetActive(false);
		// Disabling the component stops FixedUpdate movement until something enables it again.
		enabled = false;
	}
}
