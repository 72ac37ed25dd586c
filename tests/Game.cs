/*
 * Base class for the xUnit test classes. The constructor resets the static state of the stubs and
 * game scripts and sends console output into a buffer. Open sets level, coins and stamina and then
 * loads a scene through Host, and Play sends it commands. On, Script, Count, Shown and Reps read
 * back the scene objects and the printed lines. Tests in the assembly run one at a time because
 * they all share this static state and Console.Out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game through the example's host, with the static state a new
// process has; the profile is brought to where a test starts through ProfileManager's own calls.
public abstract class Game : IDisposable
{
    /// <summary>
    /// Maps sprite names of the current arrow to the swipe direction they show. Shown throws
    /// KeyNotFoundException for any sprite not listed here.
    /// </summary>
    private static readonly Dictionary<string, string> Directions = new Dictionary<string, string>
    {
        { "ArrowLeft", "left" }, { "ArrowRight", "right" }, { "ArrowUpDown", "up" }, { "ArrowDownDown", "down" },
        { "ArrowLeftRed", "left" }, { "ArrowRightRed", "right" }, { "ArrowUpRed", "up" }, { "ArrowDownRed", "down" },
        { "ArrowAll2Left", "left" }, { "ArrowAll2Right", "right" }, { "ArrowAll2Up", "up" }, { "ArrowAll2Down", "down" }
    };

    protected Host host = new Host();
    protected StringWriter output = new StringWriter();
    /// <summary>
    /// This is captured before SetOut in the constructor, so Dispose can put back the real console.
    /// </summary>
    private TextWriter console = Console.Out;

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Menu.ShowAd = false;
        Store.BackMenu = null;
        SelectCharacter.coinMultiplyer = SelectCharacter.timeMultiplyer = 1;
        TaplighHelper.Instance.AdsOn = true;
        InAppPurchases.Instance.Paid = false;
        AdadPlugin.BannersOn = true;
        // From here on, every printed line, such as a stub's "ad: StartGame", lands in output,
        // where Count can read it.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected ProfileManager Profile
    {
        get { return ProfileManager.Instance; }
    }

    /// <summary>
    /// The level, coins and stamina are written and saved between the two loads, so the target
    /// scene is loaded only after they are in the profile.
    /// </summary>
    protected void Open(string scene, int level = 1, int coins = 0, int stamina = 0)
    {
        host.Load("Menu");
        Profile.Level = level;
        Profile.SaveProfileData();
        Profile.Coin = coins;
        Profile.SaveCoin();
        Profile.SetLife(stamina);
        host.Load(scene);
    }

    protected void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Run(command);
        }
    }

    protected T Script<T>() where T : Object
    {
        // First throws InvalidOperationException when no object of type T exists.
        return Object.FindObjectsOfType<T>().First();
    }

    protected bool On(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Splits the whole captured output on newlines and counts the lines that equal line once
    /// trimmed.
    /// </summary>
    protected int Count(string line)
    {
        return output.ToString().Split('\n').Count(l => l.Trim() == line);
    }

    // The way the current arrow's sprite shows, and the way against it.
    protected string Shown()
    {
        // Throws if no SpriteRenderer is named spriteArrowCurrent.
        return Directions[Object.FindObjectsOfType<SpriteRenderer>().First(s => s.name == "spriteArrowCurrent").sprite.name];
    }

    protected string Against()
    {
        return new Dictionary<string, string> { { "left", "right" }, { "right", "left" }, { "up", "down" }, { "down", "up" } }[Shown()];
    }

    protected int Reps()
    {
        // Throws FormatException if the rep counter text is not an integer.
        return int.Parse(Script<Main>().txtActionNumber.text);
    }

    protected void PlayLevel(int level)
    {
        // Always swipes the way the arrow shows, and stops once the host has left the Main scene.
        Open("Main", level);
        while (host.Scene == "Main")
        {
            Play("swipe " + Shown());
        }
    }
}
