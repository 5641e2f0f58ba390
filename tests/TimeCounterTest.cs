using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimeCounterTest
{
    [Fact]
    public void LevelOneCountdownRunOutRaisesGameOver()
    {
        Constants.isGameOver = false;
        Constants.LevelNumber = 1;
        Time.timeScale = 1;
        Engine.Start(("GamePlay", () =>
        {
            var timer = new GameObject("Timer");
            timer.AddComponent<UnityEngine.UI.Text>();
            timer.AddComponent<TimeCounter>();
        }));

        Engine.Step(0);
        Assert.Equal("02:00", GameObject.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
        for (int i = 0; i < 120 * 50 && !Constants.isGameOver; i++) Engine.Step(0.02f);
        Assert.True(Constants.isGameOver);
    }
}
