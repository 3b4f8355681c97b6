using UnityEngine;

public class EndGameCamera : MonoBehaviour
{
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        // Starts zoomed in; Zoom can change this later.
        animator.SetBool("zoomed", true);
    }

    public void Zoom(bool zoomState)
    {
        animator.SetBool("zoomed", zoomState);
    }
}
