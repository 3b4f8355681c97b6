/*
 * Plays a sprite sequence on a SpriteRenderer, one frame every delay seconds, either once (then
 * hiding the renderer) or in a loop. The running flag lets an animation interrupted by disabling
 * start again from the first frame when the object is re-enabled. runOnStart starts it on the
 * first enable only.
 */
using UnityEngine;
using System.Collections;

public class SpriteAnimation : MonoBehaviour
{

    public SpriteRenderer spriteRenderer;
    public Sprite[] sprites;
    public float delay;
    public bool loop;
    public bool runOnEnable;
	public bool runOnStart;
	bool running;
	bool inited;

    void OnEnable()
    {
		// inited makes runOnStart act on the very first enable only.
		if(!inited && runOnStart)
		{
			running = true;
			inited = true;
		}

        if (runOnEnable || running)
        {
            Animate();
        }
    }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, which fills in the
    /// renderer from the same object.
    /// </summary>
    public void Reset()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }


    int currentIdx = -1;
    
    public void Animate()
    {
        // Starts at -1 because the loop increments before showing, so the first frame displayed is
        // index 0.
        currentIdx = -1;
        spriteRenderer.enabled = true;
        StartCoroutine(AnimateCo());
    }

    IEnumerator AnimateCo()
    {
        running = true;
        while (true)
        {
            currentIdx++;
            // With three sprites, indices 0, 1 and 2 are shown; at 3 the animation either stops
            // and hides the renderer or wraps around.
            if (currentIdx == sprites.Length)
            {
                if (!loop)
                {
                    spriteRenderer.enabled = false;
                    running = false;
                    yield break;
                }
                else
                {
                    // currentIdx equals Length here, so the modulo sets it back to 0.
                    currentIdx %= sprites.Length;
                }
            }
            spriteRenderer.sprite = sprites[currentIdx];
            yield return new WaitForSeconds(delay);
        }

    }

}
