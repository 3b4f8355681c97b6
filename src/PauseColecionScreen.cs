/*
 * Fills the pause screen's collection panel. It takes targets from the active scene's level data,
 * dims each icon unless its goal was met in the records from level start, and shows current counts
 * from ScoreManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class PauseColecionScreen : GameScreenBase
{
    public TextMeshProUGUI coins;
    public TextMeshProUGUI maxCoins;
    public TextMeshProUGUI score;
    public TextMeshProUGUI maxScore;
    public TextMeshProUGUI secrets;
    public TextMeshProUGUI maxSecrets;

    public CanvasGroup coinsIcon;
    public CanvasGroup scoreIcon;
    public CanvasGroup secretsIcon;

    public float inactiveAlpha = 0.3f;

    public void PauseUpdate()
    {
        LevelData levelData = DataProvider.Instance.levelDb.GetLevelData(SceneManager.GetActiveScene().name);

        maxCoins.text = levelData.numCoins.ToString();
        maxScore.text = levelData.scoreTreshold.ToString();
        maxSecrets.text = levelData.numSecrets.ToString();

        // With numCoins 10 and 8 coins saved, the icon shows at inactiveAlpha, for example 0.3.
        coinsIcon.alpha = (OdiumBase.Instance.startLevelSaveData.maxCoinsCollected >= levelData.numCoins ? 1 : inactiveAlpha);
        scoreIcon.alpha = (OdiumBase.Instance.startLevelSaveData.highscore >= levelData.scoreTreshold ? 1 : inactiveAlpha);
        secretsIcon.alpha = (OdiumBase.Instance.startLevelSaveData.CollectedSecretsCount >= levelData.numSecrets ? 1 : inactiveAlpha);

        coins.text = ScoreManager.Instance.CollectedCoins.ToString();
        // The score is a float, rounded here to a whole number.
        score.text = ScoreManager.Instance.Score.ToString("0");
        secrets.text = ScoreManager.Instance.CollectedSecrets.ToString();
    }
}
