/*
 * Checks level selection against the stored unlock value: which level buttons open, what picking
 * one shows and sets in Constants, and how the start and back buttons leave the scene. Where scans
 * the objects Level1 to Level10 and returns the numbers that pass a test, so lock and collider
 * state can be compared as arrays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    static int[] Where(System.Func<GameObject, bool> test) =>
        Enumerable.Range(1, 10).Where(n => test(Find("Level" + n))).ToArray();

    [Fact]
    public void OnlyUnlockedLevelsLoseTheirLockAndGetACollider()
    {
        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        // A level's first child is inactive only for unlocked levels; with nothing stored, only
        // level 1 is open.
        Assert.Equal(new[] { 1 }, Where(level => !level.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(new[] { 1 }, Where(level => level.GetComponent<BoxCollider>()));

        PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 3);
        // Going back to the menu and in again makes the selection scene read the new unlock value.
        Click("11");
        Click("Play");
        Assert.Equal(new[] { 1, 2, 3 }, Where(level => !level.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(new[] { 1, 2, 3 }, Where(level => level.GetComponent<BoxCollider>()));
    }

    [Fact]
    public void PickingALevelShowsItsObjectiveOrTheLockedMessage()
    {
        PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 3);
        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        Click("3");
        // Picking 3 and then 2 shows only the latest objective.
        Click("2");
        Assert.Equal(new[] { 2 }, Enumerable.Range(1, 10).Where(n => Shown("Objective" + n)));
        Assert.True(Shown("Start"));
        Assert.Equal(2, Constants.LevelNumber);
        Assert.Equal(116, Constants.Timer);
        Assert.False(Shown("LockedMessage"));

        // Level 4 is above the unlock of 3, so the locked message shows and LevelNumber stays at
        // 2.
        Click("4");
        Assert.True(Shown("LockedMessage"));
        Assert.Equal(2, Constants.LevelNumber);
        Click("13");
        Assert.False(Shown("LockedMessage"));
    }

    [Fact]
    public void StartLoadsThePickedLevelAndBackReturnsToTheMenu()
    {
        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        Click("1");
        // Clicking without a step shows the loading screen first; the level loads on the next
        // frame.
        Assert.True(Scenes.Click("12"));
        Assert.True(Shown("Loading"));
        Assert.False(Shown("Objective1"));
        Engine.Step(Frame);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(120, Constants.Timing);

        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        Click("11");
        Assert.Equal(0, Application.loadedLevel);
        Click("Play");
        // Escape in level selection also returns to the menu.
        PressEscape();
        Assert.Equal(0, Application.loadedLevel);
    }
}
