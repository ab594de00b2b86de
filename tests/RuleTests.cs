/*
 * Checks rules that the menus and levels share: one unlock for each finished level, the star
 * thresholds and the timer's format.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the levels and menus rest on, where a fault would hide.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void FinishingLevelNUnlocksExactlyLevelNPlusOneInLevelSelect()
    {
        for (int level = 0; level < 9; level++)
        {
            // Clearing on each pass means only this level's unlock key is set.
            PlayerPrefs.DeleteAll();
            PlayLevel(level).LevelComplete();
            Open("levelSelect");
            Assert.Equal(Enumerable.Range(0, 10).Select(i => i == 0 || i == level + 1), Unlocked(Find<LevelLockManager>()));
        }
    }

    [Fact]
    public void StarsFollowTheTimeLeft()
    {
        PlayLevel(0);
        var time = Find<TimeManager>();
        // The thresholds are exclusive: more than 60 seconds left gives 3 stars, more than 20
        // gives 2, and anything else gives 1.
        foreach (var (left, stars) in new[] { (60.5f, 3), (60f, 2), (20.5f, 2), (20f, 1) })
        {
            TimeManager.maxTime = left;
            Assert.Equal(stars, time.givingStars());
        }
    }

    [Fact]
    public void TimerShowsHoursMinutesAndTruncatedSeconds()
    {
        GameManager game = PlayLevel(0);
        game.readForGame();
        // 3675.92 seconds is 1 hour, 1 minute and 15.92 seconds, shown truncated as 01:01:15.
        TimeManager.maxTime = 3675.92f;
        Engine.Frame();
        Assert.Equal("01:01:15", game.mTimeManager.timeText.text);
    }
}
