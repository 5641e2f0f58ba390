/*
 * Checks the main menu: the stored SoundValue that decides whether music plays and which sound
 * icon shows, how the toggle carries into level selection, the quit confirmation on Escape, the
 * store buttons and Play. The first test relies on the second Engine.Start picking up the
 * SoundValue written just before it.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartFollowsTheStoredSoundValue()
    {
        Engine.Start(Scenes.BuildOrder);
        // With cleared PlayerPrefs the menu stores 1, so sound starts on.
        Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
        Assert.True(Playing("MainMenuSoundObj"));
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));

        PlayerPrefs.SetInt("SoundValue", 0);
        Engine.Start(Scenes.BuildOrder);
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
        Assert.False(Playing("MainMenuSoundObj"));
    }

    [Fact]
    public void SoundToggleIsStoredAndLevelSelectionFollowsIt()
    {
        Engine.Start(Scenes.BuildOrder);
        Click("Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundValue"));
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
        Assert.False(Playing("MainMenuSoundObj"));
        Click("Play");
        // In level selection, the listner object and the background music follow the stored value.
        Assert.False(Shown("listner"));
        Assert.False(Playing("LevelSelectionBgSound"));

        Click("11");
        // Button 11 leads back to the menu, where SoundOff turns sound back on.
        Click("SoundOff");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
        Assert.True(Shown("SoundOn"));
        Assert.True(Playing("MainMenuSoundObj"));
        Click("Play");
        Assert.True(Shown("listner"));
        Assert.True(Playing("LevelSelectionBgSound"));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Engine.Start(Scenes.BuildOrder);
        PressEscape();
        Assert.True(Shown("exitLayer"));
        // The exit layer hides the menu buttons behind it.
        Assert.All(new[] { "Rateus", "MoreApps", "Play", "SoundOn", "SoundOff" }, name => Assert.False(Shown(name)));

        Click("No");
        Assert.False(Shown("exitLayer"));
        Assert.All(new[] { "Rateus", "MoreApps", "Play", "SoundOn" }, name => Assert.True(Shown(name)));
        // Sound turned off here must survive a cancelled quit, so the menu comes back with
        // SoundOff and not SoundOn.
        Click("Sound");
        PressEscape();
        Click("No");
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));

        PressEscape();
        Click("Yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheStore()
    {
        Engine.Start(Scenes.BuildOrder);
        Click("RateUs");
        Click("MoreApps");
        // Each button opens its own store page exactly once, which shows up as a logged URL line.
        Assert.Equal(1, Logged("Open URL: https://play.google.com/store/apps/details?id=com.example.minibus.driver"));
        Assert.Equal(1, Logged("Open URL: https://play.google.com/store/search?q=example&hl=en"));
    }

    [Fact]
    public void PlayLoadsLevelSelection()
    {
        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("LevelSelectCanvas"));
    }
}
