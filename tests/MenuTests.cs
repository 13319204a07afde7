/*
 * Drives the menu scenes, from the main menu through level selection to rifle selection, with the
 * Play base. Facts load scenes, click handlers by object and method name through Do, and check the
 * dialogs shown, the PlayerPrefs written and the Log lines that ads and store links leave. Rifle
 * facts seed UserCash and the GunN Status prefs before Load, since the gun screen reads them when
 * it opens.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuInitialisesAdsAndShowsTheRateDialogOnTheThirdLoad()
    {
        // The base constructor's Host.Start has already opened the main menu once with ads ready.
        // The second Load is therefore the third opening and the first to show the rate dialog,
        // which hides the menu buttons.
        Assert.True(Advertisement.IsReady());
        Assert.Null(Find("RateUsDialog"));
        Load("MainMenu");
        Assert.Null(Find("RateUsDialog"));
        Load("MainMenu");
        Assert.NotNull(Find("RateUsDialog"));
        Assert.Null(Find("MainMenuButtons"));
    }

    [Fact]
    public void RateDialogLikeMarksRatedAndOpensTheStoreLaterCloses()
    {
        Load("MainMenu");
        Load("MainMenu");
        // Later only closes the dialog. Like stores AlreadyRated 1 and opens the store page.
        Do("click MainMenu LaterButtonClicked");
        Assert.Null(Find("RateUsDialog"));
        Assert.NotNull(Find("MainMenuButtons"));
        Do("click MainMenu ShowRateDialog", "click MainMenu LikeButtonClicked");
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.Contains("OpenURL market://details?id=", Log);
        Assert.NotNull(Find("MainMenuButtons"));
    }

    [Fact]
    public void RatedPlayerIsNotAskedAgain()
    {
        PlayerPrefs.SetInt("AlreadyRated", 1);
        // For a player who has rated, the load counter still goes from 6 to 7, but no dialog is
        // shown.
        PlayerPrefs.SetInt("ShowRateDialog", 6);
        Load("MainMenu");
        Assert.Null(Find("RateUsDialog"));
        Assert.Equal(7, Pref("ShowRateDialog"));
    }

    [Fact]
    public void ExitShowsAnAdAndTheDialogNoReturnsYesQuits()
    {
        Do("key Escape");
        Assert.Contains("Advertisement.Show", Log);
        Assert.NotNull(Find("ExitDialog"));
        Do("click MainMenu NoButtonClicked");
        Assert.Null(Find("ExitDialog"));
        Do("click MainMenu QuitButtonClicked", "click MainMenu YesButtonClicked");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void MoreAppsOpensTheStoreSearchAndPlayOpensLevelSelection()
    {
        Do("click MainMenu MoreAppsButtonClicked");
        Assert.Contains("OpenURL market://search?q=", Log);
        Do("click MainMenu PlayButtonClicked");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionShowsUnlockedLevelsAndSelectsAClickedOne()
    {
        // With 3 levels unlocked, lock 3 is gone and lock 4 stays. The highest unlocked level is
        // preselected, with its button animating and its number, name and reward shown.
        PlayerPrefs.SetInt("totalLevels", 3);
        Do("click MainMenu PlayButtonClicked");
        Assert.Null(Find("Lock3"));
        Assert.NotNull(Find("Lock4"));
        Assert.True(Get<Animator>("LevelButton3").enabled);
        Assert.Equal(("3 / 15", "Third Kill", "3000"), (Text("LevelNumberText"), Text("LevelNameText"), Text("RewardText")));
        Do("click LevelSelection LevelButtonClicked 1");
        Assert.False(Get<Animator>("LevelButton3").enabled);
        Assert.Equal(("2 / 15", 2, 2), (Text("LevelNumberText"), Pref("CurLevel"), Pref("CurrentLevel")));
        Find("LevelSelection").SendMessage("SelectButtonClicked");
        Assert.True(Get<Image>("Loading").enabled);
        Do("wait 0.02");
        Assert.Equal("GunSelection", Application.loadedLevelName);
        Load("LevelSelection");
        Do("click LevelSelection BackButtonClicked");
        Assert.Contains("Advertisement.Show", Log);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelsMapOntoTheFiveScenes()
    {
        Load("LevelSelection");
        // Button indexes count from 0, so index 4 is level 5 and maps to scene 5. Index 6 is level
        // 7, which is kept in CurLevel, while CurrentLevel becomes 2, matching seven levels
        // wrapped over five scenes.
        Do("click LevelSelection LevelButtonClicked 4");
        Assert.Equal(5, Pref("CurrentLevel"));
        Do("click LevelSelection LevelButtonClicked 6");
        Assert.Equal((7, 2), (Pref("CurLevel"), Pref("CurrentLevel")));
    }

    [Fact]
    public void RifleBrowsingHidesArrowsAtTheEndsAndShowsLocksAndPrices()
    {
        PlayerPrefs.SetInt("UserCash", 700);
        PlayerPrefs.SetInt("Gun3Status", 1);
        Load("GunSelection");
        Assert.Equal(" 700", Text("CashText"));
        Assert.Null(Find("LeftButton"));
        // Gun 1 is the leftmost, so the left arrow is hidden. Gun 2 shows its lock and its
        // 5000-coin price, gun 3 is owned through Gun3Status and shows neither, and gun 4 at 15000
        // coins hides the right arrow.
        Do("click GunSelection RightButtonClicked");
        Assert.NotNull(Find("Gun2"));
        Assert.NotNull(Find("Locked"));
        Assert.Equal("5000 coins", Text("GunPriceText"));
        Do("click GunSelection RightButtonClicked");
        Assert.Null(Find("Locked"));
        Assert.Equal("", Text("GunPriceText"));
        Do("click GunSelection RightButtonClicked");
        Assert.Equal("15000 coins", Text("GunPriceText"));
        Assert.Null(Find("RightButton"));
        Assert.NotNull(Find("LeftButton"));
    }

    [Fact]
    public void BuyingARifleTakesTheCoinsAfterConfirmation()
    {
        PlayerPrefs.SetInt("UserCash", 6000);
        Load("GunSelection");
        // Buy on gun 2 opens the confirm dialog and hides both arrows. No leaves Gun2Status at 0
        // and the cash at 6000; Yes sets Gun2Status to 1 and takes 5000 coins, leaving 1000.
        Do("click GunSelection RightButtonClicked", "click GunSelection BuyButtonClicked");
        Assert.NotNull(Find("BuyDialog"));
        Assert.Equal((null, null), (Find("LeftButton"), Find("RightButton")));
        Do("click GunSelection NoButtonClickedBuyDialog");
        Assert.Equal((0, 6000), (Pref("Gun2Status"), Pref("UserCash")));
        Do("click GunSelection BuyButtonClicked", "click GunSelection YesButtonClickedBuyDialog");
        Assert.Null(Find("BuyDialog"));
        Assert.Equal((1, 1000, "1000"), (Pref("Gun2Status"), Pref("UserCash"), Text("CashText")));
    }

    [Fact]
    public void TooFewCoinsShowTheDialogAndBuyNothing()
    {
        PlayerPrefs.SetInt("UserCash", 9999);
        Load("GunSelection");
        // 9999 coins fall short of gun 3's price, so Buy opens the not-enough dialog instead of
        // the confirm one. OK brings back the buy button with nothing spent.
        Do("click GunSelection RightButtonClicked", "click GunSelection RightButtonClicked", "click GunSelection BuyButtonClicked");
        Assert.NotNull(Find("NotEnoughCashDialog"));
        Assert.Null(Find("BuyDialog"));
        Assert.Equal((null, null), (Find("LeftButton"), Find("RightButton")));
        Do("click GunSelection OkButtonNotEnoughCash");
        Assert.Null(Find("NotEnoughCashDialog"));
        Assert.NotNull(Find("BuyButton"));
        Assert.Equal((0, 9999), (Pref("Gun3Status"), Pref("UserCash")));
    }

    [Fact]
    public void FreeCoinsVideoAddsFiveHundredAndShowsAnAd()
    {
        Load("GunSelection");
        Assert.NotNull(Find("VideoButton"));
        Do("click GunSelection VideoButtonClicked");
        Assert.Equal((500, "500"), (Pref("UserCash"), Text("CashText")));
        Assert.Contains("Advertisement.Show", Log);
    }

    [Fact]
    public void UnlockAllIsRefusedUnpaidAndOnlyACompletedPurchaseUnlocks()
    {
        Load("GunSelection");
        // After two loads the Soomla store is initialised. The click is answered unpaid and
        // unlocks nothing; only raising OnItemPurchased for NO_ADS_LTVG marks guns 2 to 4 owned
        // and hides the button.
        Load("GunSelection");
        Assert.True(GameConstants.soomlaInit && SoomlaStore.Initialized);
        Do("click GunSelection unlockAllButtonClicked");
        Assert.Contains("answered unpaid", Log);
        Assert.Equal(0, Pref("Gun2Status"));
        Assert.NotNull(Find("UnlockAllButton"));
        StoreEvents.OnItemPurchased(SoomlaIAPScript.NO_ADS_LTVG, "");
        Assert.Equal((1, 1, 1), (Pref("Gun2Status"), Pref("Gun3Status"), Pref("Gun4Status")));
        Assert.Null(Find("UnlockAllButton"));
    }

    [Fact]
    public void SelectingAnOwnedRifleLoadsTheLevelAndALockedOneGoesToPurchase()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Load("GunSelection");
        // With no coins, the locked gun 2 goes to the not-enough dialog. Selecting the owned gun 1
        // stores SelectedGun 1 and shows loading. The interstitial then appears between 0.4 and
        // 0.6 s, and Level3 loads from CurrentLevel 3 by 2 s.
        Do("click GunSelection RightButtonClicked", "click GunSelection SelectButtonClicked");
        Assert.NotNull(Find("NotEnoughCashDialog"));
        Do("click GunSelection OkButtonNotEnoughCash", "click GunSelection LeftButtonClicked", "click GunSelection SelectButtonClicked");
        Assert.Equal(1, Pref("SelectedGun"));
        Assert.True(Get<Image>("Loading").enabled);
        Assert.NotNull(Find("LoadingText"));
        Do("wait 0.4");
        Assert.DoesNotContain("Interstitial", Log);
        Do("wait 0.2");
        Assert.Contains("Interstitial shown", Log);
        Do("wait 1.4");
        Assert.Equal("Level3", Application.loadedLevelName);
        Load("GunSelection");
        Do("click GunSelection BackButtonClicked");
        Assert.Contains("Advertisement.Show", Log);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}
