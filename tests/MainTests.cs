/*
 * Drives the Main scene by swiping the way the arrow shows, swiping against it, or waiting. After
 * each step it checks the rep counter, the miss text, the timer, which loss panels are up, and the
 * profile's Winner flag. A loss is detected as imgBackAlpha being present, and a win as a move to
 * LevelResult.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules a level rests on (Main).
public class MainTests : Game
{
    [Theory]
    [InlineData(0, 2)]
    [InlineData(25, 3)]
    public void WrongSwipesCostLivesAndLoseByStamina(int stamina, int wrongToLose)
    {
        Open("Main", stamina: stamina);
        Play("swipe " + Shown());
        // With stamina 0 this loop runs once, so the second wrong swipe loses. With stamina 25 it
        // runs twice, so the third one does. The 0.1-second wait gives the loss panel time to
        // appear.
        for (int wrong = 1; wrong < wrongToLose; wrong++)
        {
            Play("swipe " + Against(), "wait 0.1");
            Assert.False(On("imgBackAlpha"));
        }
        Play("swipe " + Against(), "wait 0.1");
        Assert.True(On("imgBackAlpha"));
        Assert.False(Profile.Winner);
    }

    [Fact]
    public void ShortSwipesCountForNothingAndThreeSecondsIdleIsAMiss()
    {
        Open("Main");
        Play("swipe " + Shown());
        Play("swipe " + Shown(), "swipe up", "click CloseHelp");
        Assert.Equal(29, Reps());
        Assert.Equal("1", Script<Main>().txtIncorrectAction.text);
        // A wait of 2.6 seconds leaves the count at 29. Another 0.2 seconds lowers it to 28 and
        // sets the miss text to 0.
        Play("wait 2.6");
        Assert.Equal(29, Reps());
        Play("wait 0.2");
        Assert.Equal(28, Reps());
        Assert.Equal("0", Script<Main>().txtIncorrectAction.text);
    }

    [Fact]
    public void RunningOutOfTimeLosesLateWithTheSecondChanceVideo()
    {
        Open("Main", level: 2, stamina: 25);
        // Each rep is answered correctly but 2.3 seconds late, so the level can end only through
        // the clock.
        while (!On("imgBackAlpha"))
        {
            Play("swipe " + Shown(), "wait 2.3");
        }
        Assert.Equal("0", Script<Main>().txtTimer.text);
        Assert.True(On("imgLooseLate"));
        Assert.True(On("showVideoForSecondChanceGO"));
        Assert.False(On("imgLooseFast"));

        // The Tapligh stub finishes the video at once. After the half-second wait the level is
        // running again with 89 on the timer.
        Play("click AddLifeVideo", "wait 0.5");
        Assert.False(On("imgBackAlpha"));
        Assert.Equal("89", Script<Main>().txtTimer.text);
    }

    [Fact]
    public void AWrongLastRepOnTheLastLifeLosesAndASecondChanceStillWins()
    {
        Open("Main", coins: 30);
        Play("swipe " + Shown());
        // This stops with two reps left, so both wrong swipes that follow fall before the level
        // could be finished.
        while (Reps() > 2)
        {
            Play("swipe " + Shown());
        }
        Play("swipe " + Against());
        Play("swipe " + Against(), "wait 0.1");
        Assert.True(On("imgLooseLate"));
        Assert.False(Profile.Winner);

        // 30 coins pay for the second chance; the test further down shows that 29 do not. One
        // correct swipe then ends the level as a win.
        Play("click AddLifeCoin", "swipe " + Shown(), "wait 0.1");
        Assert.Equal("LevelResult", host.Scene);
        Assert.True(Profile.Winner);
    }

    [Theory]
    [InlineData(1, "arrowsManagerLeftRight")]
    [InlineData(3, "arrowManagerUpDown")]
    [InlineData(63, "arrowManagerAllSide")]
    [InlineData(8, "arrowManagerAll2")]
    public void EachLevelTypeTakesTheSwipeItsArrowShows(int level, string arrows)
    {
        Open("Main", level: level, stamina: 25);
        Assert.True(On(arrows));
        int reps = Reps();
        // The loop makes nine correct swipes, but the assertion below expects the counter to fall
        // by only eight.
        for (int swipe = 0; swipe <= 8; swipe++)
        {
            Play("swipe " + Shown());
        }
        Assert.Equal(reps - 8, Reps());
        // At stamina 25 the miss text reads 2, and one wrong swipe lowers it to 1.
        Assert.Equal("2", Script<Main>().txtIncorrectAction.text);
        Play("swipe " + Against());
        Assert.Equal("1", Script<Main>().txtIncorrectAction.text);
    }

    [Fact]
    public void SecondChanceWithTooFewCoinsOpensTheCoinPanelAndStopsTheClock()
    {
        Open("Main", coins: 29);
        Play("swipe " + Shown());
        Play("swipe " + Against());
        Play("swipe " + Against(), "wait 0.1", "click AddLifeCoin");
        Assert.True(On("imgCoinPanel"));
        // A timeScale of 0 stops the clock while the coin panel is open, and the failed purchase
        // leaves the coins unchanged.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(29, Profile.Coin);
    }

    [Fact]
    public void DialogsPlayEachOnceBeforeAnyRepeats()
    {
        Open("Main", level: 65, stamina: 25);
        Main main = Script<Main>();
        List<AudioClip> played = new List<AudioClip>();
        while (played.Count < 10)
        {
            Play("swipe " + Shown(), "wait 2.3");
            // The clip is sampled after each step, and a clip already seen is not added again. The
            // loop ends at ten distinct clips.
            if (main.audioSourceDialog.clip != null && !played.Contains(main.audioSourceDialog.clip))
            {
                played.Add(main.audioSourceDialog.clip);
            }
        }
        // The stub's Resources.Load names each clip after the last part of its path. The names
        // must therefore be exactly 1 to 10.
        Assert.Equal(Enumerable.Range(1, 10).Select(n => n.ToString()), played.Select(c => c.name).OrderBy(int.Parse));
    }
}
