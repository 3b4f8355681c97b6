/*
 * Fades the renderer to transparent when it is disabled, and restores its original shared material
 * on level reset.
 */
using UnityEngine;

public class SmoothChangeAlpha : Resettable
{
    new private Renderer renderer;
    private Material sharedMat;

    private void Start()
    {
        renderer = GetComponent<Renderer>();
        sharedMat = renderer.sharedMaterial;
    }

    public override void OnReset()
    {
        base.OnReset();
        renderer.sharedMaterial = this.sharedMat;
    }

    public void Hide()
    {
        LTDescr d = LeanTween.value(gameObject , renderer.sharedMaterial.color.a, 0, .2f);
        d.setOnUpdate((float val) => { UpdateAlpha(val); });

    }

    public void UpdateAlpha(float val)
    {
        // Renderer.material gives this renderer its own material instance, so the fade leaves the
        // shared material untouched until OnReset assigns it back.
        Color c = renderer.material.color;
        c.a = val;
        renderer.material.color = c;
    }

    public void OnDisable()
    {
        Hide();
    }
}
