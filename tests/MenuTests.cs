/*
 * Drives the main menu scene through scripted input and checks what each screen shows and what it
 * writes to the save and settings. Each test starts from the host harness, optionally seeds
 * save.json before loading Menu2D, then alternates input commands passed to Do with frame or time
 * advances so animations and coroutines can finish before asserting. Visibility is judged by
 * whether an object named so is active in the scene. Some tests reset the engine and re-register
 * the scenes to simulate a restart, proving that a choice was written to disk rather than only
 * held in memory.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Unity's FindObjectsOfType returns only active objects by default, so a screen that has been
    /// deactivated counts as not visible here.
    /// </summary>
    static bool Visible(string name) => Object.FindObjectsOfType<GameObject>().Any(g => g.name == name);

    /// <summary>
    /// Must run before Load, because the menu reads save.json while the scene starts.
    /// </summary>
    void Save(string json) => File.WriteAllText(Path.Combine(dataPath, "save.json"), json);

    /// <summary>
    /// A save with Level1 passed once, with 3 coins, a 2600 highscore and its one secret found,
    /// armor skins 0 and 2 unlocked with 2 still marked new, and only trail 0 and cinematic 0
    /// unlocked.
    /// </summary>
    const string OnePassed = "{\"levelSaveData\":[{\"levelName\":\"Level1\",\"maxCoinsCollected\":3,\"highscore\":2600,\"passes\":1,\"collectedSecrets\":[true]}],"
        + "\"unlockedArmorSkins\":[0,2],\"newUnlockedArmorSkins\":[2],\"unlockedTrailSkins\":[0],\"newUnlockedTrailSkins\":[],\"unlockedCinematics\":[0]}";

    [Fact]
    public void ScreensSwitchOneAtATimeAndBackReturns()
    {
        // Screens swap in place: opening one deactivates the other, and going back restores the
        // start screen.
        Load("Menu2D");
        Do("click PlayButton");
        Assert.True(Visible("LevelSelectScreen"));
        Assert.False(Visible("StartScreen"));
        Do("press 8", "wait 0.1");
        Assert.True(Visible("StartScreen"));
        Assert.False(Visible("LevelSelectScreen"));

        var pages = Find<MenuScreens>("MenuPages");
        Do("click NextPage", "click NextPage");
        Assert.Equal(1, pages.currentScreen);
        Do("click PrevPage");
        Assert.Equal(0, pages.currentScreen);

        Do("click PlayButton");
        // The back button is invoked directly rather than by input, and two frames let the screen
        // switch settle.
        BackButton.Invoke();
        Engine.Frames(2);
        Assert.True(Visible("StartScreen"));

        // A button selected before its Start has run plays its select sound only from then on.
        var early = Build.Button("EarlyButton", GameObject.Find("StartScreen").transform, null);
        EventSystem.current.SetSelectedGameObject(early.gameObject);
        Engine.Frames(1);
        // Selecting another button first and then the early one produces a real selection change
        // after Start has run, which is what makes the sound play.
        Do("select PlayButton", "select EarlyButton");
        Assert.True(early.GetComponent<AudioSource>().isPlaying);

        // On the start screen Escape asks the application to quit instead of navigating back.
        Do("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LevelSelectShowsRecordsGoalsAndLocks()
    {
        // The seeded save drives every card below: level 1 shows its record, level 2 is unlocked
        // because level 1 has a pass, and later ones stay locked.
        Save(OnePassed);
        Load("Menu2D");
        Do("click PlayButton", "wait 0.2");
        var cards = Object.FindObjectsOfType<LevelCard>();
        Assert.Equal(4, cards.Length);
        Assert.Equal("2600", cards[0].scoreTxt.text);
        // Both goal icons are fully opaque because the seeded record has 3 coins and a 2600
        // highscore.
        Assert.Equal(1f, cards[0].coinsIcon.alpha);
        Assert.Equal(1f, cards[0].scoreIcon.alpha);
        Assert.True(cards[1].unlockedBody.activeSelf);
        Assert.True(cards[2].lockedBody.activeSelf);
        // A card with no passes shows this text in place of a score.
        Assert.Equal("Not completed", cards[1].scoreValueTxt.text);
        Assert.Equal(2, cards[1].difficultyList.list.Count(m => m.activeSelf));
        // The first level not passed is selected and its flames lit.
        Assert.Same(cards[1].gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        Assert.True(cards[1].flames.activeSelf);
        Assert.False(cards[0].flames.activeSelf);
        // Once the chosen card stands at the list's centre, the list comes to rest.
        cards[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(50, 50);
        Engine.Frames(1);
        Assert.Equal(Vector2.zero, cards[1].GetComponentInParent<SwipableLayoutGroup>().scrollRect.velocity);

        // Every goal met on level 1 unlocks its nightmare: the toggle redraws the cards from _nm records.
        Assert.True(Visible("NightmareButton"));
        // The toggle is stored in persistent data and hides cards whose nightmare is not
        // available, here card 1, while level 1 switches to its nightmare body.
        Do("click NightmareButton", "wait 0.5");
        Assert.True(Data.persistentData.nightmare);
        Assert.True(cards[0].nightmareBody.activeSelf);
        Assert.False(cards[1].gameObject.activeSelf);
        Assert.True(cards[0].unlockedBody.activeSelf);
        Assert.True(cards[2].lockedBody.activeSelf);
        // Toggling creates a Level1_nm record when none exists, so nightmare progress is kept
        // apart from the normal record.
        Assert.Contains(Data.playerDb.saveGame.levelSaveData, r => r.levelName == "Level1_nm");
    }

    [Fact]
    public void NightmareButtonHiddenUntilANightmareIsUnlocked()
    {
        Load("Menu2D");
        Do("click PlayButton", "wait 0.2");
        // Without the seed no level has all its goals met, so the toggle stays hidden.
        Assert.False(Visible("NightmareButton"));
    }

    [Fact]
    public void AnUnlockedCardLoadsItsLevelAndALockedOneDoesNot()
    {
        Load("Menu2D");
        // The third card is locked, so clicking it leaves the menu scene active even after a
        // second.
        Do("click PlayButton", "wait 0.2", "click LevelCard(Clone):2", "wait 1");
        Assert.Equal("Menu2D", SceneManager.GetActiveScene().name);
        Do("click LevelCard(Clone)", "wait 1");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        // A freshly loaded level waits in this state for the player before play begins.
        Assert.Equal(Game.State.Waiting, Game.state);
    }

    [Fact]
    public void LoadingScreenHoldsTheLevelUntilTapped()
    {
        Load("Menu2D");
        Do("click PlayButton", "wait 0.2", "click LoadButton", "wait 1");
        Assert.Equal("Menu2D", SceneManager.GetActiveScene().name);
        // The loading screen shows the band name and the level title on two lines while the level
        // is held back.
        Assert.Equal("The Odium Band\nFirst Light", Find<TMPro.TextMeshProUGUI>("LoadingLevel").text);
        Assert.True(Visible("TapButton"));
        Do("click TapButton", "wait 1");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OptionsApplySaveCancelAndTranslate()
    {
        Load("Menu2D");
        // Options row 8 is the language row; three steps right preview German on the menu at once,
        // before anything is saved.
        Do("click OptionsButton", "wait 0.5", "select OptionRow(Clone):8", "move right", "move right", "move right");
        Assert.Equal("Spielen", Find<TMPro.TextMeshProUGUI>("PlayButtonLabel").text);
        // Cancel restores the previous language on screen and leaves the stored setting at en-US.
        Do("click OptionsCancel", "wait 0.5");
        Assert.Equal("Play", Find<TMPro.TextMeshProUGUI>("PlayButtonLabel").text);
        Assert.Equal("en-US", Data.settingsDb.settings.language);

        // Row 6 applies antialiasing to the camera's image effect immediately.
        Do("click OptionsButton", "wait 0.5", "select OptionRow(Clone):6", "move right");
        Assert.True(Object.FindObjectOfType<UnityStandardAssets.ImageEffects.Antialiasing>().enabled);
        // Row 4 turns fullscreen off, the second slider sets music volume to 0.5, and one step
        // left on the language row lands on Chinese.
        Do("select OptionRow(Clone):4", "move left", "slide OptionSlider:1 0.5", "select OptionRow(Clone):8", "move left");
        Assert.Equal("中文", Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().Where(t => t.name == "OptionValue").Last().text);
        Do("press UISubmit", "wait 0.5");
        Data.soundDb.soundsMixer.audioMixer.GetFloat("musicVolume", out float db);
        // The mixer holds decibels, and 20·log10(0.5) is about -6.02, so the linear 0.5 reached
        // the mixer in dB.
        Assert.Equal(-6.02f, db, 1);

        // Resetting the engine and reloading proves that submit wrote the settings to disk.
        Engine.Reset();
        Program.RegisterScenes();
        Load("Menu2D");
        var s = Data.settingsDb.settings;
        // Chinese is stored under the code zh-CH.
        Assert.Equal(("zh-CH", false, 1, 0.5f), (s.language, s.fullscreen, s.antialiasing, s.musicVolume));
    }

    [Fact]
    public void GameSettingsAreKeptInSettingsBin()
    {
        Load("Menu2D");
        // A quality slider value of 0.5 gives the 960x540 screen size checked below once saved.
        Do("slide QualitySlider 0.5");
        Do("click ShakeToggle", "click DebugToggle", "click GameSettingsSave");
        Assert.Equal((960, 540), (Screen.width, Screen.height));

        // Reloading after a reset checks that the slider, toggles and render resolution came back
        // from storage.
        Engine.Reset();
        Program.RegisterScenes();
        Load("Menu2D");
        Assert.Equal(0.5f, Find<UnityEngine.UI.Slider>("QualitySlider").value);
        Assert.False(Find<UnityEngine.UI.Toggle>("ShakeToggle").isOn);
        Assert.True(GameSettingsInit.instance.getDebugMode());
        Assert.Equal("960x540", GameSettingsInit.settings.RenderResolution.ToString());

        // With Shake off, a level's camera does not shake.
        Load("Level1");
        var shake = CameraShake.Instance;
        shake.Boop(1, 0.5f, 0);
        Do("wait 0.1");
        // Boop is called with a strength, yet the camera stays at its start position because the
        // stored Shake setting is off.
        Assert.Equal(shake.startLocalPos, shake.transform.localPosition);
    }

    [Fact]
    public void CustomizeMarksSkinsSavesChoiceAndTheLevelWearsIt()
    {
        Save(OnePassed);
        Load("Menu2D");
        // Armor skin 2 is in the seeded new-unlocks list, so the badge shows on the start screen.
        Assert.True(Visible("NewUnlocksBadge"));
        Do("click CustomizeButton", "wait 0.3");
        var armors = Object.FindObjectsOfType<CustomizeChoice>().Where(c => c.skinType == SkinType.Armor).ToArray();
        // Icons follow the seeded unlocked list [0,2] and the new list [2].
        Assert.Equal(new[] { true, false, true }, armors.Select(c => c.unlockedIcon.activeSelf));
        Assert.Equal(new[] { false, false, true }, armors.Select(c => c.newIcon.activeSelf));

        Do("select ArmorChoice(Clone) -2", "wait 0.1");
        Assert.True(armors[0].flames.activeSelf);
        // Choosing the third armor and going back saves armorIdx 2, clears the new list for that
        // skin type and hides the badge.
        Do("select ArmorChoice(Clone) -3", "wait 0.1", "press 7", "click CustomizeBack", "wait 0.2");
        Assert.Equal(2, Data.playerDb.saveGame.armorIdx);
        Assert.Empty(Data.playerDb.saveGame.newUnlockedArmorSkins);
        Assert.False(Visible("NewUnlocksBadge"));

        SceneManager.LoadScene("Level1");
        Engine.Frames(3);
        var worn = OdiumBase.Instance.odiumPartsContainer.transform;
        // The level builds the player from the saved choice: armor index 2 gives the third armor
        // prefab and trail 0 the first trail.
        Assert.Equal(new[] { "Armor3(Clone)", "Trail1(Clone)" }, Enumerable.Range(0, worn.childCount).Select(i => worn.GetChild(i).name));
    }

    [Fact]
    public void CinematicsGalleryPlaysOnlyUnlockedOnes()
    {
        Save(OnePassed);
        Load("Menu2D");
        Do("click ExtrasButton", "click CinematicsButton", "wait 0.2");
        var tiles = Object.FindObjectsOfType<CinematicContainer>();
        // Only cinematic 0 is unlocked in the seed, so the first tile alone has its lock hidden.
        Assert.Equal(new[] { false, true, true }, tiles.Select(t => t.lockedGameobject.activeSelf));
        Do("click Cinematic(Clone):2", "wait 0.2");
        // Clicking a locked tile opens no viewer.
        Assert.False(Visible("CinematicViewScreen"));
        Do("click Cinematic(Clone)", "wait 0.2");
        Assert.True(Visible("CinematicViewScreen"));
        // After the clip has run for a while, the back input returns to the gallery and closes the
        // viewer.
        Do("wait 1.2", "press 4", "wait 0.2");
        Assert.True(Visible("CinematicsScreen"));
        Assert.False(Visible("CinematicViewScreen"));

        // The grid's cells and the spacing between them fill its rect.
        var grid = Find<UnityEngine.UI.GridLayoutGroup>("CinematicGrid");
        ((RectTransform)grid.transform).sizeDelta = new Vector2(400, 200);
        (grid.constraint, grid.constraintCount, grid.spacing) = (UnityEngine.UI.GridLayoutGroup.Constraint.FixedColumnCount, 4, new Vector2(10, 10));
        grid.SendMessage("OnRectTransformDimensionsChange");
        // With 4 fixed columns in a 400-wide rect and 10 spacing, each cell is (400 − 3·10) / 4 =
        // 92.5 wide.
        Assert.Equal(92.5f, grid.cellSize.x);
        (grid.constraint, grid.constraintCount) = (UnityEngine.UI.GridLayoutGroup.Constraint.FixedRowCount, 2);
        grid.SendMessage("OnRectTransformDimensionsChange");
        // With 2 fixed rows in a 200-high rect, each cell is (200 − 10) / 2 = 95 high.
        Assert.Equal(95f, grid.cellSize.y);
    }

    [Fact]
    public void CreditsReturnToTheMenuAndClearDataEmptiesTheSave()
    {
        Save(OnePassed);
        Load("Menu2D");
        Do("click ExtrasButton", "click CreditsButton", "wait 0.2");
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        Do("press 4", "wait 0.2");
        Assert.Equal("Menu2D", SceneManager.GetActiveScene().name);

        // The first clear is refused with the second answer, so the pass count must still be 1
        // before the dialog is opened again.
        Do("click ExtrasButton", "click ClearDataButton", "wait 0.4", "click Answer(Clone):2", "wait 0.5", "click ClearDataButton", "wait 0.4");
        Assert.Equal(1, Data.playerDb.saveGame.PassedLevels);
        Assert.Contains(Object.FindObjectsOfType<TMPro.TextMeshProUGUI>(), t => t.name == "NotificationText" && t.text == "Clear all data?");
        // The first answer confirms, which empties both the loaded save and save.json and returns
        // to the start screen.
        Do("click Answer(Clone)", "wait 0.5");
        Assert.Equal(0, Data.playerDb.saveGame.PassedLevels);
        Assert.DoesNotContain("Level1", File.ReadAllText(Path.Combine(dataPath, "save.json")));
        Assert.True(Visible("StartScreen"));
    }

    [Fact]
    public void ProjectsOwnLoadingAndNotificationTestsPass()
    {
        Load("Menu2D");
        // The counters are static and shared between tests, so they are cleared before the two
        // in-scene test components run.
        IntegrationTest.failures.Clear();
        IntegrationTest.passes = 0;
        new GameObject("LoadingTest").AddComponent<LoadingTest>();
        new GameObject("NotificationTest").AddComponent<NotificationTest>();
        Engine.Run(1.5f);
        Assert.Empty(IntegrationTest.failures);
        // Each component records one pass when it finishes, so both must have completed within 1.5
        // seconds.
        Assert.Equal(2, IntegrationTest.passes);
    }

    [Fact]
    public void LoadingModalStacksShowsAndHides()
    {
        Load("Menu2D");
        var modal = LoadingModal.Instance;
        // The count of 2 means two HideModal calls are needed; after the first the modal stays
        // fully shown with its text.
        modal.ShowModal("Saving", 2);
        modal.HideModal();
        Engine.Run(0.5f);
        Assert.Equal(1f, modal.canvasGroup.alpha);
        Assert.Equal("Saving", modal.loadingTxt.text);
        modal.HideModal();
        Engine.Run(0.5f);
        Assert.Equal(0f, modal.canvasGroup.alpha);
    }
}
