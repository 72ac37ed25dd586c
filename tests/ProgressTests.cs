/*
 * Sets billing to paid where a test needs it and drives Menu, PreLoadLevel and Store through Host.
 * The results are then read back from ProfileManager, AdadPlugin and LevelManager.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Paying through billing (made to answer paid by the test's own call), and the profile and level
// data that every scene reads back.
public class ProgressTests : Game
{
    [Fact]
    public void PaidCoinPackAddsCoinsAndKeepsBannersOff()
    {
        InAppPurchases.Instance.Paid = true;
        host.Load("Menu");
        Play("click Pack1000");
        Assert.Equal(500, Profile.Coin);
        Assert.False(Profile.GetBannerStatus());
        Assert.False(AdadPlugin.BannersOn);

        // The stub's flag is switched back on by hand, to show that loading GameLoader turns the
        // banners off again.
        AdadPlugin.BannersOn = true;
        host.Load("GameLoader");
        Assert.False(AdadPlugin.BannersOn);
    }

    [Fact]
    public void PaidFullGameGivesFullStaminaAndOwnsTheStore()
    {
        Open("PreLoadLevel", coins: 10);
        // Billing answers unpaid here, so the stamina stays at 0.
        Play("click BuyGame");
        Assert.Equal(0, Profile.GetLife());

        InAppPurchases.Instance.Paid = true;
        Play("click BuyGame", "click LoadStore");
        Assert.Equal(25, Profile.GetLife());
        Assert.True(new[] { "P", "S", "K", "SK", "GH", "T" }.All(list => On("imgBuy" + list + "11")));
        // Pirhan 5 is already owned after the full-game purchase, so pressing it leaves the 10
        // coins untouched.
        Play("click scroollPirhanShow", "press scroollPirhan 5");
        Assert.Equal(10, Profile.Coin);
    }

    [Fact]
    public void StepFollowsTheLevelAndTheOutfitStartsAtOne()
    {
        // Each pair is a level and the step expected for it. Levels 1 to 5 give step 1, 6 to 15
        // give 2, 16 to 35 give 3, and 36 to 65 give 4.
        int[,] steps = { { 1, 1 }, { 5, 1 }, { 6, 2 }, { 15, 2 }, { 16, 3 }, { 35, 3 }, { 36, 4 }, { 65, 4 } };
        for (int i = 0; i < steps.GetLength(0); i++)
        {
            Open("Menu", level: steps[i, 0]);
            Assert.Equal(steps[i, 1], Profile.Step);
        }
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, new[] { Profile.Pirhan, Profile.Shalvar, Profile.Kafsh, Profile.Sak, Profile.Ghomghomeh, Profile.Tatoo, Profile.Ahang });
    }

    [Fact]
    public void EveryLevelHasItsData()
    {
        for (int level = 1; level <= 65; level++)
        {
            LevelManager levelManager = new LevelManager();
            levelManager.Level = level;
            levelManager.LoadLevelData();
            Assert.False(string.IsNullOrEmpty(levelManager.ActionName), "level " + level);
            Assert.True(levelManager.Number > 0, "level " + level);
            Assert.InRange(levelManager.LevelNumber, 1, levelManager.TotalStep);
        }
    }
}
