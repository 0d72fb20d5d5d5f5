/*
 * Reads back the JSON that GameData writes to PlayerPrefs or builds in memory: the customisation
 * catalogue, the coin packs and the stake lists. The values are read through JSONObject and
 * GC.GetTrimmed.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class JsonTests : GameTest
{
    [Fact]
    public void CatalogueSavedByGameDataReadsBackAsPlayerCustomizationReadsIt()
    {
        // This culture writes decimals with a comma, so number text that depended on the current
        // culture would break the checks below.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        new GameObject("GameData").AddComponent<GameData>();
        // Adding GameData is enough to save the catalogue: two lists, 30 RTable entries followed
        // by 21 PStick entries.
        JSONObject list = new JSONObject(PlayerPrefs.GetString("Customization")).GetField("data").GetField("list");

        Assert.Equal(2, list.Count);
        Assert.Equal(30, list[0].Count);
        Assert.Equal(21, list[1].Count);
        // String fields print with their quotes through ToString, while booleans print without
        // them.
        Assert.Equal("\"RTable_03\"", list[0][2].GetField("_id").ToString());
        Assert.Equal("\"2\"", list[0][2].GetField("code").ToString());
        Assert.Equal("\"1000\"", list[0][2].GetField("price").ToString());
        Assert.Equal("\"PStick_21\"", list[1][20].GetField("_id").ToString());
        Assert.Equal("false", list[1][20].GetField("isPurchase").ToString());
        Assert.Null(list[0][0].GetField("missing"));

        list[0][2].SetField("isPurchase", true);
        // The saved text is parsed, printed and parsed again, and it still holds 30 table entries.
        JSONObject again = new JSONObject(new JSONObject(PlayerPrefs.GetString("Customization")).ToString());
        Assert.Equal(30, again.GetField("data").GetField("list")[0].Count);
        Assert.Equal(0, int.Parse(new JSONObject(PlayerPrefs.GetString("CurrentSaveTable")).GetField("index").ToString()));
    }

    [Fact]
    public void CoinPacksReadThroughGetTrimmedWhetherNumberOrText()
    {
        var go = new GameObject("GameData");
        var data = go.AddComponent<GameData>();
        var gc = go.AddComponent<GC>();
        JSONObject packs = new JSONObject(data.GeneratePurchaseCoin_DataListData().ToString()).GetField("data");

        Assert.Equal(4, packs.Count);
        // GetTrimmed returns the same unquoted text whether the field holds a number or a string.
        Assert.Equal("100000", gc.GetTrimmed(packs[0].GetField("coins")));
        Assert.Equal("400000", gc.GetTrimmed(packs[1].GetField("coins")));
        Assert.Equal("$0.99", gc.GetTrimmed(packs[0].GetField("Price")));
        Assert.Equal("poolchipspack4", gc.GetTrimmed(packs[3].GetField("InAppId")));
    }

    [Fact]
    public void StakeListsHaveSixStakesForTiersOneToFiveOnly()
    {
        var data = new GameObject("GameData").AddComponent<GameData>();
        JSONObject tier3 = data.GenerateCoinList(3).GetField("list");

        Assert.Equal(6, tier3.Count);
        Assert.Equal(500, long.Parse(tier3[0].ToString()));
        Assert.Equal(7000, long.Parse(tier3[5].ToString()));
        // Only tiers 1 to 5 produce a list; tiers 0 and 6 give no list field at all.
        Assert.Null(data.GenerateCoinList(0).GetField("list"));
        Assert.Null(data.GenerateCoinList(6).GetField("list"));
    }
}
