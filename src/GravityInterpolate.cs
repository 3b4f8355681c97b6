/*
 * Moves the object by its own per-frame gravity integration instead of the Rigidbody2D's, and
 * drops the built-up velocity whenever the body is not simulated.
 */
using UnityEngine;

public class GravityInterpolate : MonoBehaviour
{

    private Vector2 velocity;
    public float gravityScale;
    private Rigidbody2D rigidbody2d;

    void Start()
    {
        rigidbody2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!rigidbody2d.simulated)
        {
            velocity = Vector2.zero;
            return;
        }
        
        velocity += gravityScale * Physics2D.gravity * Time.deltaTime;
        transform.position += (Vector3)velocity * Time.deltaTime;
    }
}
