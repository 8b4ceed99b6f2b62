using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level as the program does, in a world of its own.</summary>
public abstract class Levels
{
    /// <summary>Loads the level and runs its first frame, without the named objects.</summary>
    protected static void Load(int level, params string[] without)
    {
        Host.Reset();
        Host.LevelBuilder = Scenes.Build;
        Application.LoadLevel(level);
        Host.Step();
        foreach (var name in without) Host.Scene.Remove(GameObject.Find(name));
        Host.Step();
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Host.frame); i++) Host.Step();
    }

    /// <summary>Clicks a button on screen, as the program's click command does.</summary>
    protected static void Click(string caption)
    {
        Assert.True(Host.Click(caption), caption + " is not on screen");
        if (Host.Step()) Host.Step();
    }

    protected static bool Shows(string text) => Host.Controls.Exists(c => c.text == text);
}
