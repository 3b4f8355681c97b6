/*
 * Level results screen. Show fades it in and runs ShowCo, which starts the theme music quietly and
 * fills the LevelCard. It dims goal icons not met in the save data from level start. In normal
 * mode it counts up coins, then secrets, then score, each time flying the shared number into its
 * icon and lighting the icon when this run meets the goal. Nightmare mode counts only the
 * nightmare score. It ends by showing any skin or nightmare unlocks and raising the music.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScreen : GameScreenBase
{
    public LevelCard levelCard;
    public GameObject powerAnim;
    public CanvasGroup cGroup;

    public GameObject continueButton;
    public GameObject retryButton;

    public AudioSource scoreAppearance;
    public AudioSource appearingScoreAudio;
    public AudioSource countAudio;
    public AudioSource blastAudio;
    public AudioSource finalScoreAudio;
    public AudioSource themeMusic;
    Vector3 defaultScorePosition;

    public UnlockOverlay unlockOverlay;

    public float inactiveAlpha = 0.3f;

    private void Start()
    {
        // Captured once. ShowCo moves scoreValueTxt back here after each fly-out tween.
        defaultScorePosition = levelCard.scoreValueTxt.transform.position;
        // With the continue button hidden, ShowCo selects the retry button instead.
        if(DataProvider.Instance.persistentData.nightmare)
        {
            continueButton.SetActive(false);
        }
        
    }

    public override void Show()
    {
        base.Show();
        // Ignores timeScale. ShowCo, started right after, sets alpha back to 0 and fades it in
        // over one second.
        LeanTween.alphaCanvas(cGroup, 1, 0.3f).setIgnoreTimeScale(true);
        cGroup.interactable = true;
        cGroup.blocksRaycasts = true;
        StartCoroutine(ShowCo());        
    }

    public IEnumerator ShowCo()
    {
        // Music starts silent and tweens to 0.1. It is raised to 0.35 at the end of ShowCo.
        themeMusic.volume = 0;
        themeMusic.Play();
        var musicDescr = LeanTween.value(0, 0.1f, 0.3f);
        musicDescr.setOnUpdate(UpdateMusicVolume);
        powerAnim.SetActive(false);
        cGroup.alpha = 0;
        appearingScoreAudio.Play();
        LeanTween.alphaCanvas(cGroup, 1, 1);
        // Setup cards
        int levelIdx = DataProvider.Instance.levelDb.GetLevelIdx(SceneManager.GetActiveScene().name);
        levelCard.levelIdx = levelIdx;
        levelCard.SetLevelData();

        // Adjust alpha to show if any requirment has not been met
        LevelData levelData = DataProvider.Instance.levelDb.GetLevelData(SceneManager.GetActiveScene().name);
        // Uses the records saved before this run. A goal met earlier shows at alpha 1, any other
        // at inactiveAlpha, for example 0.3. Later steps raise an icon when this run meets its
        // goal.
        levelCard.coinsIcon.alpha = (OdiumBase.Instance.startLevelSaveData.maxCoinsCollected >= levelData.numCoins ? 1 : inactiveAlpha);
        levelCard.scoreIcon.alpha = (OdiumBase.Instance.startLevelSaveData.highscore >= levelData.scoreTreshold? 1 : inactiveAlpha);
        levelCard.secretsIcon.alpha = (OdiumBase.Instance.startLevelSaveData.CollectedSecretsCount >= levelData.numSecrets? 1 : inactiveAlpha);

        // Setup root stuff
        levelCard.coinsTxt.alpha = 0;
        levelCard.scoreTxt.alpha = 0;
        levelCard.secretsTxt.alpha = 0;
        levelCard.scoreCanvas.alpha = 0;

        // Reset values
        UpdateScore(0);
        UpdateCoins(0);
        UpdateSecrets(0);

        UpdateNightmareScore(0);

        // In nightmare mode continueButton is inactive, so selection falls to retryButton.
        if(continueButton.activeSelf) {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(continueButton);
        }
        else    {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(retryButton);
        }
                

        TranslateText translateTxt = levelCard.scoreTitleTxt.GetComponent<TranslateText>();
        yield return new WaitForSeconds(1f);
        if(!DataProvider.Instance.persistentData.nightmare)
        {
            // Sets the shared title's translation key, then refreshes its text.
            translateTxt.key = "orbs";
            translateTxt.UpdateTranslation();
            scoreAppearance.Play();
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 1, 0.3f);
            yield return new WaitForSeconds(0.3f);
            // Score appearance
            if (ScoreManager.Instance.CollectedCoins > 0)
            {
                countAudio.Play();
            }
            // Tweens a float from 0 to the coin count over 0.5 s. UpdateCoins writes each step,
            // rounded, into both coinsTxt and the big scoreValueTxt, so 7 coins climb from 0 to 7.
            var descr = LeanTween.value(0, ScoreManager.Instance.CollectedCoins, 0.5f);
            descr.setOnUpdate(UpdateCoins);

            // Display blast and move icon to Root values
            yield return new WaitForSeconds(1f);
            // Flies the shared number into the coin icon while shrinking it to 0.1 and fading the
            // score canvas.
            LeanTween.move(levelCard.scoreValueTxt.gameObject, levelCard.coinsIcon.transform.position, 0.3f);
            LeanTween.scale(levelCard.scoreValueTxt.gameObject, Vector2.one * 0.1f, 0.3f);
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 0, 0.3f);
            yield return new WaitForSeconds(0.4f);

            // Reset values
            levelCard.scoreValueTxt.text = "0";
            levelCard.scoreValueTxt.transform.position = defaultScorePosition;
            levelCard.scoreValueTxt.transform.localScale = Vector2.one;

            // Appear root values
            levelCard.coinsTxt.alpha = 1;

            // Counts goals met in this run, checked against GameInitializator's level data rather
            // than the saved records.
            int totalCogs = 0;
            if (ScoreManager.Instance.CollectedCoins >= GameInitializator.Instance.levelData.numCoins)
            {
                blastAudio.Play();
                levelCard.coinsIcon.alpha = 1;
                totalCogs++;
            }

            // Scores appearance
            yield return new WaitForSeconds(0.3f);
            translateTxt.key = "secrets";
            translateTxt.UpdateTranslation();
            scoreAppearance.Play();
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 1, 0.3f);
            yield return new WaitForSeconds(0.3f);
            // Secrets holds booleans, and only true entries count. For example, {true, false,
            // true} gives 2.
            int collectedSecrets = ScoreManager.Instance.Secrets.Count((x) => x);
            if (collectedSecrets > 0)
            {
                countAudio.Play();
            }
            descr = LeanTween.value(0, collectedSecrets, 0.5f);
            descr.setOnUpdate(UpdateSecrets);

            // Display blast and move icon to Root values
            yield return new WaitForSeconds(1f);
            LeanTween.move(levelCard.scoreValueTxt.gameObject, levelCard.secretsIcon.transform.position, 0.3f);
            LeanTween.scale(levelCard.scoreValueTxt.gameObject, Vector2.one * 0.1f, 0.3f);
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 0, 0.3f);
            yield return new WaitForSeconds(0.4f);

            // Reset values
            levelCard.scoreValueTxt.text = "0";
            levelCard.scoreValueTxt.transform.position = defaultScorePosition;
            levelCard.scoreValueTxt.transform.localScale = Vector2.one;

            // Appear root values
            levelCard.secretsTxt.alpha = 1;

            if (collectedSecrets >= GameInitializator.Instance.levelData.numSecrets)
            {
                blastAudio.Play();
                levelCard.secretsIcon.alpha = 1;
                totalCogs++;
            }

            // Scores appearance
            yield return new WaitForSeconds(0.3f);
            translateTxt.key = "score";
            translateTxt.UpdateTranslation();
            scoreAppearance.Play();
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 1, 0.3f);
            yield return new WaitForSeconds(0.3f);
            if (ScoreManager.Instance.Score > 0)
            {
                countAudio.Play();
            }
            descr = LeanTween.value(0, ScoreManager.Instance.Score, 0.5f);
            descr.setOnUpdate(UpdateScore);

            // Display blast and move icon to Root values
            yield return new WaitForSeconds(1f);
            LeanTween.move(levelCard.scoreValueTxt.gameObject, levelCard.scoreIcon.transform.position, 0.3f);
            LeanTween.scale(levelCard.scoreValueTxt.gameObject, Vector2.one * 0.1f, 0.3f);
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 0, 0.3f);
            yield return new WaitForSeconds(0.4f);

            // Reset values
            levelCard.scoreValueTxt.transform.position = defaultScorePosition;
            levelCard.scoreValueTxt.transform.localScale = Vector2.one;

            // Appear root values
            levelCard.scoreTxt.alpha = 1;
            if (ScoreManager.Instance.Score >= GameInitializator.Instance.levelData.scoreTreshold)
            {
                blastAudio.Play();
                levelCard.scoreIcon.alpha = 1;
                totalCogs++;
            }

            // Power up anim
            yield return new WaitForSeconds(0.6f);
            // powerAnim appears only when all three goals were met in this run.
            if (totalCogs == 3)
            {
                powerAnim.SetActive(true);
            }
            finalScoreAudio.Play();

            // Final score
            translateTxt.key = "final_score";
            translateTxt.UpdateTranslation();
            scoreAppearance.Play();
            LeanTween.alphaCanvas(levelCard.scoreCanvas, 1, 0.3f);

        } else {
            if(ScoreManager.Instance.Score > 0)
            {
                countAudio.Play();
            }
            // Nightmare mode counts only the score, into nightmareScoreText.
            var descr = LeanTween.value(0, ScoreManager.Instance.Score, 0.5f);
            descr.setOnUpdate(UpdateNightmareScore);
            yield return new WaitForSeconds(1f);
        }

        // Each unlock shows for 1.5 s, then hides, with a 0.3 s gap. The overlay closes
        // afterwards.
        if (OdiumBase.Instance.UnlockedSkin || OdiumBase.Instance.UnlockedNightmare)
        {
            unlockOverlay.Show();
            
            if (OdiumBase.Instance.UnlockedSkin)
            {
                unlockOverlay.ShowUnlock(UnlockType.Skin);
                scoreAppearance.Play();
                yield return new WaitForSeconds(1.5f);
                unlockOverlay.HideUnlocks();
                yield return new WaitForSeconds(0.3f);
            }

            
            if (OdiumBase.Instance.UnlockedNightmare)
            {
                unlockOverlay.ShowUnlock(UnlockType.Nightmare);
                scoreAppearance.Play();
                yield return new WaitForSeconds(1.5f);
                unlockOverlay.HideUnlocks();
                yield return new WaitForSeconds(0.3f);
            }

            unlockOverlay.Hide();
        }
        yield return new WaitForSeconds(1f);

        // Tweens from whatever volume the music has reached up to 0.35.
        musicDescr = LeanTween.value(themeMusic.volume, 0.35f, 0.3f);
        musicDescr.setOnUpdate(UpdateMusicVolume);
    }

    void UpdateMusicVolume(float value)
    {
        themeMusic.volume = value;
    }

    void UpdateScore(float value)
    {
        // The format "0" rounds to a whole number, so 12.6 shows as "13".
        levelCard.scoreTxt.text = value.ToString("0");
        levelCard.scoreValueTxt.text = value.ToString("0");
    }
    
    void UpdateNightmareScore(float value)
    {
        levelCard.nightmareScoreText.text = value.ToString("0");
    }

    void UpdateCoins(float value)
    {
        levelCard.coinsTxt.text = value.ToString("0");
        levelCard.scoreValueTxt.text = value.ToString("0");
    }

    void UpdateSecrets(float value)
    {
        levelCard.secretsTxt.text = value.ToString("0");
        levelCard.scoreValueTxt.text = value.ToString("0");
    }

    public override void Hide()
    {
        // GameScreens.Change hides this screen on every switch, so Hide can run before the screen
        // was ever shown.
        if(cGroup != null) {
            cGroup.interactable = false;
            cGroup.blocksRaycasts = false;
            LeanTween.alphaCanvas(cGroup, 0, 0.3f).setIgnoreTimeScale(true);
        }

        base.Hide();        
    }
}
