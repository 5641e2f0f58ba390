using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share static state: Constants, PlayerPrefs, Time and the loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scenes that example/ builds, as a player would. Each test starts from cleared
/// PlayerPrefs, Constants and Time.timeScale, with the log captured.
/// </summary>
public abstract class GameTest
{
    protected const float Frame = 1 / 50f;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        foreach (var field in typeof(Constants).GetFields().Where(f => !f.IsLiteral))
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        Console.SetOut(log);
    }

    protected static void Click(string tag)
    {
        Assert.True(Scenes.Click(tag), "no button tagged " + tag + " on screen");
        Engine.Step(Frame);
    }

    protected static void PressEscape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Step(Frame);
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
    }

    protected static void PlayLevel(int level)
    {
        Engine.Start(Scenes.BuildOrder);
        Click("Play");
        Click(level.ToString());
        Click("12");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Shown(string name) => Find(name);
    protected static bool Playing(string name) => Shown(name) && Find(name).GetComponent<AudioSource>().isPlaying;

    protected int Logged(string text) => log.ToString().Split('\n').Count(line => line.Contains(text));
    protected void ClearLog() => log.GetStringBuilder().Clear();
}
