/*
 * Button handlers shared by the level screens: retry, quit, main menu and next level. Start stores
 * the index of the active scene in levelDb by matching scene names. GoToNextLevel loads the
 * following entry, or Credits after the last one. The menu and next-level routines play the
 * shutter transition using realtime waits, so a zero timeScale cannot stall them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommonScreen : MonoBehaviour
{
    [HideInInspector]
    public int currentLevelIdx;
    
    // Start is called before the first frame update
    void Start()
    {
        // FindIndex gives -1 when no level matches, and GoToNextLevel would then load levels[0].
        currentLevelIdx = DataProvider.Instance.levelDb.levels.FindIndex(x => x.sceneName == SceneManager.GetActiveScene().name);
    }

    public void Retry()
    {
        // Both overlays are hidden before the reset so neither stays on screen.
        GameScreens.Instance.pauseScreen.Hide();
        GameScreens.Instance.endGameScreen.Hide();
        OdiumBase.Instance.ResetToBeginning();
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void MainMenu()
    {
        StartCoroutine(MainMenuCo());
    }

    IEnumerator MainMenuCo()
    {
        ShutterScreen.Instance.ShutterOut();
        yield return new WaitForSecondsRealtime(0.5f);
        OdiumBase.Instance.Quit();
    }

    public void NextLevel()
    {
        StartCoroutine(NextLevelCo());
    }

    IEnumerator NextLevelCo()
    {
        ShutterScreen.Instance.ShutterOut();
        yield return new WaitForSecondsRealtime(0.2f);
        ShutterScreen.Instance.ShowLoading();
        yield return new WaitForSecondsRealtime(0.3f);
        GoToNextLevel();
    }

    public void GoToNextLevel()
    {
        // If there are no more levels to load after the current one, loads the credits.
        if (DataProvider.Instance.levelDb.levels.Count > currentLevelIdx + 1)
        {
            // With three levels, index 1 loads levels[2]. Index 2 fails the test 3 > 3 and loads
            // Credits.
            SceneManager.LoadScene(DataProvider.Instance.levelDb.levels[currentLevelIdx + 1].sceneName);
        }
        else
        {
            // you win
            SceneManager.LoadScene("Credits");
        }
    }
}
