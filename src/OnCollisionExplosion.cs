/*
 * A resettable bomb that blasts on a collision with anything not tagged IgnoreCollision: it hides
 * its body, sets the animator's Blast flag, switches its rigidbody to Dynamic with zeroed motion
 * and shakes the camera. OnReset restores the local position captured in Start, makes the body
 * kinematic and stationary again and clears Blast.
 */
using UnityEngine;

public class OnCollisionExplosion : Resettable
{
    ParticleSystem[] part;
    public Animator anim;
    public GameObject bombBody;
    Vector3 loc;
    Rigidbody2D rigid;

    public float boopAmount;
    public float boopDuration;
    // Use this for initialization
    void Start()
    {
        part = GetComponentsInChildren<ParticleSystem>();
        loc = gameObject.transform.localPosition;
        rigid = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }

	public override void OnReset()
	{
		gameObject.transform.localPosition = loc;
		rigid.bodyType = RigidbodyType2D.Kinematic;
		// Velocity is zeroed so the kinematic body doesn't keep drifting after the reset.
		rigid.velocity = Vector2.zero;
        bombBody.SetActive(true);
        anim.SetBool("Blast", false);
	}

	void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("Collision!");
        if (collision.collider.gameObject.tag != "IgnoreCollision")
        {
            bombBody.SetActive(false);
            anim.SetBool("Blast", true);
            rigid.bodyType = RigidbodyType2D.Dynamic;

            rigid.velocity = Vector2.zero;
            rigid.angularVelocity = 0f;

            CameraShake.Instance.Boop(boopAmount, boopDuration, 0.0f);
        }
    }
}
