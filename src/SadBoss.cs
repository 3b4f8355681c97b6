/*
 * Colours a boss's eye and bottom lights: Awake sets the eye to a predefined Sad colour, EyeOn and
 * BottomLightsOn each tween from that colour to bossColor over one second, and OnReset puts the
 * eye back. Each frame the object copies the OdiumBase instance's x so it stays level with it
 * horizontally.
 */
using UnityEngine;

public class SadBoss : Resettable
{
    public Renderer eye;
    public Renderer[] bottomLights;
    public Color bossColor;
    Color startColor;
    
    void Awake()
    {
        startColor = DataProvider.Instance.colorDb.GetPredefinedColor(PredefinedColor.Sad, "Level");
        // Renderer.material gives this renderer its own material instance, so the colour change
        // does not reach other renderers sharing the material.
        eye.material.color = startColor;
    }
    
    public override void OnReset()
    {
        base.OnReset();
        eye.material.color = startColor;
    }
    
    public void EyeOn()
    {
        LTDescr down = LeanTween.value(eye.gameObject, startColor, bossColor, 1);
        down.setOnUpdateColor(UpdateTopColor);
    }
    
    public void BottomLightsOn()
    {
        // Tweened on the eye's GameObject as well; the callback applies each step's colour to
        // every bottom light.
        LTDescr down = LeanTween.value(eye.gameObject, startColor, bossColor, 1);
        down.setOnUpdateColor(UpdateBottomColor);
    }
    
    void UpdateTopColor(Color color)
    {
        eye.material.color = color;
    }
    
    void UpdateBottomColor(Color color)
    {
        for(int i=0;i<bottomLights.Length;i++)
        {
            bottomLights[i].material.color = color;
        }
    }
    
    void Update()
    {
        var position = transform.position;
        // Only x follows; y and z keep their scene values.
        position.x = OdiumBase.Instance.transform.position.x;
        transform.position = position;
    }
}
