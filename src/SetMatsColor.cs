/*
 * Recolors all mapped materials, the main camera background and its sun shafts from a named
 * palette, either instantly or blended over time. Awake picks the palette, and Start caches the
 * camera and applies it. A smooth change tweens from startColor toward targetColor and commits
 * targetColor to startColor when it finishes.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class SetMatsColor : MonoBehaviour {

    public PredefinedColor color;
    public bool force;

    Camera mainCam;
    SunShafts sunShafts;

    /// <summary>
    /// The palette picked in Awake, which ResetMatToStart restores.
    /// </summary>
    private PredefinedColor beginningColor;
    /// <summary>
    /// The palette last fully applied, and where each blend starts.
    /// </summary>
    private PredefinedColor startColor;
    private PredefinedColor targetColor;

    public PredefinedColor TargetColor
    {
        get {
            return targetColor;
        }
    }

	void Awake () {

        // With force set, the saved nightmare flag is cleared first, so the check below keeps the
        // inspector color.
        if(force == true)
            DataProvider.Instance.persistentData.nightmare = false;

        if(DataProvider.Instance.persistentData.nightmare == true)
            color = PredefinedColor.Nightmare;


        beginningColor = color;
        targetColor = beginningColor;

    }
	
	void Start () {
        // UpdateMaterials and UpdateColor use these cached references, so they need Start to have
        // run.
        mainCam = Camera.main;
        sunShafts = mainCam.GetComponent<SunShafts>();
        UpdateMaterials(color);
    }

    public void ResetMatToStart(){
        UpdateMaterials(beginningColor);
    }

    public void ChangeColorSmooth(PredefinedColor targetColor, float duration = 1f){
        UpdateMaterialsSmooth(targetColor, duration);
    }

    public void UpdateMaterials(PredefinedColor predefinedColor)
    {
        for (int i = 0; i < DataProvider.Instance.materialMappingDb.materialMappings.Length; i++)
        {
            // Each mapping holds one colorExtra key, and the palette color for that key is written
            // to all of the mapping's materials.
            Color color = DataProvider.Instance.colorDb.GetPredefinedColor(predefinedColor, DataProvider.Instance.materialMappingDb.materialMappings[i].colorExtra);

            for (int j = 0; j < DataProvider.Instance.materialMappingDb.materialMappings[i].materials.Length; j++){
                DataProvider.Instance.materialMappingDb.materialMappings[i].materials[j].color = color;
            }
        }

        // The same background color also tints the sun shafts.
        Color camBackgroundColor = DataProvider.Instance.colorDb.GetPredefinedColor(predefinedColor, "CamBackground");
        mainCam.backgroundColor = camBackgroundColor;
        sunShafts.sunColor = camBackgroundColor;
        startColor = predefinedColor;
    }

    public void UpdateMaterialsSmooth(PredefinedColor predefinedColor, float time = 0.5f)
    {
        targetColor = predefinedColor;
        // LeanTween feeds UpdateColor values from 0 to 1 over time seconds, then runs
        // CompleteColorChange.
        var tween = LeanTween.value(0f, 1f, time);
        tween.setOnUpdate(UpdateColor);
        tween.setOnComplete(CompleteColorChange);
    }

    private void CompleteColorChange()
    {
        startColor = targetColor;
    }

    public void UpdateColor(float value){
        for (int i = 0; i < DataProvider.Instance.materialMappingDb.materialMappings.Length; i++)
        {
            // Both ends are palette colors rather than what is on screen, since startColor changes
            // only when a tween completes; a value of 0.5 gives their midpoint.
            Color beforeColor = DataProvider.Instance.colorDb.GetPredefinedColor(startColor, DataProvider.Instance.materialMappingDb.materialMappings[i].colorExtra);
            Color targetColor = DataProvider.Instance.colorDb.GetPredefinedColor(this.targetColor, DataProvider.Instance.materialMappingDb.materialMappings[i].colorExtra);
            for (int j = 0; j < DataProvider.Instance.materialMappingDb.materialMappings[i].materials.Length; j++)
            {
                DataProvider.Instance.materialMappingDb.materialMappings[i].materials[j].color = Color.Lerp(beforeColor, targetColor, value);
            }
        }

        Color beforeCamColor = DataProvider.Instance.colorDb.GetPredefinedColor(startColor, "CamBackground");
        // After the loop, targetColor names the field again, not the loop's local Color.
        Color targetCamColor = DataProvider.Instance.colorDb.GetPredefinedColor(targetColor, "CamBackground");
        Color camcolor = Color.Lerp(beforeCamColor, targetCamColor, value);
        mainCam.backgroundColor = camcolor;
        sunShafts.sunColor = camcolor;
    }
}
