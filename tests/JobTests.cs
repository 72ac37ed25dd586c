using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, as a player goes through it.
public class JobTests : Game
{
    [Fact]
    public void StartOpensMenuAfterHalfASecondAndLogoAfterThree()
    {
        host.Load("GameLoader");
        // GameLoader must switch to Menu after 0.4 s and by 0.5 s. Logo below switches after 2.9 s
        // and by 3 s.
        Play("wait 0.4");
        Assert.Equal("GameLoader", host.Scene);
        Play("wait 0.1");
        Assert.Equal("Menu", host.Scene);
        Assert.Equal(1, Count("toast: Start"));
        Assert.True(AdadPlugin.BannersOn);

        host.Load("Logo");
        Play("wait 2.9");
        Assert.Equal("Logo", host.Scene);
        Play("wait 0.1");
        Assert.Equal("Menu", host.Scene);
    }

    [Fact]
    public void MenuComingBackWithShowAdShowsOneAdAndClearsIt()
    {
        Open("CharacterSelect");
        // Open already loaded Menu once with ShowAd false. A count of one proves that load showed
        // no ad.
        Play("click ReturnMenu");
        Assert.Equal("Menu", host.Scene);
        Assert.Equal(1, Count("ad: Menu"));
        Assert.False(Menu.ShowAd);
    }

    [Fact]
    public void ChoosingAthleteTwoSavesItAndTimesTheClock()
    {
        host.Load("Menu");
        Play("click SceneName CharacterSelect", "click OpenScene", "click NextButton_Click");
        Assert.Equal("CharacterSelect", host.Scene);
        Play("click Character2Select", "click NextButton_Click");
        Assert.Equal("PreLoadLevel", host.Scene);
        Assert.Equal(2, Profile.CharacterID);
        Play("click StartLevel");
        // The starting clock, compared to three decimals, reflects athlete two's time factor.
        Assert.Equal(99, float.Parse(Script<Main>().txtTimer.text), 3);
    }

    [Fact]
    public void BriefingShowsTheExerciseAndRepsThenStartsTheLevel()
    {
        Open("PreLoadLevel");
        Assert.Equal("جلو بازو هالتر", Script<PreLoadLevel>().txtActionName.text);
        // Level 1 asks for 30 reps.
        Assert.Equal("30", Script<PreLoadLevel>().txtNumber.text);
        Play("click StartLevel");
        Assert.Equal("Main", host.Scene);
        Assert.Equal(1, Count("ad: StartGame"));
    }

    [Fact]
    public void SwipingAsTheArrowsShowWinsTheLevel()
    {
        PlayLevel(1);
        Assert.Equal("LevelResult", host.Scene);
        Assert.True(Profile.Winner);
        Assert.InRange(Profile.RemainTime, 80, 89);
        // The result text must show exactly the saved remaining time.
        Assert.Equal(Profile.RemainTime.ToString(), Script<LevelResult>().txtRemainTime.text);
    }

    [Fact]
    public void SecondChanceForCoinsGivesALifeForThirty()
    {
        Open("Main", coins: 40);
        // The first swipe takes no rep. The two wrong swipes take one each, so one more right
        // swipe leaves 30 − 3 = 27.
        Play("swipe " + Shown());
        Play("swipe " + Against());
        Play("swipe " + Against(), "wait 0.1");
        Assert.True(On("imgLooseFast"));
        Play("click AddLifeCoin");
        // The second chance costs 30 coins: 40 − 30 = 10.
        Assert.Equal(10, Profile.Coin);
        Assert.Equal("0", Script<Main>().txtIncorrectAction.text);
        Play("swipe " + Shown());
        Assert.Equal(27, Reps());
        Assert.Equal("Main", host.Scene);
    }

    [Fact]
    public void LevelResultPaysOnceAndNextLevelSpendsStamina()
    {
        // The first load, with no win saved, pays nothing. Two loads after the win must pay once,
        // giving 65.
        Open("LevelResult", stamina: 25);
        Profile.Winner = true;
        Profile.RemainTime = 80;
        Profile.SaveProfileData();
        host.Load("LevelResult");
        host.Load("LevelResult");
        Assert.Equal(65, Profile.Coin);
        Play("click NextLevel");
        Assert.Equal("PreLoadLevel", host.Scene);
        Assert.Equal(2, Profile.Level);
        // Next level spends the full 25 stamina.
        Assert.Equal(0, Profile.GetLife());
    }

    [Fact]
    public void BuffetFoodCostsItsCaloriesAndAddsThem()
    {
        Open("Buffet", coins: 30);
        Play("click MorghClick", "click Buy");
        // Morgh costs 15 coins and adds 15 stamina: 30 − 15 = 15.
        Assert.Equal(15, Profile.Coin);
        Assert.Equal(15, Profile.GetLife());
        Assert.Equal("15", Script<Buffet>().txtCalorie.text);
    }

    [Fact]
    public void BuyingCoinsPaysInstagramOnceAndVideosButNotUnpaidPacks()
    {
        host.Load("Menu");
        // Instagram pays only on its first click, and the video pays. The unpaid pack adds
        // nothing, so 30 comes from those two alone.
        Play("click Instagram", "click Instagram", "click Video", "click Pack1000");
        Assert.Equal(30, Profile.Coin);
        Assert.Equal(1, Count("billing: product 0 unpaid"));
        Assert.True(Profile.GetBannerStatus());
    }

    [Fact]
    public void StoreSellsAShirtSavesTheOutfitAndGoesBack()
    {
        Open("PreLoadLevel", coins: 100);
        Play("click LoadStore", "click scroollPirhanShow", "press scroollPirhan 2");
        // Shirt 2 costs 80: 100 − 80 = 20.
        Assert.Equal(20, Profile.Coin);
        Assert.True(On("imgBuyP2"));
        Assert.Equal("Athlete1_Body_1_2_0", GameObject.Find("Athlete1_Body_110").GetComponent<SpriteRenderer>().sprite.name);
        Play("click BackToMenu");
        Assert.Equal("PreLoadLevel", host.Scene);
        Assert.Equal(new[] { 2, 1, 1 }, new[] { Profile.Pirhan, Profile.Tatoo, Profile.Ahang });
        // Index 1 of the saved store string marks shirt 2 as owned.
        Assert.Equal('1', PlayerPrefs.GetString("storeobjects")[1]);
    }

    [Fact]
    public void WinningTheLastLevelLeadsToFinalThenMenu()
    {
        PlayLevel(65);
        Play("click NextLevel");
        Assert.Equal("Final", host.Scene);
        Assert.True(On("currentCharacter"));
        // Winning the last level must not raise Level past 65.
        Assert.Equal(65, Profile.Level);
        Play("click MainMenu");
        Assert.Equal("Menu", host.Scene);
        // Only the Menu reached from Final shows an ad. The Menu loaded by Open showed none.
        Assert.Equal(1, Count("ad: Menu"));
    }
}
