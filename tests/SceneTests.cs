/*
 * Loads LevelResult, Buffet, Store and PreLoadLevel with a prepared profile. Clicks and presses
 * are then checked against which objects show, the texts, and the coins and stamina. The Tapligh
 * stub is switched off where a branch depends on ads.
 */
using Xunit;

// The rules and branches of the result, buffet, store and briefing scenes.
public class SceneTests : Game
{
    /// <summary>
    /// Marks the level won with 91 seconds left and saves it, so the next LevelResult load reads a
    /// win.
    /// </summary>
    private void Won()
    {
        Profile.Winner = true;
        Profile.RemainTime = 91;
        Profile.SaveProfileData();
    }

    [Fact]
    public void LevelResultLossShowsReplayAndPaysNothing()
    {
        // Open never sets Winner, so a fresh profile arrives at LevelResult as a loss.
        Open("LevelResult", coins: 10);
        Assert.True(On("btnReplay"));
        Assert.False(On("btnNextLevel"));
        Assert.Equal("0", Script<LevelResult>().txtCoin.text);
        Assert.Equal(10, Profile.Coin);
    }

    [Fact]
    public void LevelResultPaysWhatItShowsTimesTheAthleteAndDoublesItForAVideoUnlessAdsAreOff()
    {
        Open("CharacterSelect");
        Play("click Character2Select", "click NextButton_Click");
        Won();
        host.Load("LevelResult");
        // 77 is the asserted pay for 91 seconds left with Character2 selected, and the shown text
        // must match the profile.
        Assert.Equal(77, Profile.Coin);
        Assert.Equal("77", Script<LevelResult>().txtCoin.text);
        // The ad stub completes the video at once, which doubles 77 to 154 and hides the button.
        Play("click DoubleCoin");
        Assert.Equal(154, Profile.Coin);
        Assert.Equal("154", Script<LevelResult>().txtCoin.text);
        Assert.False(On("doubleCoinButton"));

        TaplighHelper.Instance.AdsOn = false;
        host.Load("LevelResult");
        Assert.False(On("doubleCoinButton"));
    }

    [Fact]
    public void BuffetStopsAtFullStaminaAndSellsNothingWithoutCoins()
    {
        Open("Buffet", coins: 12, stamina: 20);
        // With 12 coins the chicken cannot be bought, so the coin panel opens and nothing changes.
        Play("click MorghClick", "click Buy");
        Assert.True(On("imgCoinPanel"));
        Assert.Equal(20, Profile.GetLife());
        Assert.Equal(12, Profile.Coin);

        Play("click CloseBuyCoinPanel", "click MajoonClick", "click Buy");
        // The majoon costs 10 coins (12 to 2) and takes stamina from 20 to the full 25.
        Assert.Equal(25, Profile.GetLife());
        Assert.Equal(2, Profile.Coin);
        Assert.True(On("imgStamina2"));

        // At full stamina, choosing cake shows energyFull instead of opening the food panel.
        Play("click KeikClick");
        Assert.True(On("energyFull"));
        Assert.False(On("imgFoodPanel"));
    }

    [Fact]
    public void StoreOwnedItemsAreFreeAndTooFewCoinsBuyNothing()
    {
        Open("Store", coins: 100);
        // The first press costs 80 (100 to 20). The second press is on an owned item and costs
        // nothing.
        Play("click scroollPirhanShow", "press scroollPirhan 2", "press scroollPirhan 2");
        Assert.Equal(20, Profile.Coin);
        Play("press scroollPirhan 3");
        Assert.True(On("imgCoinPanel"));
        Assert.False(On("imgBuyP3"));
        Assert.Equal(20, Profile.Coin);
    }

    [Fact]
    public void StoreTattoosPastTheFirstNeedLevelThirtySix()
    {
        Open("Store", level: 35, coins: 200);
        // At level 35 the second tattoo only shows the alert and charges nothing. At 36 it costs
        // 120 (200 to 80).
        Play("click scroollTatooShow", "press scroollTatoo 2");
        Assert.True(On("imgTatooAlert"));
        Assert.Equal(200, Profile.Coin);

        Open("Store", level: 36, coins: 200);
        Play("click scroollTatooShow", "press scroollTatoo 2");
        Assert.False(On("imgTatooAlert"));
        Assert.Equal(80, Profile.Coin);
    }

    [Fact]
    public void BriefingOffersTheStoreOnLevelTenOnce()
    {
        Open("PreLoadLevel", level: 10);
        Assert.True(On("imgStoreOffer"));
        // The PlayerPrefs stub keeps its values through the test, so a second load of the briefing
        // no longer shows the offer.
        host.Load("PreLoadLevel");
        Assert.False(On("imgStoreOffer"));
    }

    [Theory]
    [InlineData(6, "imgStep2")]
    [InlineData(16, "imgStep3")]
    [InlineData(31, "imgStep4")]
    public void BriefingShowsEachStepMessage(int level, string message)
    {
        Open("PreLoadLevel", level: level);
        Assert.True(On(message));
        // Substring(3) drops "img", so imgStep2 is closed by clicking CloseStep2MessageBox.
        Play("click Close" + message.Substring(3) + "MessageBox");
        Assert.False(On(message));
    }

    [Fact]
    public void BriefingWithAdsOffStillStartsTheLevel()
    {
        TaplighHelper.Instance.AdsOn = false;
        Open("PreLoadLevel");
        Play("click StartLevel");
        Assert.Equal("Main", host.Scene);
        // With ads off, the stub prints no ad line, yet the level still loads.
        Assert.Equal(0, Count("ad: StartGame"));
    }
}
