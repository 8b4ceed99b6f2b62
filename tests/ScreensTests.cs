/*
 * Drives the menu (level 0), the game (level 1) and the instructions (level 2) by clicking
 * buttons, pressing Escape and stepping the host, then checks the loaded level, the shown text,
 * the time scale and whether the application quit.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu, the instructions, the music and the pause menu.</summary>
public class ScreensTests : Levels
{
    [Fact]
    public void MenuOpensTheGameTheInstructionsAndQuits()
    {
        Load(0);
        Click("Instructions");
        Assert.Equal(2, Application.loadedLevel);

        Load(0);
        Click("PLAY GAME!");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shows("Score: 0"));

        Load(0);
        Click("Quit");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void InstructionsShowTheControlsAndLeadOn()
    {
        Load(2);
        Assert.True(Shows("Mouse1 or Spacebar - Shoot"));
        Assert.True(Shows("Escape - Pause"));
        Click("Main Menu");
        Assert.Equal(0, Application.loadedLevel);

        Load(2);
        Click("PLAY GAME!");
        Assert.Equal(1, Application.loadedLevel);

        Load(2);
        Click("Quit");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void MusicLoopsAndOutlivesALevelLoad()
    {
        Load(0);
        var music = GameObject.Find("Music");
        Click("PLAY GAME!");
        // The Music object found on the menu is still in the scene after level 1 loads, so it
        // outlives the load.
        Assert.Contains(music, Host.Scene);
        var sound = music.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying && sound.loop);
        Assert.Equal("Music", sound.clip.name);
    }

    static void PressEscape()
    {
        // Held for one step and released for the next, so each call is one full press and the next
        // call is seen as a new one.
        Input.SetButton("Escape", true);
        Host.Step();
        Input.SetButton("Escape", false);
        Host.Step();
    }

    [Fact]
    public void EscapePausesAndThePauseMenuLeadsOn()
    {
        Load(1, "PowerUps");
        Wait(1);
        PressEscape();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("Paused"));
        // Positions recorded while paused must be unchanged after a second of waiting, so nothing
        // moves at time scale 0.
        var positions = Host.Scene.Select(g => g.transform.position).ToList();
        Wait(1);
        Assert.Equal(positions, Host.Scene.Select(g => g.transform.position));
        PressEscape();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shows("Paused"));

        PressEscape();
        Lazer_beh.score = 3;
        Click("Restart");
        // Restart from the pause menu resets the score set just above to 0, lives to 5 and the
        // time scale back to 1.
        Assert.Equal((1, 5, 0, 1f), (Application.loadedLevel, Player_beh.lives, Lazer_beh.score, Time.timeScale));
        Assert.False(Shows("Paused"));
        PressEscape();
        Click("Main Menu");
        Assert.Equal(0, Application.loadedLevel);

        // Unpausing after the game is over leaves time stopped.
        var enemy = Game().spawner.setEnemyTypeList[0];
        // With one life left, a single enemy touch ends the game.
        Player_beh.lives = 1;
        Touch(enemy);
        PressEscape();
        PressEscape();
        Assert.Equal(0, Time.timeScale);
        PressEscape();
        Click("Quit");
        Assert.True(Host.HasQuit);
    }
}
