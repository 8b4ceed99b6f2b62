using UnityEngine;
using Xunit;

/// <summary>Jobs 1-3: the menu, the instructions and the music.</summary>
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
        Assert.Contains(music, Host.Scene);
        var sound = music.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying && sound.loop);
        Assert.Equal("Music", sound.clip.name);
    }
}
