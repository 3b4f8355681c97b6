/*
 * Covers game start-up: save records must survive an engine restart, and the menu must open on the
 * start screen in English and push stored progress to the Steam client. The restart pattern resets
 * the engine, re-registers the scenes and reloads Menu2D, so only what was written to disk can
 * survive.
 */
using UnityEngine;
using System.Linq;
using Xunit;

public class StartTests : HostTest
{
    [Fact]
    public void SaveRecordsSurviveARestart()
    {
        Load("Menu2D");
        var record = Data.playerDb.saveGame.GetLevelData("Level1");
        record.passes = 2;
        record.highscore = 1234;
        // UpdateSave writes the edited record to disk; without it the reset below would discard
        // the change.
        Data.playerDb.UpdateSave();

        Engine.Reset();
        Program.RegisterScenes();
        Load("Menu2D");

        var loaded = Data.playerDb.saveGame.GetLevelData("Level1");
        Assert.Equal(2, loaded.passes);
        Assert.Equal(1234, loaded.highscore);
        // One level with passes counts as one passed level.
        Assert.Equal(1, Data.playerDb.saveGame.PassedLevels);
    }

    [Fact]
    public void MenuStartsTranslatedAndResendsRecordsToSteam()
    {
        Load("Menu2D");
        // Every level's goals, and each nightmare that is not hidden, are done.
        var save = Data.playerDb.saveGame;
        foreach (var level in Data.levelDb.levels)
        {
            var record = save.GetLevelData(level.sceneName);
            (record.passes, record.highscore) = (1, level.scoreTreshold + 1);
            record.collectedSecrets = Enumerable.Repeat(true, level.numSecrets).ToArray();
            if (!level.hideNightmare)
                save.levelSaveData.Add(new SaveLevelData { levelName = level.sceneName + "_nm", passes = 1, collectedSecrets = new bool[0] });
        }

        // Show renders the current screen as text, which the asserts search by tag and by label.
        string screen = Program.Show();
        Assert.Contains("<StartScreen>", screen);
        Assert.Contains("PlayButtonLabel: \"Play\"", screen);
        Assert.DoesNotContain("<LevelSelectScreen>", screen);
        Assert.Equal("en-US", Data.settingsDb.settings.language);
        Assert.True(OneSignal.initialized);

        // The records are sent to Steam after a delay, so the test waits 3.5 seconds.
        Do("wait 3.5");
        var steam = SteamProvider.Instance.Client;
        Assert.Contains("firstlight", steam.Achievements.Unlocked);
        Assert.Contains("crownofhate", steam.Achievements.Unlocked);
        // Level1's highscore was set to its threshold plus one, so 2501 means a threshold of 2500
        // reached the leaderboard.
        Assert.Equal(2501, steam.Leaderboards["Level1"].Scores.Last());
    }
}
