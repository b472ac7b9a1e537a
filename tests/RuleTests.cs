/*
 * Checks the rules the levels rest on by reaching a level with Level, finishing it with Win, and
 * reading prefs and shown objects. The timer tests fetch the Timer on TimerGame and call it
 * directly between waits, comparing whole seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the levels rest on: unlocking, score, the Next button, and the level timer.</summary>
public class RuleTests : Play
{
    [Fact]
    public void AReplayedLevelUnlocksNothingAndEachWinAddsAThousand()
    {
        Level(1);
        // With 3 levels unlocked, winning level 1 is a replay, so levels stays 3 while Score goes
        // from 1000 to 2000.
        PlayerPrefs.SetInt("levels", 3);
        PlayerPrefs.SetInt("Score", 1000);
        Win();
        Assert.Contains("levels = 3", Run("prefs levels"));
        Assert.Contains("Score = 2000", Run("prefs Score"));
        Assert.Contains("text=2000", Run("show MoneyScore"));
    }

    [Fact]
    public void NextHidesAfterTheLastLevel()
    {
        // Level 10 is scene 11.
        Assert.Contains("scene 11", Level(10));
        Win();
        Assert.Contains("Gamedialoge active", Run("show Gamedialoge"));
        Assert.Contains("Nextbutton inactive", Run("show Nextbutton"));
    }

    static Timer LevelTimer()
    {
        return GameObject.Find("TimerGame").GetComponent<Timer>();
    }

    [Fact]
    public void TheTimerLeavesPausesOutOfTheElapsedTime()
    {
        Level(1);
        Run("tap okButton", "wait 10");
        Timer timer = LevelTimer();
        Assert.Equal(10, timer.GetElapsedTime());
        timer.pause();
        Run("wait 5");
        Assert.Equal(10, timer.GetElapsedTime());
        timer.resume();
        Run("wait 5");
        Assert.Equal(15, timer.GetElapsedTime());
        Assert.Equal(15f, timer.GetElapsedSeconds(), 3);
    }

    [Fact]
    public void IncrementAndDecrementMoveTheStartAndIncrementResetsPastNow()
    {
        Level(1);
        Run("tap okButton", "wait 10");
        Timer timer = LevelTimer();
        timer.Increment(4);
        // Increment moves the start later, 10 − 4 = 6, and Decrement moves it earlier, 6 + 2 = 8.
        Assert.Equal(6, timer.GetElapsedTime());
        timer.Decrement(2);
        Assert.Equal(8, timer.GetElapsedTime());
        // Start past now: reset, counting from now.
        timer.Increment(20);
        // From 8 elapsed, a start 20 seconds later would lie 12 seconds in the future.
        Assert.Equal(0, timer.GetElapsedTime());
        Run("wait 3");
        Assert.Equal(3, timer.GetElapsedTime());
        // A penalty longer than the time since load is added, and earlier pauses stay left out.
        timer.pause();
        Run("wait 2");
        timer.resume();
        timer.Decrement(20);
        // Elapsed is 3 because the 2 paused seconds are left out, and 3 + 20 gives 23, though only
        // 15 seconds have passed since the timer started.
        Assert.Equal(23, timer.GetElapsedTime());
    }
}
