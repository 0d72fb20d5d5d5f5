/*
 * Drives the billing paths end to end through the menu: store packs bought with the test purchase
 * either paid or left unpaid, the remove-ads product bought or restored, the rewarded video, and
 * the full-screen ad shown on a return from a match. Every test starts from StartMenu and acts
 * through Program.Click. Results are read back from PlayerPrefs, from the header's coin label and
 * from the titles of the alert boxes stacked under the header.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Purchases, remove ads, restore and ads, through the menu as the host builds it.</summary>
public class BillingTests : GameTest
{
    /// <summary>
    /// Titles of every alert box now under the header's UI root, in child order. An empty array
    /// means no alert is open.
    /// </summary>
    static string[] Alerts()
    {
        return UI_Header.Inst._rectUI.GetComponentsInChildren<BusyAlertBox>().Select(b => b.Title.text).ToArray();
    }

    /// <summary>
    /// Opens the store and runs one frame so it can build its cells, then taps the cell named "0",
    /// which is the first pack.
    /// </summary>
    static void BuyFirstPack()
    {
        Program.Click("Header", "OnClickButton", "store");
        EngineLoop.Frame();
        Program.Click("0", "BtnAction", "0");
    }

    [Fact]
    public void PaidPackAddsItsCoinsAndAnUnpaidOneNothing()
    {
        Application.platform = RuntimePlatform.Android;
        StartMenu();
        BuyFirstPack();
        Assert.Equal("10000", PlayerPrefs.GetString("UserCoin"));
        Assert.Empty(Alerts());

        // The first tap locked the store for five seconds, so waiting 5.1 s lets the second tap
        // through. The seeded 10000 plus the first pack's 100000 gives 110000, and the header
        // shows it grouped as "110,000".
        OpenIAB.PayNextPurchase();
        EngineLoop.Run(5.1f);
        Program.Click("0", "BtnAction", "0");
        Assert.Equal("110000", PlayerPrefs.GetString("UserCoin"));
        Assert.Equal(new[] { "Purchased" }, Alerts());
        Assert.Equal("110,000", GameObject.Find("Coins").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void RemoveAdsPurchaseTurnsAdsOffAndLaterTapsSayItIsBought()
    {
        StartMenu();
        OpenIAB.PayNextPurchase();
        Program.Click("Header", "OnClickButton", "removeadd");
        Assert.Equal("false", PlayerPrefs.GetString("isAddDisplay"));
        Assert.False(AdMobAdsManager.Inst.isCanDisaply);
        // The purchase is already held, so a second tap only raises the Remove Ads alert.
        Program.Click("Header", "OnClickButton", "removeadd");
        Assert.Equal(new[] { "Remove Ads" }, Alerts());
    }

    [Fact]
    public void RestoreWithTheRemoveAdsPurchaseHeldTurnsAdsOff()
    {
        StartMenu();
        OpenIAB.HoldPurchase("poolremoveads");
        Program.Click("Header", "OnClickButton", "setting");
        EngineLoop.Frame();
        // The restore finds the held "poolremoveads" purchase, so ads go off without a new
        // payment.
        Program.Click("setting", "OnRestorePurchase", null);
        Assert.Equal(new[] { "Restore" }, Alerts());
        Assert.False(AdMobAdsManager.Inst.isCanDisaply);
    }

    [Fact]
    public void RewardedVideoLoadingBoxTurnsIntoTheVideoAndPaysFiveHundred()
    {
        StartMenu();
        SceneManager.LoadScene("Menu");
        EngineLoop.Run(0.1f);
        Program.Click("Header", "OnClickButton", "watchvideo");
        // The loading box appears at once, and one frame later it has become the video and its
        // reward.
        Assert.Equal("Video is Loading...", UI_Header.Inst._rectUI.GetComponentInChildren<BusyAlertBox>().Msg.text);
        EngineLoop.Frame();
        // The seeded 10000 plus the 500 reward.
        Assert.Equal("10500", PlayerPrefs.GetString("UserCoin"));
        Assert.Equal(new[] { "Congratulation!" }, Alerts());
    }

    [Fact]
    public void FullScreenAdOnReturnFromAMatchOnlyWhileAdsAreOn()
    {
        StartMenu();
        GameData.Inst.DashBoardFromGamePlay = true;
        SceneManager.LoadScene("Menu");
        Assert.Contains("Ad: interstitial shown", Log(() => EngineLoop.Run(0.1f)));

        // Ads count as off once isAddDisplay holds "false". The flag is set again before each load
        // so that both loads count as a return from a match.
        PlayerPrefs.SetString("isAddDisplay", "false");
        GameData.Inst.DashBoardFromGamePlay = true;
        SceneManager.LoadScene("Menu");
        Assert.DoesNotContain("Ad: interstitial shown", Log(() => EngineLoop.Run(0.1f)));
    }
}
