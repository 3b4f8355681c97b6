/*
 * Exercises the level-editing and utility components outside menu flow: time-to-position mapping,
 * editor-only start positions, chunk and prefab generation, Bezier gizmos, map progress, polygon
 * triangulation, the energy meter, option selectors, view tests, binary serialization and tutorial
 * UI. Most tests build a component on a fresh GameObject, set its public fields, advance a frame
 * or two so Start runs, then check positions, names or state. Editor-only behaviour is reached by
 * switching Application.platform and restoring it in a finally block so later tests see a player
 * build again.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests : HostTest
{
    static OdiumBase Player => OdiumBase.Instance;

    [Fact]
    public void LevelEditStartsAtATimeAndMapsTimesToX()
    {
        Load("Level1");
        var edit = new GameObject("LevelEdit").AddComponent<LevelEdit>();
        // Reset is sent by message because the component finds the player there, not in Start.
        edit.SendMessage("Reset");
        Assert.Same(Player, edit.odiumBase);
        // 4 units a second up to the speed setter at x 300 (75 s), 30 after it.
        Assert.Equal(40, edit.TimeToXCoord(10), 3);
        // 300 units take 75 s at 4 units a second, and the remaining 25 s at 30 add 750, giving
        // 1050.
        Assert.Equal(1050, edit.TimeToXCoord(100), 3);

        var placer = new GameObject("TimePlacer").AddComponent<TimePlacer>();
        placer.coinTimes = new[] { 1f, 100f };
        placer.originalObject = Engine.Prefab("Marker", null);
        edit.StartTime = 50;
        Engine.Frames(2);
        // Coin times 1 and 100 map to x 4 and 1050 through the same conversion, each as a child of
        // the placer.
        Assert.Equal(new[] { 4f, 1050f }, Enumerable.Range(0, 2).Select(i => placer.transform.GetChild(i).position.x));
        Assert.Equal(50, MusicSource.Instance.audioSource.time);
        // A start time of 50 seeks the music to 50 s and puts the player at 50·4 = 200, still
        // before the speed setter.
        Assert.Equal(200, Player.transform.position.x, 3);
        Assert.Single(Object.FindObjectsOfType<SpeedSetter>());

        // A start past the last speed setter: 300 units at 4, then 25 s at 30.
        Load("Level1");
        edit = new GameObject("LevelEdit").AddComponent<LevelEdit>();
        edit.SendMessage("Reset");
        edit.StartTime = 100;
        Engine.Frames(2);
        // Starting past the setter gives both the mapped x and the setter's 30 horizontal speed.
        Assert.Equal((1050f, 30f), (Player.transform.position.x, Player.control.hSpeed));
    }

    [Fact]
    public void StartAtTimeOnlyWorksInTheEditor()
    {
        Load("Level1");
        var start = new GameObject("StartAtTime").AddComponent<StartAtTime>();
        start.positionTime = 10;
        Engine.Frames(2);
        // Outside the editor the component disables itself and the player stays at x 0.
        Assert.False(start.enabled);
        Assert.Equal(0, Player.transform.position.x);

        // The platform is switched to the editor only for this block; finally restores it so a
        // failure cannot leak into other tests.
        Application.platform = RuntimePlatform.WindowsEditor;
        try
        {
            var editor = new GameObject("StartAtTimeEditor").AddComponent<StartAtTime>();
            editor.positionTime = 10;
            editor.yPosition = 2;
            Engine.Frames(2);
            Assert.InRange(Player.transform.position.x, 200, 204);
            Assert.Equal(2, Player.transform.position.y, 1);
            // The control's fixed-step clock is moved to the chosen time, with 0.05 s allowed for
            // one step.
            Assert.InRange(Player.control.LastFixedTime, 10, 10.05f);
        }
        finally { Application.platform = RuntimePlatform.LinuxPlayer; }
    }

    [Fact]
    public void ChunksAndReplacementsAreBuilt()
    {
        Load("Level1");
        var chunks = new GameObject("Chunks").AddComponent<GenerateChunks>();
        chunks.chunkSize = 10;
        chunks.numChunks = 3;
        chunks.chunkPrefab = Engine.Prefab("Chunk", null);
        var rock = new GameObject("Rock");
        rock.transform.position = new Vector3(7, 3, 0);
        rock.transform.localScale = new Vector3(2, 2, 2);
        var replace = new GameObject("Replace").AddComponent<ReplaceWithPrefabs>();
        replace.ObjectNames = new[] { "Rock" };
        replace.ReplacementObjects = new[] { Engine.Prefab("Boulder", null) };
        Engine.Frames(2);
        // Chunks are named from 1 and placed chunkSize apart, so the third one sits at 2·10 = 20.
        Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, 3).Select(i => chunks.transform.GetChild(i).name));
        Assert.Equal(20, chunks.transform.GetChild(2).position.x);
        Assert.Equal(new Vector3(10, 200, 200), chunks.transform.GetChild(0).localScale);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the
        // original was destroyed.
        Assert.True(rock == null);
        var boulder = Object.FindObjectsOfType<GameObject>().Single(g => g.name == "Boulder(Clone)");
        // The replacement keeps the original's position and scale.
        Assert.Equal((new Vector3(7, 3, 0), new Vector3(2, 2, 2)), (boulder.transform.position, boulder.transform.localScale));
    }

    [Fact]
    public void BezierGizmosAndObjectPlacer()
    {
        Load("Level1");
        var curve = new GameObject("Curve").AddComponent<BezierCurve>();
        curve.vertices = new[] { Vector3.zero, new Vector3(1, 1, 0), new Vector3(2, 1, 0), new Vector3(3, 0, 0) };
        var inst = new GameObject("Nodes").AddComponent<BezierInstantiator>();
        inst.transform.position = new Vector3(5, 0, 0);
        inst.nodes.AddRange(new[] { Vector3.zero, Vector3.one });
        Engine.DrawGizmos(curve.gameObject);
        // Two line gizmos besides the 11 checked here are not counted.
        Assert.Equal(11, Gizmos.drawn.Count(d => d.StartsWith("line")) - 2);
        Assert.Contains("line (2.4, 0.5, 0.0) (2.7, 0.3, 0.0)", Gizmos.drawn);
        Engine.DrawGizmos(inst.gameObject);
        Assert.Contains("sphere (5.0, 0.0, 0.0) 0.3", Gizmos.drawn);
        // Node spheres are drawn at the instantiator position plus each node, so (5,0,0) + (1,1,1)
        // gives (6,1,1), and the first node uses the larger 0.3 radius.
        Assert.Contains("sphere (6.0, 1.0, 1.0) 0.2", Gizmos.drawn);

        var placer = new GameObject("Placer").AddComponent<ObjectPlacer>();
        placer.SendMessage("Reset");
        Assert.Same(Player, placer.odiumBase);
    }

    [Fact]
    public void MapThresholdsAccumulateAndCoinsOnlyRise()
    {
        var map = new Map();
        // Thresholds accumulate, with steps of 24, 30 and 36 between them.
        Assert.Equal(new[] { 0, 24, 54, 90 }, map.CoinsRequiredToLevel.Take(4));
        var level = map.Levels[3];
        level.CoinsCollected = 20;
        // A lower count is ignored, so the collected coins keep their best value.
        level.CoinsCollected = 5;
        Assert.Equal(20, level.CoinsCollected);
        map.PassAllLevels();
        Assert.All(map.Levels.Skip(1), l => Assert.True(l.IsPassed && l.IsHardLevelPassed));
        // Passing all levels leaves the coin record untouched.
        Assert.Equal(20, map.Levels[3].CoinsCollected);
        Assert.Same(map.Levels[1], map.LastLevelUnlocked);
    }

    [Fact]
    public void TriangulatorCutsEars()
    {
        var square = new Triangulator(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) }).Triangulate();
        // A convex square of 4 corners gives 2 triangles, so 6 indices.
        Assert.Equal(6, square.Length);
        var concave = new Triangulator(new[] { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(1, 1), new Vector2(0, 2) }).Triangulate();
        // 5 corners give 3 triangles, so 9 indices.
        Assert.Equal(9, concave.Length);
        // No triangle may use the reflex corner (1,1) with both far corners on the top edge.
        for (int i = 0; i < concave.Length; i += 3)
            Assert.False(new[] { 2, 3, 4 }.All(v => concave.Skip(i).Take(3).Contains(v)));
        // Two points form no polygon and yield no indices.
        Assert.Empty(new Triangulator(new[] { Vector2.zero, Vector2.one }).Triangulate());
    }

    [Fact]
    public void EnergyMeterChargesBuffersAndStops()
    {
        Engine.Reset();
        var meter = EnergyMeter.Instance;
        int full = 0, started = 0, stopped = 0;
        meter.OnEnergyFull += (s, e) => full++;
        meter.OnEnergyStarted += (s, e) => started++;
        meter.OnEnergyStopped += (s, e) => stopped++;
        meter.Activate();
        meter.AddEnergy(60);
        meter.AddEnergy(60);
        // Two additions of 60 stop at 100, and the full event fires only once.
        Assert.Equal((100, 1), (meter.Current, full));
        meter.Activate();
        Engine.Step();
        Assert.Equal(1, started);
        meter.AddEnergy(30);
        // While the meter is active, added energy does not show in Current; once it stops, the 30
        // held back appears.
        Assert.Equal(100, meter.Current);
        Engine.Run(5.1f);
        // About 5 s of activation ends the run, and the buffered 30 becomes the level.
        Assert.Equal((1, 30), (stopped, meter.Current));

        // A second activation runs for the whole charge time again.
        meter.AddEnergy(70);
        meter.Activate();
        Engine.Run(4.9f);
        // At 4.9 s the second run has not stopped yet, so the charge time counts from the new
        // activation.
        Assert.Equal((1, 100), (stopped, meter.Current));
        Engine.Run(0.2f);
        Assert.Equal(2, stopped);
    }

    [Fact]
    public void SelectComponentWrapsAndTells()
    {
        Engine.Reset();
        var go = new GameObject("Select");
        var select = go.AddComponent<SelectComponent>();
        select.titleText = go.AddComponent<Text>();
        select.optionText = new GameObject("Option").AddComponent<Text>();
        select.Options = new[] { "low", "mid", "high" };
        string told = null;
        select.OnOptionChange += (s, e) => told = e.Option;
        Engine.Step();
        select.ScrollLeft();
        // Scrolling left from the first option wraps to the last, updating both the label and the
        // listener.
        Assert.Equal(("high", "high"), (select.optionText.text, told));
        select.ScrollRight();
        // Scrolling right from the last option wraps back to the first.
        Assert.Equal("low", select.SelectedOption);
        select.Title = "Quality";
        Assert.Equal("Quality", select.titleText.text);
    }

    [Fact]
    public void IsInViewUsesTheMainCamera()
    {
        Load("Menu2D");
        Assert.True(Velnovan.UtilityTools.IsInView(new Vector3(1, 1, 0)));
        // A point 20 units to the side falls outside the main camera's view in the menu scene.
        Assert.False(Velnovan.UtilityTools.IsInView(new Vector3(20, 0, 0)));
    }

    [Fact]
    public void SerializationRoundTripsAndMissesAsNull()
    {
        string file = Serialization.PersistentLocationFile("map.bin");
        Serialization.SaveData(file, new Map());
        var map = Serialization.LoadData<Map>(file);
        Assert.Equal(54, map.CoinsRequiredToLevel[2]);
        // A file that does not exist loads as null rather than throwing.
        Assert.Null(Serialization.LoadData<Map>(Serialization.PersistentLocationFile("none.bin")));
        // Persistent files are placed under the harness data path.
        Assert.StartsWith(dataPath, file);
    }

    [Fact]
    public void TutorialButtonAndScorePanel()
    {
        Load("Level1");
        var tutorial = new GameObject("Tutorial");
        tutorial.SetActive(false);
        var activate = new GameObject("Activate").AddComponent<ActivateTutorial>();
        activate.tutorial = tutorial;
        var button = new GameObject("TutorialButton").AddComponent<TutorialBtn>();
        button.activate = activate;
        PlayerPrefs.SetInt(IntroContinue.TUTORIAL_VIEWED, 1);
        button.Clicked();
        Assert.True(tutorial.activeSelf);
        // Clicking clears the viewed flag to 0; the default of 1 makes a missing key fail this
        // check.
        Assert.Equal(0, PlayerPrefs.GetInt(IntroContinue.TUTORIAL_VIEWED, 1));

        var panelGo = new GameObject("TutorialScore");
        var panel = panelGo.AddComponent<TutorialScore>();
        panel.canvasGroup = panelGo.AddComponent<CanvasGroup>();
        panel.scoreText = new GameObject("TutorialScoreText").AddComponent<TMPro.TextMeshProUGUI>();
        panel.comboCharge = new GameObject("Combo");
        panel.background = new GameObject("Bg").AddComponent<Image>();
        panel.particleSystems = new[] { new GameObject("Sparks").AddComponent<ParticleSystem>() };
        panel.score = 1234;
        panel.mult01 = 0.5f;
        Do("wait 1.5", "press 4", "wait 5");
        Assert.Equal("1234", panel.scoreText.text);
        Assert.True(panel.comboCharge.activeSelf);
        // The background alpha is the multiplier scaled by 1.7, here 0.85.
        Assert.Equal(0.5f * 1.7f, panel.background.color.a, 3);
        Assert.Equal(5, panel.particleSystems[0].emission.rateOverTime.constant, 3);
        panel.Hide();
        // Hide deactivates the panel's GameObject.
        Assert.False(panelGo.activeSelf);
    }
}
