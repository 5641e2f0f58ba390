/*
 * Drives levels through the shared GameTest helpers and checks the in-level rules: the countdown
 * and time bar that end in game over, the game-over, pause and level-complete layers and their
 * time scale, unlock progress stored in PlayerPrefs, and the fire button's water. Each test starts
 * with PlayLevel, which clicks Play, the level number and then the start button. Time advances
 * only through frame steps of 1/50 s, so every timing check is a frame count. Flags in Constants
 * are set directly to reach states that would otherwise take a whole level.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// HUD objects that must disappear when either end layer shows; Shown counts a missing object
    /// as hidden because GameObject.Find returns only active objects.
    /// </summary>
    static readonly string[] Hud = { "timeAndlife", "PauseButton", "Timer", "CarTitleControl" };

    static string TimerText => Find("Timer").GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Sends the trigger message straight to Destination with TargetCollider's collider, so the
    /// level completes without driving there.
    /// </summary>
    static void ReachDestination() =>
        Find("Destination").SendMessage("OnTriggerEnter", Find("TargetCollider").GetComponent<Collider>());

    [Fact]
    public void CountdownShowsTheLevelTimeAndEndsInGameOver()
    {
        // Level 2 has to be unlocked, since only levels up to the stored value can be started.
        PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 2);
        PlayLevel(2);
        // A zero-length step lets the first frame write the timer before any time passes.
        Engine.Step(0);
        Assert.Equal("03:00", TimerText);
        Wait(0.5f);
        // Half a second is 25 frames, and 02:59 is already shown, so the seconds are cut down
        // rather than rounded.
        Assert.Equal("02:59", TimerText);
        Assert.False(Constants.isGameOver);
        // 180 more seconds (9000 frames) goes past the three minutes in total.
        Wait(180);
        Assert.True(Constants.isGameOver);
    }

    [Fact]
    public void TimeBarShrinksAndEndsInGameOver()
    {
        PlayLevel(1);
        Constants.Timing = 1000;
        Wait(150);
        // Half the bar's width is left after 150 s, checked to two decimal places.
        Assert.Equal(0.5f, Find("TimeBar").transform.localScale.x, 2);
        Assert.False(Constants.isGameOver);
        Wait(150);
        Assert.True(Constants.isGameOver);
    }

    [Fact]
    public void GameOverShowsItsLayerAndFreezesTheGame()
    {
        PlayLevel(1);
        // Clears the log so that the single interstitial line counted below comes from game over
        // and not from earlier scenes.
        ClearLog();
        Constants.isGameOver = true;
        // One second lets the game notice the flag and swap the layers.
        Wait(1);
        Assert.All(Hud, name => Assert.False(Shown(name)));
        Assert.True(Shown("gameOverLayer"));
        Assert.False(Playing("BgSound"));
        Assert.All(new[] { "RightJoystick", "RightJoystickBG", "FireButton" }, name => Assert.False(Shown(name)));
        Assert.Equal(0, Time.timeScale);
        // Exactly one matching line shows that the interstitial is requested once rather than on
        // every frame.
        Assert.Equal(1, Logged("Chartboost interstitial"));
    }

    [Fact]
    public void HudButtonsPauseResumeAndLeave()
    {
        PlayLevel(1);
        Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pauseLayer"));
        Assert.False(Shown("PauseButton"));
        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pauseLayer"));
        Assert.True(Shown("PauseButton"));
        // Escape pauses just as the Pause button does.
        PressEscape();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pauseLayer"));
        // Retry reloads scene 2, the level, and sets the time scale back to 1.
        Click("Retry");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pauseLayer"));
        Click("Pause");
        Click("Home");
        Assert.Equal(0, Application.loadedLevel);

        PlayLevel(1);
        ReachDestination();
        // Once the level is complete, Escape no longer opens the pause layer.
        PressEscape();
        Assert.False(Shown("pauseLayer"));
        // Eight seconds covers the police delay before the level-complete layer offers Next; Next
        // then loads scene 1, the level selection.
        Wait(8);
        Click("Next");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ReachingTheDestinationCompletesTheLevel()
    {
        PlayerPrefs.SetInt(Constants.Player_Last_Unlock, 2);
        PlayLevel(2);
        ReachDestination();
        // The player car turns kinematic, so physics stops moving it.
        Assert.True(Find("TargetCar").rigidbody.isKinematic);
        Assert.True(Shown("PoliceCar"));
        // The police scene lasts 8 s: at 7.9 s (395 frames) it is still shown, and by 8.1 s it has
        // given way to the level-complete layer.
        Wait(7.9f);
        Assert.True(Shown("PoliceCar"));
        Assert.False(Shown("levelCompleteLayer"));
        Wait(0.2f);
        Assert.False(Shown("PoliceCar"));
        Assert.True(Shown("levelCompleteLayer"));
        Assert.Equal(0, Time.timeScale);
        // Completing level 2 raises the stored unlock to 3.
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));

        PlayLevel(1);
        // With PoliceAnimation inactive, the layer shows at once.
        Find("PoliceAnimation").SetActive(false);
        ReachDestination();
        Assert.True(Shown("levelCompleteLayer"));
        Assert.Equal(0, Time.timeScale);
        // Completing level 1 leaves the stored 3 in place, so the unlock is never lowered here.
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
    }

    [Fact]
    public void LevelCompleteFlagShowsItsLayerAfterTwoSecondsUnlessGameOver()
    {
        PlayLevel(1);
        ClearLog();
        // Setting the flag directly skips the police scene, and the layer then waits two seconds.
        Constants.isLevelComplete = true;
        Wait(1);
        Assert.All(Hud, name => Assert.False(Shown(name)));
        Assert.False(Shown("levelCompleteLayer"));
        Wait(1.1f);
        Assert.True(Shown("levelCompleteLayer"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Logged("Chartboost interstitial"));
        // Starting from cleared PlayerPrefs, finishing level 1 stores 2.
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));

        PlayLevel(1);
        Constants.isLevelComplete = true;
        // When game over is set in the same frame, it wins: its layer shows and the unlock stays
        // at 2.
        Constants.isGameOver = true;
        Wait(3);
        Assert.True(Shown("gameOverLayer"));
        Assert.False(Shown("levelCompleteLayer"));
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
    }

    [Fact]
    public void WaterShowsWhileFireIsHeldUntilTheLevelIsComplete()
    {
        PlayLevel(1);
        // Each button message needs one frame before the water's state changes.
        Find("FireButton").SendMessage("ButtonDown");
        Engine.Step(Frame);
        Assert.True(Shown("Water"));
        Find("FireButton").SendMessage("ButtonUp");
        Engine.Step(Frame);
        Assert.False(Shown("Water"));
        Find("FireButton").SendMessage("ButtonDown");
        // Holding the button does not keep the water on once the level is complete.
        Constants.isLevelComplete = true;
        Engine.Step(Frame);
        Assert.False(Shown("Water"));
    }

    [Fact]
    public void ParticleHitsAreLoggedOnlyForRigidbodies()
    {
        PlayLevel(1);
        Find("FireButton").SendMessage("ButtonDown");
        Engine.Step(Frame);
        // Only one of the two hits is logged; TargetCar has a rigidbody, and the test expects
        // Ground to have none.
        Find("Water").SendMessage("OnParticleCollision", Find("TargetCar"));
        Find("Water").SendMessage("OnParticleCollision", Find("Ground"));
        Assert.Equal(1, Logged("Particlehit"));
    }
}
