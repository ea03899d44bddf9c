/*
 * Gameplay tests run the game scene through the shared EngineTest helpers. Each test starts a
 * level with Play, advances time with Engine.Frame or Game.Run, and touches stops, crashes or
 * drives the bus. It then checks the panels, labels, point markers, timer and the bus's rigidbody
 * constraints. Several tests start more than one level in turn, and later checks depend on state
 * left by earlier steps: saved PlayerPrefs values, static PlayerCode fields and whichever panel is
 * showing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : EngineTest
{
    [Fact]
    public void LevelSetupShowsTheLevelAndPlacesTheBus()
    {
        Play(3);
        // FindIndex gives the first active level object; with the Single check below, this makes
        // level 3 the only one shown.
        Assert.Equal(3, Game.ui.levels.ToList().FindIndex(l => l.activeSelf));
        Assert.Single(Game.ui.levels, l => l.activeSelf);
        Assert.Equal(Game.ui.posBus[3].transform.position, Game.bus.transform.position);
        Assert.Equal(Game.ui.posBus[3].transform.rotation, Game.bus.transform.rotation);
        // The expected remaining time is 180 seconds less one 0.02-second step, so 179.98,
        // compared to three decimal places.
        Assert.Equal(180 - 0.02f, PlayerCode.timerCount, 3);
        Assert.Equal("0 / 5", Label("collisions"));
        // The gauge starts at 2.9, below the 4 that the fuel test fills it to.
        Assert.Equal(2.9f, Game.player.slidr.value);
        // Only the first of level 3's point markers is on at the start.
        Assert.True(Marker("pointlvl3_1"));
        Assert.False(Marker("pointlvl3_2") || Marker("pointlvl3_3"));
    }

    [Theory]
    [InlineData(2, 5)]
    [InlineData(6, 3)]
    [InlineData(7, 1)]
    public void CrashesOpenTheLosePanelAtTheLevelsLimit(int level, int limit)
    {
        Play(level);
        // A collision with a road-tagged object comes first and must leave the count at zero, so
        // only crashes count toward the limit.
        Game.bus.SendMessage("OnCollisionEnter", new Collision(new GameObject("road") { tag = "road" }));
        Assert.Equal("0 / " + limit, Label("collisions"));
        // With limit 3, the panel is still hidden before crashes 1, 2 and 3, and the label reads 1
        // / 3, 2 / 3, then 3 / 3; the panel opens only after the last one.
        for (int crash = 1; crash <= limit; crash++)
        {
            Assert.False(O("losepanel").activeSelf);
            Game.Crash();
            Assert.Equal(crash + " / " + limit, Label("collisions"));
        }
        Assert.True(O("losepanel").activeSelf);
    }

    [Fact]
    public void EndlessCountsTheTimeUpAndHasNoCrashLimit()
    {
        // Level 0 is endless: the limit shows as 0, and three crashes leave the count at zero with
        // no lose panel.
        Play(0);
        Assert.Equal("0 / 0", Label("collisions"));
        for (int crash = 0; crash < 3; crash++)
            Game.Crash();
        Game.Run(1);
        Assert.Equal("0 / 0", Label("collisions"));
        Assert.False(O("losepanel").activeSelf);
        // Here time counts up, reaching about 1.02 after one second (checked to one decimal), and
        // the label shows whole seconds as 00:01.
        Assert.Equal(1.02f, PlayerCode.timerCount, 1);
        Assert.Equal("00:01", Label("timer"));
    }

    [Fact]
    public void TimerCountsDownInWholeSecondsAndOpensTheLosePanelOnce()
    {
        Play(2);
        // Each pair sets the remaining time, runs one 0.02 frame and expects whole seconds in the
        // label: 119.68 left shows as 01:59 and 59.58 as 00:59.
        foreach (var (left, label) in new[] { (119.7f, "01:59"), (59.6f, "00:59") })
        {
            PlayerCode.timerCount = left;
            Engine.Frame(0.02f);
            Assert.Equal(left - 0.02f, PlayerCode.timerCount, 3);
            Assert.Equal(label, Label("timer"));
        }
        // With 0.01 left, a 0.02 step crosses zero, which must open the lose panel.
        PlayerCode.timerCount = 0.01f;
        Engine.Frame(0.02f);
        Assert.True(O("losepanel").activeSelf);
        // Hiding the panel and running another second checks that it does not reopen once time is
        // out; the label stays at 00:00.
        O("losepanel").SetActive(false);
        Game.Run(1);
        Assert.False(O("losepanel").activeSelf);
        Assert.Equal("00:00", Label("timer"));
    }

    [Fact]
    public void FuelHoldsTheBusWhileTheGaugeFillsToFour()
    {
        Play(5);
        // Touching the fuel stop must freeze the bus and switch level 5's indicators and markers
        // to the second point.
        Game.Touch(Game.Stop("fuel"));
        Engine.Frame(0.02f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Constraints);
        Assert.True(O("lvl5indi1").activeSelf && O("lvl5p22").activeSelf && !O("lvl5p11").activeSelf);
        Assert.True(Marker("pL52") && !Marker("pL51"));
        Game.Run(4);
        Assert.Equal(4, Game.player.slidr.value);
        Assert.Equal(RigidbodyConstraints.None, Constraints);

        // Level 10 uses its own fuel stop tag, and the gauge and release are checked the same way.
        Play(10);
        Game.Touch(Game.Stop("fuel10"));
        Game.Run(4);
        Assert.Equal(4, Game.player.slidr.value);
        Assert.Equal(RigidbodyConstraints.None, Constraints);
        Assert.True(Marker("pl102") && !Marker("pl101"));
    }

    [Fact]
    public void PickupShowsItsCameraUntilThePassengerReachesTheBus()
    {
        Play(2);
        // The walking passenger is placed before the pickup so that touching it afterwards can end
        // the pickup.
        var walker = Game.Stop("larki", typeof(Animation), typeof(larkiAnimation));
        Game.Touch(Game.Stop("pasngr1"));
        Engine.Frame(0.02f);
        // During the pickup, pssngr1 is set, the level camera replaces rccCam, and the bus is
        // frozen.
        Assert.True(PlayerCode.pssngr1 && O("camLvl2").activeSelf && !O("rccCam").activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Constraints);
        Assert.True(Marker("point2") && !Marker("point1"));

        Game.Touch(walker);
        Engine.Frame(0.02f);
        // The walker reaching the bus clears the flag, hides the walker and the pickup camera, and
        // releases the bus.
        Assert.False(PlayerCode.pssngr1 || walker.activeSelf || O("camLvl2").activeSelf);
        Assert.True(O("rccCam").activeSelf);
        Assert.Equal(RigidbodyConstraints.None, Constraints);
    }

    [Fact]
    public void EachPickupOfALevelWithSeveralPassengersHoldsTheBusWithOnlyItsCamera()
    {
        // Levels 4 and 9 appear twice, once per passenger tag. A level is started only when
        // PlayerPrefs lvl differs from it, so the second pickup runs on the same level after the
        // first one has finished.
        foreach (var (level, tag, camera) in new[] { (3, "pasngr1", "camlvl3"), (4, "pasngr1", "camlvl4"), (4, "pssngr3", "camlvl4_1"),
            (5, "pasngr1", "camlvl5_1"), (9, "pasngr1", "camlvl91"), (9, "pssngr3", "camlvl92") })
        {
            if (PlayerPrefs.GetInt("lvl") != level)
                Play(level);
            Game.Touch(Game.Stop(tag));
            Engine.Frame(0.02f);
            // The expected camera name is followed by a comma, so camlvl4 does not match a status
            // naming camlvl4_1.
            Assert.Contains("camera " + camera + ",", Game.Status());
            Assert.Equal(RigidbodyConstraints.FreezeAll, Constraints);
            // On level 3, the first point marker must be off during the pickup.
            Assert.False(level == 3 && Marker("pointlvl3_1"));
            Game.Touch(Game.Stop("larki"));
            Engine.Frame(0.02f);
            Assert.Contains("camera rccCam,", Game.Status());
            Assert.Equal(RigidbodyConstraints.None, Constraints);
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void DropOffWinsTheLevelAndSavesIt(int level)
    {
        Play(level);
        // Drive gets a step callback that does nothing, because only the end state is checked.
        Game.Drive(level, step => { });
        Assert.True(O("WinPanel").activeSelf);
        // The reached level is saved under the key level, apart from lvl, which holds the level
        // being played.
        Assert.Equal(level, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void PassengersStepOutFacingThePointAndTheSavedLevelIsNeverLowered()
    {
        // A higher saved level is set first, so winning level 2 must leave it at 9.
        PlayerPrefs.SetInt("level", 9);
        Play(2);
        Game.Drive(2, step => { });
        var walker = O("larki2lvl").transform;
        // The walker faces 90 degrees, lines up with the bus on z, and stands more than 5 units to
        // its +x side.
        Assert.Equal(90, walker.eulerAngles.y, 2);
        Assert.Equal(Game.bus.transform.position.z, walker.position.z, 2);
        Assert.True(walker.position.x - Game.bus.transform.position.x > 5);
        Assert.Equal(9, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void LevelFiveStartsAfreshAfterEndlessFuelAndAfterAWin()
    {
        // Fuel is touched in endless mode first, to show that this does not carry over into level
        // 5's starting markers.
        Play(0);
        Game.Touch(Game.Stop("fuel"));
        Play(5);
        Assert.True(Marker("pL51") && !Marker("pL52"));

        Game.Drive(5, step => { });
        // After a win, a restart followed by a full pickup must still release the bus and return
        // to rccCam.
        Game.ui.Restart();
        Engine.Frame(0.02f);
        var walker = Game.Stop("larki", typeof(Animation), typeof(larkiAnimation));
        Game.Touch(Game.Stop("pasngr1"));
        Engine.Frame(0.02f);
        Game.Touch(walker);
        Engine.Frame(0.02f);
        Assert.Equal(RigidbodyConstraints.None, Constraints);
        Assert.True(O("rccCam").activeSelf && !O("camlvl5_1").activeSelf);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void BusColourFollowsTheChosenBus(int bus)
    {
        PlayerPrefs.SetInt("bus", bus);
        Play(1);
        // Buses 2 to 5 index by bus minus 2 into white, red, gray and blue on the fourth material;
        // for example, bus 4 gives gray.
        Assert.Equal(new[] { Color.white, Color.red, Color.gray, Color.blue }[bus - 2], Game.bus.GetComponent<Renderer>().materials[3].color);
    }

    [Fact]
    public void PauseStopsTimeAndTheButtonsLoadTheirScenes()
    {
        Play(2);
        // While paused, a frame must leave the timer unchanged; after Resume, one frame lowers it.
        Game.ui.Pause();
        float left = PlayerCode.timerCount;
        Engine.Frame(0.02f);
        Assert.True(O("pausePanel").activeSelf);
        Assert.Equal(left, PlayerCode.timerCount);
        Game.ui.Resume();
        Engine.Frame(0.02f);
        Assert.False(O("pausePanel").activeSelf);
        Assert.True(PlayerCode.timerCount < left);

        // Restart replaces the scene, so the old UI object reads as destroyed while Game.ui is a
        // new one showing level 2.
        var before = Game.ui;
        before.Restart();
        Engine.Frame(0.02f);
        Assert.True(!before && Game.ui && Game.ui.levels[2].activeSelf);
        Game.ui.Home();
        Engine.Frame(0.02f);
        Assert.True(O("mainMenu").activeSelf && !O("LevelSelectionOriginal").activeSelf);
        // Next goes back to the menu with the level list showing instead of the main menu.
        Play(2);
        Game.ui.Next();
        Engine.Frame(0.02f);
        Assert.True(!O("mainMenu").activeSelf && O("LevelSelectionOriginal").activeSelf);
    }
}
