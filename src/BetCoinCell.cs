/*
 * Handles one bet option on the bet screen. Start greys it out when the user cannot afford it. A
 * click records the stake, deducts it from the stored coins, broadcasts the new balance and closes
 * the bet screen.
 */
using UnityEngine;
using UnityEngine.UI;
public class BetCoinCell : MonoBehaviour
{

    public Image Icon;
    public Text coinTxt;
    public Image Tilt;
    public string coins;

    // Use this for initialization
    void Start()
    {
        // Both values are decimal strings parsed as long, and a stake above the user's total
        // disables the button.
        if (long.Parse(GameData.Inst.UserTotalCoin) < long.Parse(coins))
        {
            Tilt.enabled = true;
            GetComponent<Button>().interactable = false;      
        }
    }

    public void OnClickBetCell(string arg)
    {
        SoundManager.Inst.PlaySFX(0);
        GameData.Inst.UserCurrentBat = coins;
        // The total bet is double the stake, as both players put in the same amount; a stake of
        // 500 gives 1000.
        long total = long.Parse(coins) + long.Parse(coins);
        GameData.Inst.UserTotaleBat = total.ToString();
        Destroy(BetCoin_Controller.Inst.gameObject);
        // Both the match count and the coins are stored in PlayerPrefs as strings, so each is
        // parsed, changed and written back.
        int match = int.Parse(PlayerPrefs.GetString("TotalMatch"));
        match++;
        PlayerPrefs.SetString("TotalMatch", match.ToString());
        long _coins = long.Parse(PlayerPrefs.GetString("UserCoin"));
        _coins -= long.Parse(GameData.Inst.UserCurrentBat);
        PlayerPrefs.SetString("UserCoin", _coins.ToString());
        PoolEventManager.UpdateCoins(long.Parse(PlayerPrefs.GetString("UserCoin")));
        GC.Inst.ScaleObj(Bet_Collection.Inst._rectTrans, Vector3.one);
        UI_Header.Inst.SetHeader(-1);
        Bet_Collection.Inst.ShowIcon();
        Bet_Collection.Inst.BatCutAnimation();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
