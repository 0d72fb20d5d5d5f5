/*
 * Builds the coin store from the purchase data in GameData. Each element's coins, InAppId and
 * Price become one StoreContent, and each entry becomes a cell whose Index is its list position.
 * That index is what OnPurchaseItem passes to InAppPurchase, and isCanClick is the gate StoreCell
 * uses to allow one purchase click at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Store : MonoBehaviour
{
    public static Store Inst;
    [SerializeField]
    RectTransform contentRect;
    [SerializeField]
    StoreCell StoreCellLower, StoreCellUpper;
    [SerializeField]
    Sprite[] BatIcons;

    internal List<StoreContent> StoreInfo;

    /// <summary>
    /// Set to the coin string of the item being bought, just before the purchase call.
    /// </summary>
    internal string PurchasedBatAmount = string.Empty;

    internal struct StoreContent
    {
        public string InAppID, Coins, Price;
    }

    internal bool isCanClick = true;

    internal event Action OnDestroyAll;

    private void Awake()
    {
        Inst = this;
    }

    void Start()
    {
        StoreInfo = new List<StoreContent>();
        TakeDataFromGameData();
    }
    internal Sprite BatIcon(int row)
    {
        // Cycles three icons: row 4 gives index 1.
        return BatIcons[row % 3];
    }

    internal void TakeDataFromGameData()
    {
        Debug.Log(GameData.Inst.PurchaseCoinData.GetField("data").ToString());

        JSONObject tempData = new JSONObject(JSONObject.Type.ARRAY);
        tempData = GameData.Inst.PurchaseCoinData.GetField("data");

        JSONObject jsn = new JSONObject(JSONObject.Type.ARRAY);
        // Copies each element into a fresh array before reading; calling this method again appends
        // to StoreInfo and creates cells for the whole list again.
        for (int i = 0; i < tempData.Count; i++)//making it to perfect json
        {
            jsn.Add(tempData[i]);
        }

        for (int i = 0; i < jsn.Count; i++)
        {
            StoreContent temp = new StoreContent();
            temp.Coins = GC.Inst.GetTrimmed(jsn[i].GetField("coins"));
            temp.InAppID = GC.Inst.GetTrimmed(jsn[i].GetField("InAppId"));
            temp.Price = GC.Inst.GetTrimmed(jsn[i].GetField("Price"));
            StoreInfo.Add(temp);
        }
        GenerateList();
    }

    void GenerateList()
    {
        for (int i = 0; i < StoreInfo.Count; i++)
        {
            // Even positions use the lower template and odd ones the upper, so rows run 0 lower, 1
            // upper, 2 lower; Coins must parse as a long or this throws.
            var template = (i % 2 != 0) ? StoreCellUpper : StoreCellLower;
            var clone = Instantiate(template);
            clone.transform.SetParent(contentRect, false);
            clone.Icon.sprite = GameData.Inst.BetIcons_Sprite[i];
            clone.PriseTxt.text = StoreInfo[i].Price;
            clone.ValTxt.text = GC.Inst.FormateCoins(long.Parse(StoreInfo[i].Coins)) + " Coins";
            clone.Index = i;
            clone.name = i.ToString();
        }
    }

    internal void OnPurchaseItem(int cellIndex)
    {
        // On other platforms nothing is bought, though StoreCell still locks clicks for five
        // seconds.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            PurchasedBatAmount = StoreInfo[cellIndex].Coins;
            InAppPurchase.Inst.PurchaseBatPack(cellIndex);
        }
    }

    public void OnCloseScreen()
    {
        SoundManager.Inst.PlaySFX(0);
        DashBoard.Inst.LoadScreen();
        UI_Header.Inst.SetHeader(1);
        Destroy(gameObject);
    }
}
