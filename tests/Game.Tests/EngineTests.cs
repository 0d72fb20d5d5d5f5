/*
 * Builds small scenes by hand with SceneManager.Build, using Kit.Set to fill a component's named
 * fields, so that single behaviours can be tested alone. The behaviours are the dashboard header
 * read from PlayerPrefs, the splash timing under a stopped time scale, the store's five-second
 * click lock, and the sound and balance settings. EngineLoop.Reset acts as the next start, and
 * values written before it must be read back after it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EngineTests : GameTest
{
    [Fact]
    public void DashBoardShowsTheSeededBalanceFromPlayerPrefs()
    {
        SceneManager.Build(() =>
        {
            Kept();
            var dash = new GameObject("DashBoard", typeof(RectTransform)).AddComponent<DashBoard>();
            Kit.Set(dash, "Header_CoinTxt", new GameObject("Coin").AddComponent<Text>());
            Kit.Set(dash, "Header_UserNameTxt", new GameObject("Name").AddComponent<Text>());
            var pic = new GameObject("Pic");
            pic.AddComponent<Image>();
            Kit.Set(dash, "Header_profile", pic.AddComponent<IMGLoader>());
        });
        EngineLoop.Run(0.1f);
        Assert.Equal("10,000", GameObject.Find("Coin").GetComponent<Text>().text);
        Assert.Equal("8P-0001", GameObject.Find("Name").GetComponent<Text>().text);
        // The avatar must be the Useravtar/2 resource, matching the seeded profile.
        Assert.Same(Resources.Load<Sprite>("Useravtar/2"), GameObject.Find("Pic").GetComponent<Image>().sprite);
    }

    [Fact]
    public void SplashWaitsInRealTimeThenLoadsMenuKeepingGameData()
    {
        bool menuBuilt = false;
        SceneManager.Register("Menu", () => menuBuilt = true);
        SceneManager.Build(() =>
        {
            Kept();
            var splash = new GameObject("Splash").AddComponent<Splash>();
            foreach (var f in new[] { "Logo", "LogoIcon" }) Kit.Set(splash, f, new GameObject(f, typeof(RectTransform)).transform);
            foreach (var f in new[] { "target", "ImgLogo", "ImgLogoIcon", "div" }) Kit.Set(splash, f, new GameObject(f).AddComponent<Image>());
        });
        // With timeScale at 0, scaled time never moves, so the splash reaching the menu after
        // about 2.35 s shows it counts unscaled time. At 2.25 s the icon has grown to full size
        // (checked to two decimal places), but the menu is not built yet.
        Time.timeScale = 0;
        EngineLoop.Run(2.25f);
        Assert.False(menuBuilt);
        Assert.Equal(1, GameObject.Find("LogoIcon").transform.localScale.x, 2);
        EngineLoop.Run(0.1f);
        Assert.True(menuBuilt);
        Assert.Null(GameObject.Find("Splash"));
        // GameData outlives the splash scene while the splash object itself is gone.
        Assert.NotNull(GameObject.Find("GameData"));
    }

    [Fact]
    public void StoreCellBlocksClicksUntilItsInvokeFiveSecondsLater()
    {
        StoreCell cell = null;
        SceneManager.Build(() =>
        {
            Kept();
            // A disabled Store still gives the cell a Store.Inst whose isCanClick it can lock.
            new GameObject("Store").AddComponent<Store>().enabled = false;
            cell = new GameObject("0").AddComponent<StoreCell>();
        });
        EngineLoop.Frame();
        cell.BtnAction("0");
        // The lock still holds 4.9 s after the tap and is lifted by 5.1 s, bracketing the
        // five-second invoke.
        EngineLoop.Run(4.9f);
        Assert.False(Store.Inst.isCanClick);
        EngineLoop.Run(0.2f);
        Assert.True(Store.Inst.isCanClick);
    }

    [Fact]
    public void SoundToggleAndBalanceAreSavedAndReadBackByTheNextStart()
    {
        // Builds a pause screen with its on and off sprites, icon and buttons. It then runs one
        // frame so the screen can read the saved sound setting before the test uses it.
        PauseScreen Pause()
        {
            PauseScreen pause = null;
            SceneManager.Build(() =>
            {
                pause = new GameObject("PauseScreen").AddComponent<PauseScreen>();
                pause.SoundSprites = new[] { Resources.Load<Sprite>("on"), Resources.Load<Sprite>("off") };
                pause.SoundIcon = new GameObject("SoundIcon").AddComponent<Image>();
                Kit.Set(pause, "BackBtn", new GameObject("Back"));
                Kit.Set(pause, "ResumeBtn", new GameObject("Resume"));
            });
            EngineLoop.Frame();
            return pause;
        }
        SoundManager sound = null;
        SceneManager.Build(() => sound = Kept());
        Pause().OnPauseOptionSelect("sound");
        Assert.Equal("OFF", PlayerPrefs.GetString("SFX"));

        PlayerPrefs.SetString("UserCoin", "25000");
        // The OFF sound setting and the 25000 balance were written before the reset. The second
        // pause screen must therefore show the off sprite, and the kept SoundManager's AudioSource
        // must start muted.
        EngineLoop.Reset();
        SceneManager.Build(() => sound = Kept());
        var again = Pause();
        Assert.Equal("25000", PlayerPrefs.GetString("UserCoin"));
        Assert.Same(again.SoundSprites[1], again.SoundIcon.sprite);
        Assert.True(sound.GetComponent<AudioSource>().mute);
    }
}
