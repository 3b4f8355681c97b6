/*
 * Fades the left edge gradient in as horizontal scroll advances and the right one out; for
 * example, x 0.3 gives alphas 0.3 and 0.7.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollIndicator : MonoBehaviour {

    public Image leftGradient;
    public Image rightGradient;
	
	public void UpdateScroll(Vector2 scrollValue)
    {                   
        leftGradient.color = new Color(leftGradient.color.r, leftGradient.color.g, leftGradient.color.b, scrollValue.x); 
        rightGradient.color = new Color(rightGradient.color.r, rightGradient.color.g, rightGradient.color.b, 1-scrollValue.x);
    }

    private void Start()
    {
        UpdateScroll(new Vector2(0, 0));
    }
}
