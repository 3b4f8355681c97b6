// Stand-in for Unity's Standard Assets image effects: sun shafts, depth of field and antialiasing keep their settings;
// nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour { }
    public class SunShafts : PostEffectsBase { public Color sunColor = Color.white; }
    public class DepthOfField : PostEffectsBase { }
    public enum AAMode { FXAA2, FXAA3Console, FXAA1PresetA, FXAA1PresetB, NFAA, SSAA, DLAA }
    public class Antialiasing : PostEffectsBase { public AAMode mode; }
}
