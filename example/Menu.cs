// The host's Menu2D scene (build index 0), built in code with the game's own components and wired as the scene
// file would wire them.
using Facepunch.Steamworks;
using Rewired.Integration.UnityUI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityStandardAssets.ImageEffects;
using static Build;

public static class Menu
{
    /// <summary>The objects every scene needs: data, translations, Steam and the shutter (kept across scenes, so made
    /// only by the first scene that runs), and the event system.</summary>
    public static void Common()
    {
        // The event system is made on every call, before the early return, so each scene gets its
        // own.
        var es = Obj("EventSystem");
        es.AddComponent<EventSystem>();
        es.AddComponent<RewiredStandaloneInputModule>();
        // Once a DataProvider exists, everything below is skipped, and a later scene gets only the
        // event system from this method.
        if (DataProvider.Instance != null) return;
        var dataGo = Obj("DataProvider");
        var data = dataGo.AddComponent<DataProvider>();
        data.playerDb = dataGo.AddComponent<PlayerDB>();
        data.settingsDb = dataGo.AddComponent<SettingsDB>();
        // ColorDB is a component filled from ColorDB.json. The other databases are loaded as
        // assets by name.
        data.colorDb = Data(dataGo.AddComponent<ColorDB>(), "ColorDB");
        data.skinDb = Resources.Load<SkinDB>("SkinDB");
        data.levelDb = Resources.Load<LevelDB>("LevelDB");
        data.translationDb = Resources.Load<TranslationDB>("TranslationDB");
        data.languagesDb = Resources.Load<LanguagesDB>("LanguagesDB");
        data.soundDb = Resources.Load<SoundDB>("SoundDB");
        data.materialMappingDb = Resources.Load<MaterialMappingDB>("MaterialMappingDB");
        data.buttonIconDb = Resources.Load<ButtonIconDB>("ButtonIconDB");
        data.cinematicsDb = Resources.Load<CinematicsDB>("CinematicsDB");

        Add<TranslationProvider>("TranslationProvider");
        Add<SteamProvider>("SteamProvider").appId = 480;

        var shutterGo = Obj("Shutter");
        var shutter = shutterGo.AddComponent<ShutterScreen>();
        shutter.canvasGroup = Group(shutterGo);
        // The shutter's loading indicator starts inactive and carries a translated "loading" text.
        shutter.loading = Obj("ShutterLoading", shutterGo.transform, false);
        Translated("ShutterLoadingText", shutter.loading.transform, "loading");
    }

    public static Camera Camera()
    {
        var camGo = Obj("Main Camera");
        // The MainCamera tag lets Camera.main find this camera.
        camGo.tag = "MainCamera";
        camGo.transform.position = new Vector3(0, 0, -10);
        var cam = camGo.AddComponent<Camera>();
        // Build2D reads this Animator back through GetComponent for the start screen's camera
        // animator.
        camGo.AddComponent<Animator>();
        camGo.AddComponent<SunShafts>();
        camGo.AddComponent<DepthOfField>();
        camGo.AddComponent<Antialiasing>();
        return cam;
    }

    /// <summary>
    /// Builds the options screen through Engine.Prefab. Both Build2D and Level.Screens call it.
    /// </summary>
    public static GameObject OptionsPrefab() => Engine.Prefab("Options", optionsGo =>
    {
        var options = optionsGo.AddComponent<OptionsScreen>();
        // Options start hidden at alpha 0 and non-interactive.
        options.canvasGroup = Group(optionsGo, 0, false);
        options.animateSpeed = 3;
        options.optionsList = Obj("OptionsList", optionsGo.transform).transform;
        options.OptionRowPrefab = Engine.Prefab("OptionRow", row =>
        {
            var r = row.AddComponent<OptionsRow>();
            r.optionNameTrans = Translated("OptionName", row.transform, "");
            r.currentTrans = Translated("OptionValue", row.transform, "");
            r.slider = Add<Slider>("OptionSlider", row.transform);
            // Slider changes reach the row's OnUpdateSlider, and the two arrow buttons call Prev
            // and Next.
            r.slider.onValueChanged.AddVoidPersistentListener(r.OnUpdateSlider);
            r.arrows = Obj("OptionArrows", row.transform);
            Button("PrevArrow", r.arrows.transform, r.Prev);
            Button("NextArrow", r.arrows.transform, r.Next);
        });
        // Button registers SaveOptions first. UnityEvent calls listeners in the order added, so
        // HideOptions runs after the save. Cancel follows the same order.
        Button("OptionsSave", optionsGo.transform, options.SaveOptions, "save").onClick.AddListener(options.HideOptions);
        Button("OptionsCancel", optionsGo.transform, options.CancelOptions, "cancel").onClick.AddListener(options.HideOptions);
    });

    /// <summary>
    /// Every screen is a child of "Screens" in creation order. The ScreenManager is added only
    /// after all of them exist.
    /// </summary>
    public static void Build2D()
    {
        Common();
        var cam = Camera();
        var steamAndCloud = Obj("Services");
        steamAndCloud.AddComponent<AchievementsUnlocker>();
        steamAndCloud.AddComponent<Login>();
        Add<OneSignalManager>("OneSignal").appId = "menu-app";

        var canvas = Obj("Canvas").transform;
        var screensGo = Obj("Screens", canvas);
        var st = screensGo.transform;

        // Start screen
        var start = Screen<StartScreen>("StartScreen", st);
        start.mainCam = cam;
        start.cameraAnimator = cam.GetComponent<Animator>();
        Translated("Title", start.transform, "title");
        var pagesGo = Obj("MenuPages", start.transform);
        var pages = pagesGo.AddComponent<MenuScreens>();
        pages.scrollSpeed = 5;
        // Two pages, each with one arrow image. The NextPage and PrevPage buttons step between
        // them.
        pages.menuScreens = new MenuScreen[2];
        for (int i = 0; i < 2; i++)
        {
            pages.menuScreens[i] = Add<MenuScreen>("Page" + (i + 1), pagesGo.transform);
            pages.menuScreens[i].arrows = new MaskableGraphic[] { Add<Image>("PageArrow" + (i + 1), pages.menuScreens[i].transform) };
        }
        Button("NextPage", start.transform, pages.NextScreen);
        Button("PrevPage", start.transform, pages.PrevScreen);

        // Level select
        var levelSelect = Screen<LevelSelectScreen>("LevelSelectScreen", st);
        Translated("LevelSelectTitle", levelSelect.transform, "level_select");
        // Selection flows from the swipe row's item change to chooser.UpdateSelectedLevel. The
        // chooser's levelChangeEvent then feeds cards.SetSelected and, further down,
        // loading.UpdateSelectedLevelIdx.
        var cards = SwipeList<LevelCardsList>("Level", levelSelect.transform, out var cardsSwipe);
        cards.swipableLayout = cardsSwipe;
        cards.nightmareSwitchScale = 1.1f;
        cards.LevelCardPrefab = LevelCardPrefab();
        var chooser = Add<LevelChooser>("LevelChooser", levelSelect.transform);
        cards.levelChooser = chooser;
        levelSelect.levelCardsList = cards;
        cardsSwipe.itemChangedEvent.AddListener(chooser.UpdateSelectedLevel);
        chooser.levelChangeEvent.AddListener(cards.SetSelected);
        // Showing level select calls cards.OnShow.
        levelSelect.onShow.AddListener(cards.OnShow);
        var nightmare = Button("NightmareButton", levelSelect.transform, levelSelect.ToggleNightmare, "nightmare");
        nightmare.gameObject.AddComponent<NightmareButton>();

        // Customize
        var customize = Screen<CustomizeScreen>("CustomizeScreen", st);
        Translated("CustomizeTitle", customize.transform, "customize");
        // The preview follows both skin lists through their skinChangeEvent.
        var preview = Add<SetOdiumParts>("OdiumPreview", customize.transform);
        var armors = SkinList("Armor", SkinType.Armor, customize.transform);
        var trails = SkinList("Trail", SkinType.Trail, customize.transform);
        armors.skinChangeEvent.AddListener(preview.SetArmorParts);
        trails.skinChangeEvent.AddListener(preview.SetTrailParts);
        customize.saveEvent.AddListener(armors.Save);
        customize.saveEvent.AddListener(trails.Save);
        // On show, both lists refresh, and only the armor list also reselects its choice. On hide,
        // the armor list clears new skins and the badge refreshes.
        customize.onShow.AddListener(armors.RefreshChoices);
        customize.onShow.AddListener(trails.RefreshChoices);
        customize.onShow.AddListener(armors.SelectSelected);
        customize.onHide.AddListener(armors.ClearNewSkins);
        // The save button invokes saveEvent, which calls armors.Save and then trails.Save, in the
        // order they were added.
        Button("CustomizeSave", customize.transform, customize.saveEvent.Invoke, "save");

        // Extras
        var extras = Screen<UIScreen>("ExtrasScreen", st);
        Translated("ExtrasTitle", extras.transform, "extras");
        var extrasControl = extras.gameObject.AddComponent<ExtrasControl>();
        // One notification prefab serves both the clear-data dialog here and the
        // NotificationManager below.
        var notificationPrefab = NotificationPrefab();
        var clearGo = Object.Instantiate(notificationPrefab, extras.transform, false);
        clearGo.name = "ClearDataNotification";
        extrasControl.notificationView = clearGo.GetComponent<NotificationView>();
        extrasControl.notificationView.message = "Clear all data?";
        // The clear-data dialog carries a fixed message and the answers "yes" and "no".
        extrasControl.notificationView.answers = new[] { "yes", "no" };

        // Cinematics gallery and viewer
        var cinematics = Screen<UIScreen>("CinematicsScreen", st);
        Translated("CinematicsTitle", cinematics.transform, "cinematics");
        var cinScroll = Obj("CinematicScroll", cinematics.transform);
        cinScroll.AddComponent<ScrollRect>();
        var grid = cinScroll.AddComponent<CinematicScrollGrid>();
        var gridGo = Obj("CinematicGrid", cinScroll.transform);
        gridGo.AddComponent<GridLayoutGroup>();
        grid.cinematicGrid = gridGo.AddComponent<GridAutoCellSize>();
        grid.cinematicContainerPrefab = CinematicPrefab();
        // Showing the gallery scrolls it back to the first cinematic.
        cinematics.onShow.AddListener(grid.ScrollToFirst);
        var view = Screen<CinematicViewScreen>("CinematicViewScreen", st);
        var playerGo = Obj("VideoPlayer", view.transform);
        var videoMenu = playerGo.AddComponent<VideoPlayerMenu>();
        videoMenu.videoPlayer = playerGo.AddComponent<VideoPlayer>();
        videoMenu.audioSource = playerGo.AddComponent<AudioSource>();
        grid.videoPlayerMenu = videoMenu;
        // A press on the viewer stops the video.
        view.pressEvent.AddListener(videoMenu.StopVideo);

        // Loading view (load, then tap to enter)
        var loadingView = Screen<UIScreen>("LoadingView", st);
        var loading = loadingView.gameObject.AddComponent<LoadingScreen>();
        loading.selfViewIdx = 6;
        loading.levelText = Text("LoadingLevel", loadingView.transform);
        loading.descriptionText = Text("LoadingDescription", loadingView.transform);
        loading.loadingText = Text("LoadingText", loadingView.transform, "...");
        // The loading view is entered through LoadButton on level select, which calls LoadLevel.
        // Its tap button then calls ProceedToLevel.
        loading.tapButton = Button("TapButton", loadingView.transform, loading.ProceedToLevel, "tap_to_start");
        loading.blackPartAnimator = Add<Animator>("BlackPart", loadingView.transform);
        loading.descriptionAnimator = Add<Animator>("DescriptionPart", loadingView.transform);
        chooser.levelChangeEvent.AddListener(loading.UpdateSelectedLevelIdx);
        Button("LoadButton", levelSelect.transform, loading.LoadLevel, "play");

        var screens = screensGo.AddComponent<ScreenManager>();
        screens.defaultScreen = start;
        // The loading screen gets the manager only after the manager exists.
        loading.topScreenManager = screens;

        // Buttons that switch screens
        Button("PlayButton", start.transform, () => screens.SetScreen(levelSelect), "play");
        var customizeBtn = Button("CustomizeButton", start.transform, () => screens.SetScreen(customize), "customize");
        var newIcon = customizeBtn.gameObject.AddComponent<NewUnlocksIcon>();
        newIcon.newUnlocksIcon = Obj("NewUnlocksBadge", customizeBtn.transform);
        customize.onHide.AddListener(newIcon.Refresh);
        Button("ExtrasButton", start.transform, () => screens.SetScreen(extras), "extras");
        // A null handler is passed because the handler component is added to the button's own
        // object afterwards, and its method can only be bound once that component exists.
        var optionsBtn = Button("OptionsButton", start.transform, null, "options");
        optionsBtn.onClick.AddListener(optionsBtn.gameObject.AddComponent<SettingsBtn>().OnClick);
        var exitBtn = Button("ExitButton", start.transform, null, "exit");
        exitBtn.onClick.AddListener(exitBtn.gameObject.AddComponent<ExitGame>().Clicked);
        // Level select gets two ways back to the start screen: this MobileBack with a BackButton
        // component, and LevelBack made by Back.
        var mobileBack = Button("MobileBack", levelSelect.transform, () => screens.SetScreen(start));
        mobileBack.gameObject.AddComponent<BackButton>();
        Back("LevelBack", levelSelect.transform, () => screens.SetScreen(start));
        Back("CustomizeBack", customize.transform, () => screens.SetScreen(start));
        Back("ExtrasBack", extras.transform, () => screens.SetScreen(start));
        // Back from cinematics returns to extras, not to the start screen.
        Back("CinematicsBack", cinematics.transform, () => screens.SetScreen(extras));
        Button("CinematicsButton", extras.transform, () => screens.SetScreen(cinematics), "cinematics");
        Button("CreditsButton", extras.transform, extrasControl.PlayCredits, "credits");
        Button("ClearDataButton", extras.transform, extrasControl.ShowClearDataNotification, "clear_data");
        videoMenu.videoStarted.AddListener(() => screens.SetScreen(view));
        // When a video ends, the menu switches to the gallery first and then calls DelayedDisable,
        // in that order.
        videoMenu.videoEnded.AddListener(() => screens.SetScreen(cinematics));
        videoMenu.videoEnded.AddListener(videoMenu.DelayedDisable);

        // The canvas gets its own options instance, renamed "Options" in place of Instantiate's
        // "(Clone)" name.
        Object.Instantiate(OptionsPrefab(), canvas, false).name = "Options";
        Add<NotificationManager>("Notifications", canvas).notificationPrefab = notificationPrefab;
        var modalGo = Obj("LoadingModal", canvas);
        var modal = modalGo.AddComponent<LoadingModal>();
        // The loading modal starts hidden at alpha 0 and non-interactive.
        modal.canvasGroup = Group(modalGo, 0, false);
        modal.loadingTxt = Text("LoadingModalText", modalGo.transform);

        var gameSettings = Obj("GameSettings", canvas);
        var gsi = gameSettings.AddComponent<GameSettingsInit>();
        // The settings controls sit on children of one object, and GameSettingsInit holds all of
        // them. The save button calls its SaveData.
        gsi.qualitySlider = Add<Slider>("QualitySlider", gameSettings.transform);
        gsi.shakeToggle = Add<Toggle>("ShakeToggle", gameSettings.transform);
        gsi.vibrationToggle = Add<Toggle>("VibrationToggle", gameSettings.transform);
        gsi.isDebugToggle = Add<Toggle>("DebugToggle", gameSettings.transform);
        gsi.chromeAbberationToggle = Add<Toggle>("ChromeToggle", gameSettings.transform);
        Button("GameSettingsSave", gameSettings.transform, gsi.SaveData, "save");
    }

    public static void Back(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
    {
        // Builds a button labelled with the "back" key, whose BackBtn component points to that
        // same button.
        var b = Button(name, parent, onClick, "back");
        b.gameObject.AddComponent<BackBtn>().button = b;
    }

    /// <summary>A scroll view holding a swipable row; the list component comes first so its Start fills the row
    /// before the swipe group reads it.</summary>
    static T SwipeList<T>(string kind, Transform parent, out SwipableLayoutGroup swipe) where T : Component
    {
        var scroll = Obj(kind + "Scroll", parent);
        var rect = scroll.AddComponent<ScrollRect>();
        scroll.AddComponent<DragValue>();
        // The list child holds the horizontal layout, the list component T and the swipe group,
        // which reads the outer ScrollRect.
        var listGo = Obj(kind + "List", scroll.transform);
        listGo.AddComponent<HorizontalLayoutGroup>();
        var list = listGo.AddComponent<T>();
        swipe = listGo.AddComponent<SwipableLayoutGroup>();
        swipe.scrollRect = rect;
        return list;
    }

    static CustomizeList SkinList(string kind, SkinType type, Transform parent)
    {
        var list = SwipeList<CustomizeList>(kind, parent, out var swipe);
        // Skin rows turn scaling off on the swipe group. The list gets its skin type and its swipe
        // group.
        swipe.applyScale = false;
        list.skinType = type;
        list.swipableGroup = swipe;
        // Each choice has a full-alpha group, a swipe item, and image, new, unlocked, locked and
        // flame children.
        list.customizeChoicePrefab = Engine.Prefab(kind + "Choice", go =>
        {
            Group(go);
            go.AddComponent<SwipableLayoutItem>();
            var choice = go.AddComponent<CustomizeChoice>();
            choice.skinImage = Add<Image>("SkinImage", go.transform);
            choice.newIcon = Obj("New", go.transform);
            choice.unlockedIcon = Obj("Unlocked", go.transform);
            choice.lockedIcon = Obj("Locked", go.transform);
            choice.flames = Obj("Flames", go.transform);
        });
        // A swipe item change reaches the list through OnItemChanged.
        swipe.itemChangedEvent.AddListener(list.OnItemChanged);
        return list;
    }

    /// <summary>
    /// This is public because the level's end screen instantiates the same card prefab.
    /// </summary>
    public static GameObject LevelCardPrefab() => Engine.Prefab("LevelCard", go =>
    {
        Group(go);
        var button = go.AddComponent<Button>();
        go.AddComponent<SwipableLayoutItem>();
        var card = go.AddComponent<LevelCard>();
        // Clicking the card calls its RunLevel.
        button.onClick.AddListener(card.RunLevel);
        var t = go.transform;
        card.translateText = Translated("LevelTitle", t, "");
        card.lvlText = Text("LevelNumber", t);
        card.scoreContainer = Obj("ScoreContainer", t);
        // The score title is read back as the TextMeshProUGUI on the translated object.
        card.scoreTitleTxt = Translated("ScoreTitle", t, "").GetComponent<TextMeshProUGUI>();
        card.scoreValueTxt = Text("ScoreValue", t);
        card.scoreText = Text("ScoreText", t);
        card.nightmareScoreText = Text("NightmareScoreText", t);
        card.scoreTxtMain = Text("ScoreMain", t);
        card.coinsTxt = Text("Coins", t);
        card.scoreTxt = Text("Score", t);
        card.secretsTxt = Text("Secrets", t);
        card.coinTresholdTxt = Text("CoinGoal", t);
        card.scoreTresholdTxt = Text("ScoreGoal", t);
        card.secretTresholdTxt = Text("SecretGoal", t);
        card.coinsIcon = Group(Obj("CoinsIcon", t));
        card.scoreIcon = Group(Obj("ScoreIcon", t));
        card.secretsIcon = Group(Obj("SecretsIcon", t));
        card.scoreCanvas = Group(Obj("ScoreCanvas", t));
        card.normalBg = Obj("NormalBg", t);
        card.nightmareBg = Obj("NightmareBg", t);
        card.normalBody = Obj("NormalBody", t);
        card.nightmareBody = Obj("NightmareBody", t);
        card.unlockedBody = Obj("Unlocked", t);
        card.lockedBody = Obj("Locked", t);
        card.flames = Obj("Flames", t);
        card.bossBg = Obj("BossBg", t);
        card.levelImage = Add<Image>("LevelImage", t);
        var diff = Obj("Difficulty", t);
        card.difficultyList = diff.AddComponent<DifficultyList>();
        // The difficulty list holds five markers, Skull1 to Skull5.
        card.difficultyList.list = Markers("Skull", diff.transform, 5);
    });

    static GameObject CinematicPrefab() => Engine.Prefab("Cinematic", go =>
    {
        var button = go.AddComponent<Button>();
        var c = go.AddComponent<CinematicContainer>();
        // Clicking a cinematic container calls PlayCinematic. The container also has a video
        // image, a locked marker and a text.
        button.onClick.AddListener(c.PlayCinematic);
        c.videoImage = Add<Image>("VideoImage", go.transform);
        c.lockedGameobject = Obj("Locked", go.transform);
        c.text = Text("CinematicText", go.transform);
    });

    public static GameObject NotificationPrefab() => Engine.Prefab("Notification", go =>
    {
        var v = go.AddComponent<NotificationView>();
        // Notifications start hidden at alpha 0 and non-interactive.
        v.canvasGroup = Group(go, 0, false);
        v.notificationText = Text("NotificationText", go.transform);
        v.answersList = Obj("Answers", go.transform).transform;
        v.answerPrefab = Engine.Prefab("Answer", a =>
        {
            // Each answer is an Image with a Button and a text child.
            a.AddComponent<Image>();
            a.AddComponent<Button>();
            Text("AnswerText", a.transform);
        });
    });

    public static void Credits()
    {
        // The credits scene gets the same shared objects and camera as the other scenes before its
        // own control and translated text.
        Common();
        Camera();
        Add<CreditsControl>("Credits");
        Translated("CreditsText", Obj("CreditsCanvas").transform, "credits");
    }
}
