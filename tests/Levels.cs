global using Object = UnityEngine.Object;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level as the program does, in a world of its own.</summary>
public abstract class Levels
{
    /// <summary>Loads the level and runs its first frame without the named objects, which it hands back.</summary>
    protected static GameObject[] Load(int level, params string[] without)
    {
        Host.Reset();
        // The banners are static and a test's world may have been reset before their coroutines cleared them.
        ScoresLives_beh.Invincible = ScoresLives_beh.GunSpeed = ScoresLives_beh.EnemySlow = ScoresLives_beh.Multibullets = false;
        ScoresLives_beh.showLevel = false;
        Host.LevelBuilder = Scenes.Build;
        Application.LoadLevel(level);
        Host.Step();
        var removed = without.Select(GameObject.Find).ToArray();
        foreach (var gone in removed) Host.Scene.Remove(gone);
        Host.Step();
        return removed;
    }

    /// <summary>The game level, kept still: no spawn controller and no power-ups; hands back their behaviours.</summary>
    protected static (SpawnContoller_beh spawner, PowerUp_beh powerUps) Game()
    {
        var removed = Load(1, "SpawnController", "PowerUps");
        return (removed[0].GetComponent<SpawnContoller_beh>(), removed[1].GetComponent<PowerUp_beh>());
    }

    protected static GameObject Make(GameObject prefab, Vector3 position) =>
        (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);

    /// <summary>A copy of the prefab touches the player for one frame, then goes.</summary>
    protected static void Touch(GameObject prefab)
    {
        Object.Destroy(Make(prefab, GameObject.Find("Player").transform.position));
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
