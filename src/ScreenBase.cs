/*
 * Fades every child Renderer's material alpha toward its starting value while state is true and
 * toward 0 while it is false. Once all alphas have dropped to 0.1 or less, it deactivates the
 * object. Awake records each starting alpha and hides at once if state starts false; midAlpha
 * exposes the average alpha, recomputed each frame.
 */
using UnityEngine;

public class ScreenBase : MonoBehaviour {

    public bool state;
    private bool initialState;


    public float fadeInSpeed = 3;
    public float fadeOutSpeed = 3;

    Renderer[] renderers;

    float[] renderersOrigAlpha;

    [HideInInspector] public float midAlpha;

    bool _firstEnable = true;

	// Use this for initialization
	public void Awake () {
        // Kept so the first OnEnable uses the inspector's state; every later enable sets state
        // true and fades in.
        initialState = state;
        renderers = GetComponentsInChildren<Renderer>();

        renderersOrigAlpha = new float[renderers.Length];

        midAlpha = 0;

        for (int i = 0; i < renderers.Length; i++)
        {
            // Reading material gives each renderer its own material instance, so fades do not
            // touch shared materials.
            renderersOrigAlpha[i]=renderers[i].material.color.a;
            midAlpha += renderersOrigAlpha[i];
            if (!state)
            {
                renderers[i].material.color = new Color(renderers[i].material.color.r, renderers[i].material.color.g, renderers[i].material.color.b, 0);
            }
        }

        // With no child renderers this is 0 divided by 0, giving NaN.
        midAlpha /= renderers.Length;
        
	}

    public void OnEnable()
    {
        if (_firstEnable)
        {
            state = initialState;
            _firstEnable = false;
        }
        else { state = true; }
    }


    public void SetFaded()
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material.color = new Color(renderers[i].material.color.r, renderers[i].material.color.g, renderers[i].material.color.b, 0);
        }
        midAlpha = 0;
    }

    void FadeIn()
    {
    }

    
    public virtual void Update () {
        midAlpha = 0;
        if (state)
        {
            for (int i = 0; i < renderers.Length; i++)
            {

                // Lerp by deltaTime times speed closes a fixed fraction of the gap per frame: at
                // 60 fps with speed 3 it covers 5% of the remaining gap each frame.
                renderers[i].material.color = new Color (renderers[i].material.color.r, renderers[i].material.color.g, renderers[i].material.color.b, Mathf.Lerp(renderers[i].material.color.a, renderersOrigAlpha[i], Time.deltaTime * fadeInSpeed));
                midAlpha += renderers[i].material.color.a;
            }
        }
        else
        {
            bool allGone =true;
            for (int i = 0; i < renderers.Length; i++)
            {                

                renderers[i].material.color = new Color(renderers[i].material.color.r, renderers[i].material.color.g, renderers[i].material.color.b, Mathf.Lerp(renderers[i].material.color.a,0, Time.deltaTime * fadeOutSpeed));
                midAlpha+=renderers[i].material.color.a;
                // From alpha 1 at that rate, 0.95 to the n falls below 0.1 after about 45 frames.
                if (renderers[i].material.color.a > 0.1f)
                {
                    allGone = false;
                }
            }

            if (allGone)
            {
                gameObject.SetActive(false);
            }
        }
        midAlpha /= renderers.Length;
	}

    public virtual void OnActivate()
    {
        
    }

    public virtual void OnDeactivate()
    {
      
    }
}
