using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EngineTests : GameTest
{
    static GameObject Splash()
    {
        var go = new GameObject("GameData");
        go.AddComponent<SoundManager>();
        go.AddComponent<GameData>();
        go.AddComponent<GC>();
        return go;
    }

    [Fact]
    public void DashBoardShowsTheSeededBalanceFromPlayerPrefs()
    {
        GameObject header = null;
        SceneManager.Build(() =>
        {
            Splash();
            header = new GameObject("DashBoard", typeof(RectTransform));
            var dash = header.AddComponent<DashBoard>();
            var coin = new GameObject("Coin").AddComponent<Text>();
            var name = new GameObject("Name").AddComponent<Text>();
            var pic = new GameObject("Pic", typeof(RectTransform));
            pic.AddComponent<Image>();
            typeof(DashBoard).GetField("Header_CoinTxt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dash, coin);
            typeof(DashBoard).GetField("Header_UserNameTxt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dash, name);
            typeof(DashBoard).GetField("Header_profile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dash, pic.AddComponent<IMGLoader>());
        });
        EngineLoop.Run(0.1f);
        Assert.Equal("10,000", GameObject.Find("Coin").GetComponent<Text>().text);
        Assert.Equal("8P-0001", GameObject.Find("Name").GetComponent<Text>().text);
    }
}
