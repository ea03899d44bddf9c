/*
 * Main menu tests load the mainMenu scene and press its buttons through the menu object. They
 * check which panels show, the saved bus, sound and lvl values, and which scene loads. Click
 * installs a new AudioSource as the click sound before each press, requires it to be playing
 * afterwards, and then runs a frame so per-frame menu updates are seen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    static mainMenuGUI Menu()
    {
        Load("mainMenu");
        return Game.menu;
    }

    /// <summary>
    /// Clicks a button with a fresh click sound, which must play.
    /// </summary>
    static void Click(Action click)
    {
        // A new source on every click means sound still playing from an earlier click cannot pass
        // the check.
        Game.menu.son = new GameObject("click", typeof(AudioSource)).GetComponent<AudioSource>();
        click();
        Assert.True(Game.menu.son.isPlaying);
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// Joins, in argument order, the names of the given objects that are active, for example bus3
    /// unlockBus.
    /// </summary>
    static string Shown(params string[] names) => string.Join(" ", names.Where(n => O(n).activeSelf));

    [Fact]
    public void MenuButtonsOpenTheirPanels()
    {
        // The time scale is zeroed first to show that loading the menu sets it back to 1; the
        // saved bus starts at 1.
        Time.timeScale = 0;
        var menu = Menu();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("bus"));
        var panels = new[] { "mainMenu", "BusSelection", "LevelSelection1", "LevelSelectionOriginal" };
        Assert.Equal("mainMenu", Shown(panels));
        // Each pair is a button and the only panel expected to show after pressing it, walking
        // forward and back through the menus.
        foreach (var (click, panel) in new (Action, string)[]
        {
            (menu.Play, "BusSelection"), (menu.BackToPlay, "mainMenu"), (menu.Play, "BusSelection"),
            (menu.BusSelect, "LevelSelection1"), (menu.BackToBusSelection, "BusSelection"), (menu.BusSelect, "LevelSelection1"),
            (menu.LevelMode, "LevelSelectionOriginal"), (menu.BackToLevelSelection1, "LevelSelection1"),
        })
        {
            Click(click);
            Assert.Equal(panel, Shown(panels));
        }
    }

    [Fact]
    public void BusChoiceStaysWithinOneToFiveAndLocksTheOthers()
    {
        var menu = Menu();
        // Five presses from bus 1 go 2, 3, 4, 5 and then stay at 5, and every bus above 1 shows
        // the unlock button.
        for (int bus = 2; bus <= 6; bus++)
        {
            Click(menu.NextBus);
            Assert.Equal(Math.Min(bus, 5), PlayerPrefs.GetInt("bus"));
            Assert.Equal("bus" + Math.Min(bus, 5) + " unlockBus", Shown("bus1", "bus2", "bus3", "bus4", "bus5", "unlockBus"));
        }
        // Setting sbu5 hides bus 5's unlock button on the next frame, but bus 4 still shows it
        // until the key unlockBus is set.
        PlayerPrefs.SetInt("sbu5", 1);
        Engine.Frame(0.02f);
        Assert.False(O("unlockBus").activeSelf);
        Click(menu.PreviousBus);
        Assert.True(O("unlockBus").activeSelf);
        PlayerPrefs.SetInt("unlockBus", 1);
        Engine.Frame(0.02f);
        Assert.False(O("unlockBus").activeSelf);
        // From bus 4, three presses reach 1 and the fourth stays there, where no unlock button
        // shows.
        for (int bus = 3; bus >= 0; bus--)
            Click(menu.PreviousBus);
        Assert.Equal(1, PlayerPrefs.GetInt("bus"));
        Assert.Equal("bus1", Shown("bus1", "bus2", "bus3", "bus4", "bus5", "unlockBus"));
    }

    [Fact]
    public void SoundTogglesTheMenuMusicAndTheGameSound()
    {
        // The first press mutes and saves sound as 1; the second unmutes and saves 0. The game
        // scene's sound source follows the same value.
        foreach (var muted in new[] { true, false })
        {
            Click(Menu().Sound);
            Assert.Equal(muted ? 1 : 0, PlayerPrefs.GetInt("sound"));
            Assert.Equal(muted, O("mainMenuSound").GetComponent<AudioSource>().mute);
            Play(2);
            Assert.Equal(muted, O("sound").GetComponent<AudioSource>().mute);
        }
    }

    [Fact]
    public void LevelOrEndlessLoadsTheGameWithItsNumber()
    {
        // The loading screen shows at once and the gamePlay scene becomes active on the next
        // frame.
        Menu().LevelSected(4);
        Assert.True(O("loadingScreeen").activeSelf);
        Engine.Frame(0.02f);
        Assert.Equal("gamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(4, PlayerPrefs.GetInt("lvl"));
        Assert.True(Game.ui.levels[4].activeSelf);

        // Endless saves lvl as 0 and shows level slot 0.
        Menu().EndLess("gamePlay");
        Assert.True(O("loadingScreeen").activeSelf);
        Engine.Frame(0.02f);
        Assert.Equal("gamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("lvl"));
        Assert.True(Game.ui.levels[0].activeSelf);
    }

    [Fact]
    public void LinksOpenTheirAddressAndQuitEndsTheGame()
    {
        var menu = Menu();
        // Console output is captured so the opened addresses can be compared, and it is restored
        // even if a click throws.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Click(() => menu.More("https://example.org/more"));
            Click(() => menu.RateUs("https://example.org/rate"));
            Click(menu.Quit);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal("Open URL: https://example.org/more\nOpen URL: https://example.org/rate\n", output.ToString());
        Assert.False(Application.isPlaying);
    }
}
