using UnityEngine;

/// <summary>
/// Start screen that waits for the start button and then begins play.
/// </summary>
public class WaitingGameScreen : GameScreenBase {
    public CanvasGroup canvasGroup;

    public void StartEvent() {
        // Only acts while waiting, so repeated presses after play starts do nothing, and only once the
        // player's start-up reset has run (it takes the save snapshot), so that reset cannot undo the start.
        if (Game.state == Game.State.Waiting && OdiumBase.Instance.startLevelSaveData != null) {
            Hide();
            OdiumBase.Instance.StartPlaying();
        }
    }

    public override void Hide() {
        base.Hide();
        LeanTween.alphaCanvas(canvasGroup, 0f, 0.3f);
    }

    public override void Show() {
        base.Show();
        LeanTween.alphaCanvas(canvasGroup, 1f, 0.3f);
    }

    public void Update() {
        // Button 4 on player 0 starts the game, ignored while time is scaled, as when paused.
        if (Rewired.ReInput.players.GetPlayer(0).GetButtonDown(4) && Time.timeScale == 1f) {
            StartEvent();
        }
    }
}
