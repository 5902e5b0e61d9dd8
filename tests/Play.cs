using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the same commands as a player's.</summary>
public static class Play
{
    /// <summary>Runs the commands and returns what the game printed.</summary>
    public static string Run(params string[] lines)
    {
        return Capture(() =>
        {
            foreach (string line in lines) Host.Run(line);
        });
    }

    static string Capture(Action play)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { play(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Starts at the menu, clicks New game and, unless asked not to, plays through the intro.</summary>
    public static string NewGame(bool intro = true)
    {
        // The dialogue's input lock is static and outlives a scene, as it does in the game.
        typeof(InputController).GetField("inputLock", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        return Capture(Host.Start) + Run("click NewGame", "wait 1.2") + (intro ? Run("wait 30", "press e", "wait 1.5") : "");
    }

    public static GameObject Obj(string name) { return Host.FindAny(name); }

    public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    public static bool CanMove { get { return Get<FirstPersonController>("FPSController").enabled; } }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>Sets the clock through the admin keys, as a tester would.</summary>
    public static string SetClock(int seconds)
    {
        return Run("press l i m", "type CurrentTimeInputField " + seconds, "press l i m");
    }
}
