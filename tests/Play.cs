using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host, as a player types the commands, and reads what it prints.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected string Start(string screen = "800x480")
    {
        Console.SetOut(output);
        Host.Start(screen);
        return Take();
    }

    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
            Host.Execute(command);
        return Take();
    }

    /// <summary>From a new start to the objective dialog of level n, with the levels up to n unlocked.</summary>
    protected string Level(int n)
    {
        Start();
        PlayerPrefs.SetInt("levels", n);
        return Run("tap PlayButton", "tap level" + n);
    }

    /// <summary>Picks up the garbage and brings it to the garbage area, and waits for the dialog.</summary>
    protected string Win()
    {
        return Run("tap okButton", "drive 1", "wait 2", "drive -1", "wait 5", "drive 0", "wait 2");
    }

    protected string Take()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
