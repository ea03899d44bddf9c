using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays one level from the main menu to the win panel and back, printing what a player sees:
/// dotnet run --project examples/Play -- level (0 for endless, 1 to 10).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        SceneManager.sceneLoaded += Game.Build;
        SceneManager.LoadSceneAsync("mainMenu");
        Game.Run(0.5f);
        Show("start the game");
        Click("Play", () => Game.menu.Play());
        Click("NextBus", () => Game.menu.NextBus());
        Click("BusSelect", () => Game.menu.BusSelect());
        Click("LevelMode", () => Game.menu.LevelMode());
        if (level == 0)
            Click("EndLess(\"gamePlay\")", () => Game.menu.EndLess("gamePlay"));
        else
            Click("LevelSected(" + level + ")", () => Game.menu.LevelSected(level));
        Game.Crash();
        Game.Run(1);
        Show("crash into a wall");
        if (level == 0)
        {
            Game.Run(3);
            Show("drive on for 3 s");
        }
        else
            Game.Drive(level, Show);
        Click("Next", () => Game.ui.Next());
    }

    static void Click(string button, Action click)
    {
        click();
        Game.Run(0.5f);
        Show("click " + button);
    }

    static void Show(string step) => Console.WriteLine("> " + step + " -> " + Game.Status());
}
