/*
 * Drives the tutorial score display. Each frame, mult01 scales the background's alpha and size and
 * the particle emission rate. The score is shown rounded to a whole number, and the combo charge
 * object shows while the player's multiplier is above 4. Show and Hide fade a canvas group over
 * 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityStandardAssets.ImageEffects;

public class TutorialScore : GameScreenBase {
    public TextMeshProUGUI scoreText;
    public GameObject comboCharge;

    public float score;
    public float mult01;
    public Image background;
    public ParticleSystem[] particleSystems;
    Color startBgColor;
    float startEmissionRate;

    ParticleSystem.EmissionModule[] emissionModules;
    ParticleSystem.MinMaxCurve emissionCurve;

    float lastUpdateTime;
    int originalFontSize = -1;

    public CanvasGroup canvasGroup;

    int scoreAnimId;

    // Use this for initialization
    void Start() {
        // Emission modules are structs bound to their particle systems, so they are cached once.
        // The first system's rate curve serves as the template, and its constant at start is the
        // base rate for all of them.
        emissionModules = new ParticleSystem.EmissionModule[particleSystems.Length];
        for (int i = 0; i < particleSystems.Length; i++) {
            emissionModules[i] = particleSystems[i].emission;
        }
        emissionCurve = emissionModules[0].rateOverTime;
        startBgColor = background.color;
        startEmissionRate = emissionCurve.constant;
    }

    void Update() {
        // Above a multiplier of 4 the alpha is boosted 1.7 times; for example, start alpha 0.5
        // with mult01 of 1 gives 0.85.
        background.color = new Color(startBgColor.r, startBgColor.g, startBgColor.b, startBgColor.a * mult01 * (OdiumBase.Instance.control.Multiplier > 4f ? 1.7f : 1f));
        emissionCurve.constant = startEmissionRate * mult01;
        for (int i = 0; i < particleSystems.Length; i++) {
            emissionModules[i].rateOverTime = emissionCurve;
        }
        if (lastUpdateTime + 0.03f < Time.unscaledTime) {
            scoreText.text = score.ToString("0");
        }
        if (OdiumBase.Instance.control.Multiplier > 4f) {
            comboCharge.SetActive(true);
        }
        else {
            comboCharge.SetActive(false);
        }
        background.transform.localScale = Vector3.Lerp(background.transform.localScale, Vector3.one * (1f + mult01 * 0.3f), Time.deltaTime * 10f);

    }

    public override void Show() {
        base.Show();
        LeanTween.alphaCanvas(canvasGroup, 1f, 0.3f);
    }

    public override void Hide() {
        base.Hide();
        LeanTween.alphaCanvas(canvasGroup, 0f, 0.3f);
    }
}
