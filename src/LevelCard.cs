/*
 * Drives one card on the level select screen. SetLevelData fills in the level's static look: the
 * title key, the screenshot, the goal thresholds, the boss background and the normal or nightmare
 * visuals. It also hides the card for levels flagged hideNightmare while nightmare mode is on.
 * SetMenuData fills in the player's progress: the lock state, the best results and which goal
 * icons are lit. Start calls SetLevelData, LevelCardsList calls SetMenuData and calls both when
 * toggling nightmare, and RunLevel loads the level behind a shutter only if SetMenuData marked the
 * card unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class LevelCard : MonoBehaviour
{
  public TextMeshProUGUI lvlText;
  public TextMeshProUGUI scoreText;
  public TextMeshProUGUI nightmareScoreText;
  public TranslateText translateText;
  public GameObject scoreContainer;

  public GameObject normalBg;
  public GameObject nightmareBg;
  public GameObject normalBody;
  public GameObject nightmareBody;
  public GameObject unlockedBody;
  public GameObject lockedBody;

  public GameObject flames;
  public GameObject bossBg;

  public TextMeshProUGUI scoreTitleTxt;
  public TextMeshProUGUI scoreValueTxt;
  public CanvasGroup scoreCanvas;

  public CanvasGroup coinsIcon;
  public CanvasGroup scoreIcon;
  public CanvasGroup secretsIcon;
  public TextMeshProUGUI scoreTxtMain;
  public TextMeshProUGUI coinTresholdTxt;
  public TextMeshProUGUI scoreTresholdTxt;
  public TextMeshProUGUI secretTresholdTxt;

  public TextMeshProUGUI coinsTxt;
  public TextMeshProUGUI scoreTxt;
  public TextMeshProUGUI secretsTxt;

  public DifficultyList difficultyList;
  public Image levelImage;

  public bool forceUnlocked;

  [HideInInspector]
  public LevelCardsList levelCardsList;
  [HideInInspector]
  public int levelIdx;
  /// <summary>
  /// level is assigned by both SetLevelData and SetMenuData, while unlocked is set only in
  /// SetMenuData, so RunLevel does nothing until SetMenuData has run.
  /// </summary>
  private LevelData level;
  private int newScore;
  private bool unlocked;

  /// <summary>
  /// Sprite asset holder currently shown on the card; it is disposed before being replaced and
  /// again in OnDestroy.
  /// </summary>
  private NonPreloadAssetSprite npLevelScreen;

  // set data based on level
  public void SetLevelData()
  {
    level = DataProvider.Instance.levelDb.levels[levelIdx];

    if (level.hideNightmare && DataProvider.Instance.persistentData.nightmare)
    {
      gameObject.SetActive(false);
      return;
    }
    else
    {
      gameObject.SetActive(true);
    }

    difficultyList.UpdateCurrentIdx(levelIdx);

    translateText.key = level.musicTitle;
    translateText.UpdateTranslation();

    // The card can be refreshed again when nightmare mode toggles, so the previously held sprite
    // is released before another is taken.
    if (npLevelScreen != null)
    {
      npLevelScreen.Dispose();
    }

    npLevelScreen = DataProvider.Instance.persistentData.nightmare ? level.nightmareLevelSprite : level.levelSprite;
    levelImage.sprite = npLevelScreen.GetAsset();

    coinTresholdTxt.text = level.numCoins.ToString("0");
    scoreTresholdTxt.text = level.scoreTreshold.ToString("0");
    secretTresholdTxt.text = level.numSecrets.ToString("0");

    bossBg.SetActive(level.isBoss);

    normalBody.SetActive(!DataProvider.Instance.persistentData.nightmare);
    nightmareBody.SetActive(DataProvider.Instance.persistentData.nightmare);

    normalBg.SetActive(!DataProvider.Instance.persistentData.nightmare);
    nightmareBg.SetActive(DataProvider.Instance.persistentData.nightmare);
  }

  // called from the level selection screen
  public void SetMenuData()
  {
    var levelSaveData = DataProvider.Instance.playerDb.saveGame.GetLevelData(DataProvider.Instance.levelDb.levels[levelIdx].sceneName, true);

    level = DataProvider.Instance.levelDb.levels[levelIdx];

    if (DataProvider.Instance.persistentData.nightmare)
    {
      unlocked = DataProvider.Instance.playerDb.saveGame.CheckNightmareUnlocked(DataProvider.Instance.levelDb.levels[levelIdx].sceneName);
    }
    else
    {
      // In normal mode every level up to and including PassedLevels is open; with PassedLevels =
      // 2, indices 0, 1 and 2 are unlocked.
      unlocked = levelIdx <= DataProvider.Instance.playerDb.saveGame.PassedLevels || forceUnlocked; 
    }

    lockedBody.SetActive(!unlocked);
    unlockedBody.SetActive(unlocked);

    // All three goal icons start dimmed at 0.3, and each is lit only when its saved best reaches
    // the level's threshold.
    coinsIcon.alpha = 0.3f;
    scoreIcon.alpha = 0.3f;
    secretsIcon.alpha = 0.3f;

    // A level with no recorded passes shows "not_completed" instead of stats.
    if (levelSaveData.passes > 0)
    {
      scoreText.text = levelSaveData.highscore.ToString("0");
      nightmareScoreText.text = levelSaveData.highscore.ToString("0");

      coinsTxt.text = levelSaveData.maxCoinsCollected.ToString("0");
      scoreTxt.text = levelSaveData.highscore.ToString("0");
      secretsTxt.text = levelSaveData.CollectedSecretsCount.ToString("0");

      if (levelSaveData.maxCoinsCollected >= level.numCoins)
      {
        coinsIcon.alpha = 1;
      }

      if (levelSaveData.highscore >= level.scoreTreshold)
      {
        scoreIcon.alpha = 1;
      }

      if (levelSaveData.CollectedSecretsCount >= level.numSecrets)
      {
        secretsIcon.alpha = 1;
      }
    }
    else
    {
      scoreTitleTxt.text = string.Empty;
      scoreValueTxt.text = TranslationProvider.Instance.GetTranslation("not_completed");
      nightmareScoreText.text = TranslationProvider.Instance.GetTranslation("not_completed");

      coinsTxt.text = string.Empty;
      scoreTxt.text = string.Empty;
      secretsTxt.text = string.Empty;

      // For levels beyond the next playable one, the thresholds written by SetLevelData are
      // blanked as well; this check uses PassedLevels in both modes.
      if (levelIdx > DataProvider.Instance.playerDb.saveGame.PassedLevels)
      {
        coinTresholdTxt.text = string.Empty;
        scoreTresholdTxt.text = string.Empty;
        secretTresholdTxt.text = string.Empty;
      }
    }
  }

  public void Deselected()
  {
    flames.SetActive(false);
  }

  public void Selected()
  {
    flames.SetActive(true);
  }

  /// <summary>
  /// Releases the sprite asset when the card is destroyed.
  /// </summary>
  public void OnDestroy()
  {
    if (npLevelScreen != null)
    {
      npLevelScreen.Dispose();
    }
  }

  // called from button
  public void RunLevel()
  {
    if (unlocked)
    {
      StartCoroutine(RunLevelCo());
    }
  }

  IEnumerator RunLevelCo()
  {
    // Sets the screen's starting flag before the shutter animation begins.
    levelCardsList.levelSelectScreen.starting = true;

    ShutterScreen.Instance.ShutterOut();

    // The shutter gets 0.2 s, the loading display gets another 0.3 s, and then the level's scene
    // is loaded by name.
    yield return new WaitForSeconds(0.2f);

    ShutterScreen.Instance.ShowLoading();

    yield return new WaitForSeconds(0.3f);

    SceneManager.LoadScene(level.sceneName);
  }

  void Start()
  {
    SetLevelData();
  }
}
