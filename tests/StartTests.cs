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
        Data.playerDb.UpdateSave();

        Engine.Reset();
        Program.RegisterScenes();
        Load("Menu2D");

        var loaded = Data.playerDb.saveGame.GetLevelData("Level1");
        Assert.Equal(2, loaded.passes);
        Assert.Equal(1234, loaded.highscore);
        Assert.Equal(1, Data.playerDb.saveGame.PassedLevels);
    }

    [Fact]
    public void MenuStartsTranslatedAndResendsRecordsToSteam()
    {
        Load("Menu2D");
        Data.playerDb.saveGame.GetLevelData("Level1").passes = 1;
        Data.playerDb.saveGame.GetLevelData("Level1").highscore = 900;

        string screen = Program.Show();
        Assert.Contains("<StartScreen>", screen);
        Assert.Contains("PlayButtonLabel: \"Play\"", screen);
        Assert.DoesNotContain("<LevelSelectScreen>", screen);
        Assert.Equal("en-US", Data.settingsDb.settings.language);
        Assert.True(OneSignal.initialized);

        Do("wait 3.5");
        var steam = SteamProvider.Instance.Client;
        Assert.Contains("firstlight", steam.Achievements.Unlocked);
        Assert.Equal(900, steam.Leaderboards["Level1"].Scores.Last());
    }
}
