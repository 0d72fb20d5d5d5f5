/*
 * Walks the menu's screens as a player would. It covers the splash into the menu, the header's
 * balance, name, avatar and exit prompt, the stake screen and its locks, the versus screen into
 * Pool, customisation, the store, settings and help, the profile, header links and alerts. Text
 * and Scale read a named object's label and x scale. Screens show at scale 1 and hide at scale 0,
 * so Scale("DashBoard") tells whether the dashboard is showing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu jobs, through the Splash and Menu scenes as the host builds them.</summary>
public class MenuTests : GameTest
{
    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }

    [Fact]
    public void J1_SplashAnimatesTheLogoThenLoadsTheMenuKeepingGameData()
    {
        // Registers the game's scenes so that loading Splash runs the game's own splash.
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        EngineLoop.Frame();
        // GameData is taken after the first frame and compared after the menu loads, which shows
        // the same instance carries over.
        var data = GameData.Inst;
        EngineLoop.Run(1.5f);
        Assert.Equal("Splash", SceneManager.ActiveScene);
        Assert.Equal(1f, Scale("LogoIcon"));
        EngineLoop.Run(1.5f);
        Assert.Equal("Menu", SceneManager.ActiveScene);
        Assert.Equal(1f, Scale("DashBoard"));
        Assert.True(data == GameData.Inst && GC.Inst != null && SoundManager.Inst != null);
    }

    [Fact]
    public void J3_HeaderShowsBalanceNameAvatarAndEscapeAsksBeforeExit()
    {
        StartMenu();
        Assert.Equal("10,000", Text("Coins"));
        Assert.Equal("8P-0001", Text("UserName"));
        Assert.Equal("Useravtar/2", GameObject.Find("Avatar").GetComponent<Image>().sprite.name);
        // Escape opens the exit box over one second. Cancel closes it, and Exit asks the engine to
        // quit.
        Input.PressKey(KeyCode.Escape);
        EngineLoop.Run(1);
        Assert.Equal(1f, Scale("ExitBox"));
        Program.Click("DashBoard", "OnClickCancel", null);
        EngineLoop.Run(1);
        Assert.Equal(0f, Scale("ExitBox"));
        Program.Click("DashBoard", "OnClickExit", null);
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void J4_StakeScreenListsTheBalanceTierAndGreysStakesAboveIt()
    {
        // With 1500 coins, the tier offers stakes from 200 to 5000. The two above the balance,
        // 2000 and 5000, are not interactable and have their Tilt enabled.
        StartMenu("1500");
        Program.Click("DashBoard", "OnClickMenuButtons", "one2one");
        EngineLoop.Run(1);
        var cells = BetCoin_Controller.Inst.GetComponentsInChildren<BetCoinCell>().OrderBy(c => long.Parse(c.coins)).ToArray();
        Assert.Equal(new[] { "200", "500", "800", "1,000", "2,000", "5,000" }, cells.Select(c => c.coinTxt.text));
        Assert.Equal(new[] { "2000", "5000" }, cells.Where(c => !c.GetComponent<Button>().interactable && c.Tilt.enabled).Select(c => c.coins));
        Assert.Equal("1,500", BetCoin_Controller.Inst.coinTxt.text);
        // Program.Click's "#n" suffix counts from one, hence the zero-based index plus one.
        var locked = Scenes.Active().Where(g => g.name == "BetCell(Clone)").ToList().FindIndex(g => g.GetComponent<BetCoinCell>().coins == "2000");
        Program.Click("BetCell(Clone)#" + (locked + 1), "OnClickBetCell", null);
        // Tapping a locked stake takes no coins and leaves the stake screen open, so the dashboard
        // stays hidden.
        Assert.Equal("1500", PlayerPrefs.GetString("UserCoin"));
        Assert.Equal(0f, Scale("DashBoard"));
        Program.Click("one2one", "OnClickCloseBtn", null);
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("one2one"));
        Assert.Equal(1f, Scale("DashBoard"));
    }

    [Fact]
    public void StakeScreenTakesTheTierAndLocksOfABalanceThatARewardRaised()
    {
        // 1800 plus the 500 video reward is 2300, so the stake screen must use the raised balance.
        // Its lowest stake is 500, and a cell is tilted exactly when its stake is above 2300.
        StartMenu("1800");
        Program.Click("Header", "OnClickButton", "watchvideo");
        EngineLoop.Frame();
        Program.Click("DashBoard", "OnClickMenuButtons", "one2one");
        EngineLoop.Run(1);
        var cells = BetCoin_Controller.Inst.GetComponentsInChildren<BetCoinCell>();
        Assert.Equal(("2,300", "500"), (BetCoin_Controller.Inst.coinTxt.text, cells.Min(c => long.Parse(c.coins)).ToString()));
        Assert.DoesNotContain(cells, c => c.Tilt.enabled == long.Parse(c.coins) <= 2300);
    }

    [Fact]
    public void J5_PickingAStakeTakesItCountsTheMatchShowsTheVersusScreenAndLoadsPool()
    {
        StartMenu();
        Program.Click("DashBoard", "OnClickMenuButtons", "one2one");
        EngineLoop.Run(1);
        // Picking 800 from 10000 leaves 9200 and counts the first match. Half a second later, the
        // versus screen shows both names and two different avatars while the coin animation runs.
        BetCoin_Controller.Inst.GetComponentsInChildren<BetCoinCell>().First(c => c.coins == "800").OnClickBetCell(null);
        EngineLoop.Run(0.5f);
        Assert.Equal("9,200", Text("Coins"));
        Assert.Equal(("9200", "1"), (PlayerPrefs.GetString("UserCoin"), PlayerPrefs.GetString("TotalMatch")));
        Assert.Equal((1f, "8P-0001", "Guest_001"), (Scale("Bet_Collection"), Kit.Get<Text>(Bet_Collection.Inst, "UserName_Txt").text, Text("OppName")));
        Assert.NotEqual(GameObject.Find("UserIcon").GetComponent<Image>().sprite, GameObject.Find("OppIcon").GetComponent<Image>().sprite);
        Assert.NotNull(GameObject.Find("Coin(Clone)"));
        // By 3.2 s in all, the coin objects are gone, and within the next second Pool is loaded.
        EngineLoop.Run(2.7f);
        Assert.Null(GameObject.Find("Coin(Clone)"));
        Assert.Contains("LoadScene Pool", Log(() => EngineLoop.Run(1)));
    }

    [Fact]
    public void J7_CustomisationSelectsBuysSavesAndReadsTheChoiceBack()
    {
        StartMenu();
        Program.Click("DashBoard", "OnClickMenuButtons", "customization");
        var pc = PlayerCustomization.Inst;
        Assert.Equal((30, "Table0"), (pc.list.Count, GameObject.Find("Table_Mat").GetComponent<MeshRenderer>().material.name));
        // RTable_03 is not owned yet, so Buy is offered and Save is not. Buying it at its price of
        // 1000 leaves 9000, after which only Save is offered.
        Program.Click("RTable_03", "OnClick", null);
        Assert.True(pc.BuyBtn.interactable && !pc.SaveBtn.interactable);
        Program.Click("PlayerCustomization", "OnBuy", null);
        Assert.Equal(("9,000", "9000"), (Text("Balance"), PlayerPrefs.GetString("UserCoin")));
        Assert.True(!pc.BuyBtn.interactable && pc.SaveBtn.interactable);
        Program.Click("PlayerCustomization", "OnSave", null);
        Program.Click("PlayerCustomization", "CloseScreen", null);
        Assert.Equal(1f, Scale("DashBoard"));
        Program.Click("DashBoard", "OnClickMenuButtons", "customization");
        EngineLoop.Frame();
        // Reopening shows the saved choice: material 2 on the table, and the cell's code "2" from
        // the catalogue.
        Assert.Same(pc.TableMaterial[2], GameObject.Find("Table_Mat").GetComponent<MeshRenderer>().material);
        Assert.Equal("2", GameObject.Find("RTable_03").GetComponent<PattenCell>().id.text);

        // With 100 coins, RTable_04 cannot be bought. The Out of Coins alert locks every button
        // and the scroll until it is closed, after which cells can be selected again.
        PlayerPrefs.SetString("UserCoin", "100");
        Program.Click("RTable_04", "OnClick", null);
        Program.Click("PlayerCustomization", "OnBuy", null);
        Assert.Equal("Out of Coins", UnityEngine.Object.FindObjectOfType<BusyAlertBox>().Title.text);
        Assert.DoesNotContain(new[] { pc.BuyBtn, pc.SaveBtn, pc.CloseBtn, pc.tableBtn, pc.stickBtn }, b => b.interactable);
        Assert.True(pc.isScrollOff);
        Program.Click("AlertBox(Clone)", "OnClickButton", "close");
        EngineLoop.Frame();
        Assert.Null(UnityEngine.Object.FindObjectOfType<BusyAlertBox>());
        Assert.True(pc.scroll_rect.enabled && pc.CloseBtn.interactable && pc.tableBtn.interactable && pc.stickBtn.interactable);
        Program.Click("RTable_05", "OnClick", null);
        Assert.Equal("RTable_05", pc.CurCell.name);
    }

    [Fact]
    public void J8_StoreListsTheFourCoinPacksAndCloses()
    {
        StartMenu();
        Program.Click("Header", "OnClickButton", "store");
        EngineLoop.Frame();
        var cells = Store.Inst.GetComponentsInChildren<StoreCell>();
        // The four packs appear in catalogue order, with their coins grouped and their prices as
        // text.
        Assert.Equal(new[] { "100,000 Coins", "400,000 Coins", "1,000,000 Coins", "3,000,000 Coins" }, cells.Select(c => c.ValTxt.text));
        Assert.Equal(new[] { "$0.99", "$2.99", "$4.99", "$9.99" }, cells.Select(c => c.PriseTxt.text));
        Program.Click("store", "OnCloseScreen", null);
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("store"));
        Assert.Equal(1f, Scale("DashBoard"));
    }

    [Fact]
    public void J10_SettingsTogglesSoundAndNotificationsAndKeepsThem()
    {
        StartMenu();
        Program.Click("Header", "OnClickButton", "setting");
        EngineLoop.Frame();
        // Both start ON. The toggles write OFF to SFX and NOTI and mute the SoundManager's
        // SFXAudio source, and reopened settings read OFF back.
        Assert.Equal(("ON", "ON"), (Text("Sound"), Text("Notification")));
        Program.Click("setting", "OnSoundButtonClick", null);
        Program.Click("setting", "OnNotificationButtonClick", null);
        Assert.Equal(("OFF", "OFF"), (PlayerPrefs.GetString("SFX"), PlayerPrefs.GetString("NOTI")));
        Assert.True(Kit.Get<AudioSource>(SoundManager.Inst, "SFXAudio").mute);
        Program.Click("setting", "OnButtonClick", "close");
        EngineLoop.Frame();
        Program.Click("Header", "OnClickButton", "setting");
        EngineLoop.Frame();
        Assert.Equal(("OFF", "OFF"), (Text("Sound"), Text("Notification")));
    }

    [Fact]
    public void J10_HelpClosesBackToTheSettingsScreen()
    {
        StartMenu();
        Program.Click("Header", "OnClickButton", "setting");
        EngineLoop.Frame();
        Program.Click("setting", "OnClickHelp", null);
        Program.Click("Help", "OnButtonClick", "close");
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("Help"));
        // Closing help brings the settings screen back to full scale.
        Assert.Equal(1f, Scale("setting"));
    }

    [Fact]
    public void J11_ProfileSavesANameOfFourToTenLettersAndAnAvatarForTheHeader()
    {
        StartMenu();
        Program.Click("Header", "OnClickButton", "profile");
        EngineLoop.Frame();
        var name = GameObject.Find("Name").GetComponent<InputField>();
        Assert.Equal("8P-0001", name.text);
        // "Ann" has three letters, below the four-letter minimum, so saving shows the length
        // alert. "Annabel" has seven letters and is kept.
        name.text = "Ann";
        Program.Click("profile", "OnButtonClick", "save");
        Assert.Equal("Name must contain minimum 4 and maximum 10 characters.", UnityEngine.Object.FindObjectOfType<BusyAlertBox>().Msg.text);
        name.text = "Annabel";
        Program.Click("profile", "OnButtonClick", "save");
        // Picking avatar 5 stores Useravtar/5 and sets IsPickFromGallery to "false". After
        // closing, the header shows the new name and avatar.
        Program.Click("5", "BtnAction", null);
        Program.Click("profile", "OnButtonClick", "close");
        EngineLoop.Frame();
        Assert.Null(GameObject.Find("profile"));
        Assert.Equal(("Annabel", "Useravtar/5"), (Text("UserName"), GameObject.Find("Avatar").GetComponent<Image>().sprite.name));
        Assert.Equal(("Annabel", "Useravtar/5", "false"), (PlayerPrefs.GetString("UserName"), PlayerPrefs.GetString("UserProfile"), PlayerPrefs.GetString("IsPickFromGallery")));
    }

    [Fact]
    public void J11_HeaderButtonsOpenTheirScreensAndPages()
    {
        StartMenu();
        foreach (var screen in new[] { "profile", "store", "setting" })
        {
            Program.Click("Header", "OnClickButton", screen);
            EngineLoop.Frame();
            // Each header screen opens at full scale, hides the dashboard and moves the header to
            // y = 200.
            Assert.Equal((1f, 0f, 200f), (Scale(screen), Scale("DashBoard"), ((RectTransform)UI_Header.Inst.transform).anchoredPosition.y));
        }
        // Rate and the privacy policy open their pages through OpenURL, which the checks find in
        // the log.
        string log = Log(() =>
        {
            Program.Click("Header", "OnClickButton", "rate");
            Program.Click("setting", "OnClickPrivacy_Policy", null);
            EngineLoop.Run(2);
        });
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log);
        Assert.Contains("OpenURL http://www.poolgame.example/home/GetConfiguration/3", log);
        Program.Click("setting", "OnClickHelp", null);
        Assert.Equal((1f, 0f), (Scale("Help"), Scale("setting")));
    }

    [Fact]
    public void J12_AlertsShowTheirTitleMessageAndButtonsAndCloseByThemOrByThemselves()
    {
        StartMenu();
        UI_Header.Inst.ShowConformationMessage(AlertType.EnoughCoin);
        UI_Header.Inst.ShowConformationMessage(AlertType.NoVideo);
        // Each alert is summed up as its title, its message and the names of its visible buttons.
        var shown = UI_Header.Inst._rectUI.GetComponentsInChildren<BusyAlertBox>().Select(b => b.Title.text + ": " + b.Msg.text + " ["
            + string.Join(" ", new[] { b.OkBtn, b.CloseBtn, b.BuyNow }.Where(g => g.activeSelf).Select(g => g.name)) + "]");
        Assert.Equal(new[]
        {
            "Out of Coins: You Don't Have Enough Coin To Purchase [Close BuyNow]",
            "Alert: No video available ,please try again later [Ok]",
        }, shown);
        UI_Header.Inst.ShowConformationMessage(AlertType.Purchase);
        // Ok on the second box, followed by 2.1 s of waiting, leaves only the first box, Out of
        // Coins, open.
        Program.Click("AlertBox(Clone)#2", "OnClickButton", "ok");
        EngineLoop.Run(2.1f);
        Assert.Equal("Out of Coins", UI_Header.Inst._rectUI.GetComponentInChildren<BusyAlertBox>().Title.text);
        Assert.Single(UI_Header.Inst._rectUI.GetComponentsInChildren<BusyAlertBox>());
    }
}
