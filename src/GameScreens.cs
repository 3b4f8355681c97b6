/*
 * Singleton that drives the in-level screens. Change records the previous screen and hides the
 * pause, waiting, end and pause-button screens. It then sets Game.state, timeScale and cursor
 * visibility for the requested type and shows the screens it needs. Awake registers the instance
 * and creates the options screen as a child, and Start enters Waiting.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Values are explicit, so screens keep their numbers if entries are reordered.
/// </summary>
public enum ScreenType
{
    Pause = 0,
    Waiting = 1,
    EndGame = 2,
    Playing = 3,
    Empty = 4,
}
public class GameScreens : Resettable
{
    [Header("Game Screens")]
    public PausedScreen pauseScreen;
    public GameScreenBase waitingScreen;
    public MapGameScreen mapScreen;
    public EndScreen endGameScreen;
    public ScoreGameScreen scoreGameScreen;
    public PauseQuitButtonGameScreen quitPauseButtonScreen;
    public GameObject endBgGo;
    public Image endBg;

    public GameObject optionsScreenPrefab;

    public ScreenType CurrentScreen { get; private set; }
    public ScreenType LastScreen { get; private set; }

    private static GameScreens _instance;
    public static GameScreens Instance
    {
        get
        {
            return _instance;
        }
    }

    public void SetEndBg(Sprite sprite)
    {
        endBgGo.SetActive(true);
        endBg.sprite = sprite;
    }

    /// <summary>
    /// Hides the end background set by SetEndBg.
    /// </summary>
    public override void OnReset()
    {
        base.OnReset();
        endBgGo.SetActive(false);
    }

    public void Change(ScreenType type)
    {
        // PausedScreen reads LastScreen to return to the earlier screen after resuming.
        LastScreen = CurrentScreen;
        CurrentScreen = type;

        pauseScreen.Hide();
        waitingScreen.Hide();
        endGameScreen.Hide();
        quitPauseButtonScreen.Hide();

        switch (type)
        {
            // Pause leaves timeScale as it was.
            case ScreenType.Pause:
                Game.state = Game.State.Paused;
                pauseScreen.Show();
                Cursor.visible = true;
                break;
            case ScreenType.Waiting:
                Game.state = Game.State.Waiting;
                Time.timeScale = 1;
                mapScreen.Hide();
                waitingScreen.Show();
                Cursor.visible = false;
                break;
            // Shows nothing itself and leaves endGameScreen hidden.
            case ScreenType.EndGame:
                mapScreen.Hide();
                Game.state = Game.State.EndGame;
                Time.timeScale = 1;
                scoreGameScreen.Hide();
                Cursor.visible = true;
                break;
            case ScreenType.Playing:
                Game.state = Game.State.Playing;
                Time.timeScale = 1;
                mapScreen.Show();
                scoreGameScreen.Show();
                Cursor.visible = false;
                break;
            // Changes neither Game.state nor timeScale, so a cinematic's timeScale of 0 stays in
            // place.
            case ScreenType.Empty:
                waitingScreen.Hide();
                mapScreen.Hide();
                scoreGameScreen.Hide();
                break;
        }
    }

    void Awake()
    {
        var optionsScreenGo = Instantiate(optionsScreenPrefab);

        // Passing false keeps the prefab's local position, rotation and scale under this parent.
        optionsScreenGo.transform.SetParent(transform, false);

        // Set in Awake, so other components can use Instance from their Start.
        _instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Change(ScreenType.Waiting);
    }

}
