/*
 * Builds the bet-selection screen. It chooses a coin tier from the user's total, reads that tier's
 * list of bet amounts, and spawns one BetCoinCell per bet icon, alternating between two rows. The
 * screen's coin label follows PoolEventManager.OnUpdateCoins while enabled, and BetCoinCell
 * destroys this object through Inst once a bet is picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BetCoin_Controller : MonoBehaviour
{
    public static BetCoin_Controller Inst;

    public ScrollRect _scrollRect;
    public RectTransform Row1;
    public RectTransform Row2;
    public Text coinTxt;
    public BetCoinCell betCoinsCellPrefb;
    private RectTransform _rectTrans;

    internal List<JSONObject> ShowBetCoinList = new List<JSONObject>();

    private void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps a destroyed screen from
        // receiving coin updates.
        PoolEventManager.OnUpdateCoins += CoinUpdate;
    }
    private void OnDisable()
    {
        PoolEventManager.OnUpdateCoins -= CoinUpdate;
    }

    void CoinUpdate(long val)
    {
        coinTxt.text = GC.Inst.FormateCoins(val);
    }

    // Use this for initialization
    void Awake()
    {

        // BetCoinCell reaches this instance to destroy the screen after a bet is chosen.
        Inst = this;
        _rectTrans = GetComponent<RectTransform>();
    }
    void Start()
    {
        coinTxt.text = GC.Inst.FormateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));
        StartCoroutine(GenerateList());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator GenerateList()
    {
        JSONObject list = new JSONObject();
        // The ranges overlap, so the first match wins: 0–1000 gives tier 1, 1001–2000 tier 2,
        // 2001–5000 tier 3, 5001–10000 tier 4, and anything else, including negatives, tier 5.
        if (long.Parse(GameData.Inst.UserTotalCoin) >= 0 && long.Parse(GameData.Inst.UserTotalCoin) <= 1000)
        {
            list.AddField("data", GameData.Inst.GenerateCoinList(1));
        }
        else if (long.Parse(GameData.Inst.UserTotalCoin) >= 200 && long.Parse(GameData.Inst.UserTotalCoin) <= 2000)
        {
            list.AddField("data", GameData.Inst.GenerateCoinList(2));
        }
        else if (long.Parse(GameData.Inst.UserTotalCoin) >= 500 && long.Parse(GameData.Inst.UserTotalCoin) <= 5000)
        {
            list.AddField("data", GameData.Inst.GenerateCoinList(3));
        }
        else if (long.Parse(GameData.Inst.UserTotalCoin) >= 800 && long.Parse(GameData.Inst.UserTotalCoin) <= 10000)
        {
            list.AddField("data", GameData.Inst.GenerateCoinList(4));
        }
        else
        {
            list.AddField("data", GameData.Inst.GenerateCoinList(5));
        }
        // The amounts are read from the "list" field inside the generated data.
        JSONObject data = list.GetField("data").GetField("list");
        JSONObject lblist = new JSONObject(JSONObject.Type.ARRAY);
        for (int i = 0; i < data.Count; i++)
        {
            lblist.Add(data[i]);
        }

        // Cells are driven by the sprite count, so the tier list must hold at least that many
        // entries.
        for (int i = 0; i < GameData.Inst.BetIcons_Sprite.Length; i++)
        {
            BetCoinCell cell = Instantiate(betCoinsCellPrefb);
            // Even indices fill Row1 and odd indices fill Row2, giving two interleaved rows.
            if (i % 2 == 0)
                cell.transform.SetParent(Row1, false);
            else
                cell.transform.SetParent(Row2, false);

            cell.Icon.sprite = GameData.Inst.BetIcons_Sprite[i];
            // The JSON value is turned back into text and later parsed as long, so each entry must
            // be a plain integer.
            cell.coins = lblist[i].ToString();
            cell.coinTxt.text = GC.Inst.FormateCoins(long.Parse(cell.coins));

            // Cells appear one by one, 0.05 seconds apart.
            yield return new WaitForSeconds(0.05f);

        }
    }

    /// <summary>
    /// Closing without a bet destroys the screen and returns to the menu header.
    /// </summary>
    public void OnClickCloseBtn()
    {
        SoundManager.Inst.PlaySFX(0);
        Destroy(this.gameObject);
        UI_Header.Inst.SetHeader(1);
        UI_Header.Inst.LoadMenu();
    }
    void CloseScreen()
    {
        _rectTrans.localScale = Vector3.zero;
    }
}
