/*
 * Drives the table and stick customization screen. OpenScreen reads the saved table and stick
 * choices and the catalog JSON from PlayerPrefs, shows the saved materials on the 3D preview, and
 * calls CreateData to build colorInfo. LoadList then rebuilds the grid of PattenCell entries for
 * one category. Selecting, buying and saving work on the shared fields curselection,
 * CurSelectedCell, CurSelectedCellIndex and CurCell. OnBuy rewrites the stored catalog JSON and
 * deducts coins, and OnSave stores the chosen index and id under the keys that OpenScreen reads
 * back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
public class PlayerCustomization : MonoBehaviour
{
    /// <summary>
    /// Singleton reference assigned in Awake, so it stays null until this object has woken.
    /// </summary>
    public static PlayerCustomization Inst;
    /// <summary>
    /// Outer index is the category as used by LoadList and OnSave (0 for tables, 1 for sticks).
    /// Inner index is the entry's position in the catalog list.
    /// </summary>
    public List<List<ColorInfo>> colorInfo;
    public List<GameObject> list;
    public List<Material> TableMaterial;
    public List<Material> StickMaterial;
    public ScrollRect scroll_rect;
    [SerializeField]
    private Sprite[] tableimage;

    [SerializeField]
    private Sprite[] stickimage;
    [SerializeField]
    private GridLayoutGroup layoutvalue;

    [SerializeField]
    private PattenCell _patternCell;
    [SerializeField]
    private RectTransform parent;

    [SerializeField]
    private Image[] Options;

    [SerializeField]
    private Text coinsTxt;

    public Button SaveBtn;
    public Button BuyBtn;
    public Button CloseBtn;
    public Button stickBtn;
    public Button tableBtn;

    internal bool isScrollOff;

    /* List Of Table Gameobject colors*/
    [SerializeField]
    private GameObject Table_Mat;
    [SerializeField]
    private GameObject Grill_Mat;

    [SerializeField]
    private GameObject Stick1_Mat;
    [SerializeField]
    private GameObject Stick2_Mat;
    [SerializeField]
    private GameObject Stick3_Mat;
    [SerializeField]
    private GameObject Stick4_Mat;
    [SerializeField]
    private GameObject Stick5_Mat;

    private RectTransform _rect;
    internal string batcolor;
    List<string> curSelItemIds;
    List<string> curCartItems;

    internal string CurSelectedCell;
    internal PattenCell CurCell;
    internal int CurSelectedCellIndex;

    Color normal;
    Color selected;

    internal int curselection = 0;
    internal int table = 0;
    internal int bat = 0;

    /// <summary>
    /// Strips double quotes from both ends of JSONObject.ToString() output, turning a JSON string
    /// field like "\"abc\"" into "abc".
    /// </summary>
    public static char[] trim_char_arry = new char[] { '"' };

    internal event Action<string> OnPurchased;


    /// <summary>
    /// Value type, so changing an element read from colorInfo needs the modified copy written back
    /// through the list indexer, as OnBuy, OnSuccess and UpdateStatus do.
    /// </summary>
    [Serializable]
    public struct ColorInfo
    {
        public string id;
        public string colorCode;
        public long coin;
        public bool isPurchased;
    }

    private void Awake()
    {
        Inst = this;
        _rect = GetComponent<RectTransform>();
        list = new List<GameObject>();
        // Buy and Save stay disabled until a cell selection switches one of them on through
        // SetBuyButton.
        SaveBtn.interactable = false;
        BuyBtn.interactable = false;
        normal = new Color(1f, 0.8f, 0f, 1f);
        selected = new Color(0f, 0.58431375f, 1f, 1f);
        CurSelectedCell = string.Empty;
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means coin broadcasts update coinsTxt only
    /// while the screen object is active.
    /// </summary>
    private void OnEnable()
    {

        PoolEventManager.OnUpdateCoins += UpdateCoins;
    }

    private void OnDisable()
    {
        PoolEventManager.OnUpdateCoins -= UpdateCoins;
    }

    void UpdateCoins(long val)
    {
        coinsTxt.text = GC.Inst.FormateCoins(val);
    }

    internal void OpenScreen()
    {
        // long.Parse throws if "UserCoin" is missing or not a whole number.
        string coins = (PlayerPrefs.GetString("UserCoin"));
        coinsTxt.text = GC.Inst.FormateCoins(long.Parse(coins));
        // Shows the screen by scaling it to full size. CloseScreen hides it by scaling to zero.
        GC.Inst.ScaleObj(_rect, Vector3.one);

        JSONObject json_tabledata = new JSONObject(PlayerPrefs.GetString("CurrentSaveTable"));
        JSONObject json_stickdata = new JSONObject(PlayerPrefs.GetString("CurrentSaveStick"));

        // The saved JSON holds an index into the material lists plus the item id, in the format
        // OnSave writes.
        int tableIndex = int.Parse(json_tabledata.GetField("index").ToString());
        string tableId = json_tabledata.GetField("_id").ToString().Trim(trim_char_arry);
        int stickIndex = int.Parse(json_stickdata.GetField("index").ToString());
        string stickId = json_stickdata.GetField("_id").ToString().Trim(trim_char_arry);
        Table_Mat.GetComponent<MeshRenderer>().material = TableMaterial[tableIndex];

        // Each stick model covers a fixed index band: 0-9 Stick1, 10-14 Stick2, 15-16 Stick3,
        // 17-19 Stick4, 20 Stick5. For example, a stickIndex of 12 shows only Stick2_Mat, with
        // StickMaterial[12]. An index outside 0-20 matches no band and leaves the stick objects as
        // they were.
        if (stickIndex >= 0 && stickIndex <= 9)
        {
            Stick1_Mat.gameObject.SetActive(true);
            Stick2_Mat.gameObject.SetActive(false);
            Stick3_Mat.gameObject.SetActive(false);
            Stick4_Mat.gameObject.SetActive(false);
            Stick5_Mat.gameObject.SetActive(false);
            Stick1_Mat.GetComponent<MeshRenderer>().material = StickMaterial[stickIndex];
        }
        if (stickIndex >= 10 && stickIndex <= 14)
        {
            Stick1_Mat.gameObject.SetActive(false);
            Stick2_Mat.gameObject.SetActive(true);
            Stick3_Mat.gameObject.SetActive(false);
            Stick4_Mat.gameObject.SetActive(false);
            Stick5_Mat.gameObject.SetActive(false);
            Stick2_Mat.GetComponent<MeshRenderer>().material = StickMaterial[stickIndex];
        }
        if (stickIndex >= 15 && stickIndex <= 16)
        {
            Stick1_Mat.gameObject.SetActive(false);
            Stick2_Mat.gameObject.SetActive(false);
            Stick3_Mat.gameObject.SetActive(true);
            Stick4_Mat.gameObject.SetActive(false);
            Stick5_Mat.gameObject.SetActive(false);
            Stick3_Mat.GetComponent<MeshRenderer>().material = StickMaterial[stickIndex];
        }
        if (stickIndex >= 17 && stickIndex <= 19)
        {
            Stick1_Mat.gameObject.SetActive(false);
            Stick2_Mat.gameObject.SetActive(false);
            Stick3_Mat.gameObject.SetActive(false);
            Stick4_Mat.gameObject.SetActive(true);
            Stick5_Mat.gameObject.SetActive(false);
            Stick4_Mat.GetComponent<MeshRenderer>().material = StickMaterial[stickIndex];
        }
        if (stickIndex == 20)
        {
            Stick1_Mat.gameObject.SetActive(false);
            Stick2_Mat.gameObject.SetActive(false);
            Stick3_Mat.gameObject.SetActive(false);
            Stick4_Mat.gameObject.SetActive(false);
            Stick5_Mat.gameObject.SetActive(true);
            Stick5_Mat.GetComponent<MeshRenderer>().material = StickMaterial[stickIndex];
        }
        JSONObject json = new JSONObject(PlayerPrefs.GetString("Customization"));
        CreateData(json);
    }
    /// <summary>
    /// Switches category: curselection records it for later buy, save and select calls, and
    /// LoadList rebuilds the grid.
    /// </summary>
    public void OnBtnClick(int arg)
    {
        SoundManager.Inst.PlaySFX(0);
        curselection = arg;
        LoadList(arg);
    }
    public void CreateData(JSONObject data)
    {
        // Expects data.list to be an array of category arrays whose entries carry _id, code,
        // isPurchase and price. bool.Parse and long.Parse throw on any other text after the quotes
        // are trimmed.
        colorInfo = new List<List<ColorInfo>>();
        ClearList();
        JSONObject outerLoop = data.GetField("data").GetField("list");
        for (int i = 0; i < outerLoop.Count; i++)
        {
            List<ColorInfo> clrList = new List<ColorInfo>();
            for (int j = 0; j < outerLoop[i].Count; j++)
            {
                ColorInfo info = new ColorInfo();
                info.id = outerLoop[i][j].GetField("_id").ToString().Trim(trim_char_arry);
                info.colorCode = (outerLoop[i][j].GetField("code").ToString().Trim(trim_char_arry));
                info.isPurchased = (bool.Parse(outerLoop[i][j].GetField("isPurchase").ToString().Trim(trim_char_arry)));
                info.coin = (long.Parse(outerLoop[i][j].GetField("price").ToString().Trim(trim_char_arry)));
                clrList.Add(info);
            }
            colorInfo.Add(clrList);
        }
        // Rebuilds the grid for whichever category was last chosen, so a reload keeps the current
        // tab.
        LoadList(curselection);
    }

    private void HiglightOptions(int id)
    {
        // The option image whose position equals id gets the selected color and every other one
        // gets the normal color. An id beyond the array leaves all of them normal.
        for (int i = 0; i < Options.Length; i++)
        {
            if (i != id)
            {
                Options[i].color = normal;
            }
            else
            {
                Options[i].color = selected;
            }

        }
    }

    /// <summary>
    /// Destroys the cell objects made by LoadList and empties the list, so repeated loads do not
    /// stack cells.
    /// </summary>
    private void ClearList()
    {
        foreach (var go in list)
        {
            Destroy(go);
        }
        list.Clear();
    }

    public void LoadList(int id)
    {
        try
        {
            // Both actions are disabled on every reload, so neither stays enabled from a cell in
            // the previous category.
            SaveBtn.interactable = false;
            BuyBtn.interactable = false;
            // Runs before any Instantiate because it edits the _patternCell prefab, so every new
            // cell inherits the updated image offset.
            SetBoxLayout(id);
            ClearList();
            HiglightOptions(id);
            for (int i = 0; i < colorInfo[id].Count; i++)
            {
                PattenCell cell = Instantiate(_patternCell);
                // Passing false keeps the cell's local layout values, so the GridLayoutGroup can
                // place it.
                cell.transform.SetParent(parent, false);
                cell.idSmall.text = colorInfo[id][i].colorCode.ToString();
                // int.Parse requires the color code to be a numeric string. A non-numeric code
                // throws into the catch, and the remaining entries are not built.
                cell.Index = int.Parse(colorInfo[id][i].colorCode);
                cell.name = colorInfo[id][i].id;


                if (id == 0)
                {
                    // Sprites are matched by list position, so entry i uses tableimage[i] or
                    // stickimage[i].
                    cell.table_racketImage.sprite = tableimage[i];
                }
                else
                {
                    cell.table_racketImage.sprite = stickimage[i];
                }

                // Runs on each pass with the same values: the table view shows the table and grill
                // models, and the stick view shows only Stick1. An empty category leaves the
                // models unchanged.
                if (id == 0)
                {
                    Table_Mat.gameObject.SetActive(true);
                    Grill_Mat.gameObject.SetActive(true);
                    Stick1_Mat.gameObject.SetActive(false);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(false);
                }
                else
                {
                    Table_Mat.gameObject.SetActive(false);
                    Grill_Mat.gameObject.SetActive(false);
                    Stick1_Mat.gameObject.SetActive(true);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(false);
                }

                // Owned entries hide the price and show their code in the larger id text. Unowned
                // entries keep the button active and show the price, or an empty label when the
                // price is zero or less.
                if (colorInfo[id][i].isPurchased)
                {
                    cell.PriseObj.SetActive(false);
                    cell.id.text = cell.idSmall.text;
                    cell.idSmall.text = string.Empty;
                }
                else
                {
                    cell._button.interactable = true;

                    cell.value = colorInfo[id][i].coin;
                    cell.priseTxt.text = (cell.value <= 0) ? string.Empty : GC.Inst.FormateCoins(cell.value);
                }

                list.Add(cell.gameObject);
            }
        }
        catch (Exception ex)
        {
            print("Load List->" + ex.ToString());
        }



    }



    /// <summary>
    /// Stick cells use a 330x250 grid cell with the image raised 20 units from the bottom. Table
    /// cells are 400x250 with no offset. The Vector3 converts implicitly to Vector2, dropping z.
    /// </summary>
    private void SetBoxLayout(int id)
    {
        if (id != 0)
        {
            layoutvalue.cellSize = new Vector2(330, 250);
            _patternCell.table_racketImage.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 20);
        }
        else
        {
            layoutvalue.cellSize = new Vector3(400, 250);
            _patternCell.table_racketImage.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0);
        }
    }
    public void OnBuy()
    {
        string customise = PlayerPrefs.GetString("Customization");
        // Reloads the stored catalog so the purchase flag can be set in the JSON that is saved
        // back.
        JSONObject outerdata = new JSONObject(customise);
        JSONObject json = outerdata.GetField("data").GetField("list");
        for (int i = 0; i < json.Count; i++)
        {
            for (int j = 0; j < json[i].Count; j++)
            {
                // The id is searched for in every category, not only in curselection.
                if (json[i][j].GetField("_id").ToString().Trim(trim_char_arry).Equals(CurSelectedCell))
                {
                    long price = long.Parse(json[i][j].GetField("price").ToString().Trim(trim_char_arry));
                    // For example, with UserCoin 500 and a price of 200 the purchase goes ahead,
                    // and 300 is stored and broadcast.
                    bool IsEnough = checkCoin(price);
                    if (IsEnough)
                    {
                        SoundManager.Inst.PlaySFX(0);
                        json[i][j].SetField("isPurchase", true);
                        // Uses CurSelectedCellIndex within the current category, so the selected
                        // cell must come from the list currently shown.
                        var c = colorInfo[curselection][CurSelectedCellIndex];
                        c.isPurchased = true;
                        colorInfo[curselection][CurSelectedCellIndex] = c;
                        CurCell.PriseObj.SetActive(false);
                        BuyBtn.interactable = false;
                        SaveBtn.interactable = true;
                        PlayerPrefs.SetString("Customization", outerdata.ToString());
                        long finalCoins = long.Parse(PlayerPrefs.GetString("UserCoin").ToString().Trim(trim_char_arry));
                        long coinsremain = finalCoins - price;

                        PlayerPrefs.SetString("UserCoin", coinsremain.ToString());
                        // Broadcasts the new balance, which reaches UpdateCoins while this screen
                        // is enabled.
                        PoolEventManager.UpdateCoins(coinsremain);
                    }
                    else
                    {
                        // Not enough coins: every control and the scroll view are locked and
                        // isScrollOff is set while the alert is shown.
                        SaveBtn.interactable = false;
                        BuyBtn.interactable = false;
                        tableBtn.interactable = false;
                        stickBtn.interactable = false;
                        CloseBtn.interactable = false;
                        isScrollOff = true;
                        scroll_rect.enabled = false;
                        UI_Header.Inst.ShowConformationMessage(AlertType.EnoughCoin);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Equal balance counts as enough, for example 200 coins against a price of 200 returns true.
    /// </summary>
    internal bool checkCoin(long coins)
    {
        long currentUserCoin = long.Parse(PlayerPrefs.GetString("UserCoin").ToString().Trim(trim_char_arry));
        if (currentUserCoin >= coins)
            return true;
        else
        {
            return false;
        }
    }

    public void OnSave()
    {
        SoundManager.Inst.PlaySFX(0);
        SaveBtn.interactable = false;
        // Saves only when CurSelectedCell matches an id in the current category. The stored JSON
        // uses the index and _id format that OpenScreen parses.
        if (curselection == 0)
        {
            for (int j = 0; j < colorInfo[0].Count; j++)
            {
                ColorInfo info = colorInfo[curselection][j];
                if (info.id.Equals(CurSelectedCell))
                {
                    JSONObject json = new JSONObject();
                    json.AddField("index", CurSelectedCellIndex);
                    json.AddField("_id", CurSelectedCell);
                    PlayerPrefs.SetString("CurrentSaveTable", json.ToString());
                }
            }
        }
        if (curselection == 1)
        {
            for (int j = 0; j < colorInfo[1].Count; j++)
            {
                ColorInfo info = colorInfo[curselection][j];
                if (info.id.Equals(CurSelectedCell))
                {
                    JSONObject json = new JSONObject();
                    json.AddField("index", CurSelectedCellIndex);
                    json.AddField("_id", CurSelectedCell);
                    PlayerPrefs.SetString("CurrentSaveStick", json.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Previews the chosen index on the 3D model for the current category. Any curselection other
    /// than 0 or 1 does nothing.
    /// </summary>
    internal void OnSelectColor(int index)
    {
        switch (curselection)
        {
            case 0:
                SelectTable(index);
                break;
            case 1:
                SelectStick(index);
                break;

        }
    }

    /// <summary>
    /// Owned items enable Save, and unowned items enable Buy.
    /// </summary>
    private void UpdateButton(int index)
    {
        if (colorInfo[curselection][index].isPurchased)
        {
            SetBuyButton(0);
        }
        else
        {
            SetBuyButton(1);
        }
    }
    private void SelectStick(int index)
    {
        // The loop only lets through an index that is a valid position in stickimage. The bands
        // below then match the ones used in OpenScreen.
        for (int j = 0; j < stickimage.Length; j++)
        {
            if (j == index)
            {
                if (index >= 0 && index <= 9)
                {
                    Stick1_Mat.gameObject.SetActive(true);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(false);
                    Stick1_Mat.GetComponent<MeshRenderer>().material = StickMaterial[index];
                }
                if (index >= 10 && index <= 14)
                {
                    Stick1_Mat.gameObject.SetActive(false);
                    Stick2_Mat.gameObject.SetActive(true);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(false);
                    Stick2_Mat.GetComponent<MeshRenderer>().material = StickMaterial[index];
                }
                if (index >= 15 && index <= 16)
                {
                    Stick1_Mat.gameObject.SetActive(false);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(true);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(false);
                    Stick3_Mat.GetComponent<MeshRenderer>().material = StickMaterial[index];
                }
                if (index >= 17 && index <= 19)
                {
                    Stick1_Mat.gameObject.SetActive(false);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(true);
                    Stick5_Mat.gameObject.SetActive(false);
                    Stick4_Mat.GetComponent<MeshRenderer>().material = StickMaterial[index];
                }
                if (index == 20)
                {
                    Stick1_Mat.gameObject.SetActive(false);
                    Stick2_Mat.gameObject.SetActive(false);
                    Stick3_Mat.gameObject.SetActive(false);
                    Stick4_Mat.gameObject.SetActive(false);
                    Stick5_Mat.gameObject.SetActive(true);
                    Stick5_Mat.GetComponent<MeshRenderer>().material = StickMaterial[index];
                }
            }
        }
    }

    /// <summary>
    /// Asks the dashboard to load its screen, then hides this one by scaling it to zero.
    /// </summary>
    public void CloseScreen()
    {
        SoundManager.Inst.PlaySFX(0);
        DashBoard.Inst.LoadScreen();
        GC.Inst.ScaleObj(_rect, Vector3.zero);
    }

    private void SelectTable(int index)
    {
        // Applies the material only when index is a valid position in tableimage.
        for (int j = 0; j < tableimage.Length; j++)
        {
            if (j == index)
            {
                Table_Mat.GetComponent<MeshRenderer>().material = TableMaterial[index];
            }
        }
    }

    /// <summary>
    /// Any positive val enables Buy and disables Save. Zero or a negative value does the reverse.
    /// </summary>
    internal void SetBuyButton(int val)
    {
        if (val > 0)
        {

            BuyBtn.interactable = true;
            SaveBtn.interactable = false;
        }
        else
        {

            BuyBtn.interactable = false;
            SaveBtn.interactable = true;
        }
    }

    public void OnSuccess(string en)
    {
        JSONObject json_data = new JSONObject(en);
        // Acts only when the response's update field reads true once its quotes are trimmed.
        if (json_data.GetField("update").ToString().Trim(trim_char_arry).Equals("true"))
        {
            for (int i = 0; i < curCartItems.Count; i++)
            {
                // Items for other categories are marked owned in colorInfo. The current category's
                // item is passed to OnPurchased subscribers instead. A slot is cleared only after
                // it has been handled, so with no subscriber the current slot keeps its id.
                if (i != curselection)
                {
                    if (!string.IsNullOrEmpty(curCartItems[i]))
                    {
                        for (int j = 0; j < colorInfo[i].Count; j++)
                        {
                            if (colorInfo[i][j].id.Equals(curCartItems[i]))
                            {
                                ColorInfo c = colorInfo[i][j];
                                c.isPurchased = true;
                                colorInfo[i][j] = c;
                            }
                        }
                        curCartItems[i] = string.Empty;
                    }
                }
                else
                {
                    if (OnPurchased != null && !string.IsNullOrEmpty(curCartItems[i]))
                    {
                        OnPurchased(curCartItems[i]);
                        curCartItems[i] = string.Empty;
                    }
                }
            }
            SetBuyButton(0);
        }
    }

    /// <summary>
    /// Marks the entry owned and deducts its price from the stored balance, for example 1000 minus
    /// 250 stores 750. The label is then taken from GameData.Inst.UserTotalCoin, so 12345 displays
    /// as 12,345. No coin broadcast is raised here.
    /// </summary>
    internal void UpdateStatus(int index)
    {
        ColorInfo info = colorInfo[curselection][index];
        info.isPurchased = true;
        long finalCoins = long.Parse(PlayerPrefs.GetString("UserCoin"));
        finalCoins -= info.coin;

        PlayerPrefs.SetString("UserCoin", finalCoins.ToString());
        colorInfo[curselection][index] = info;
        coinsTxt.text = float.Parse(GameData.Inst.UserTotalCoin).ToString("#,##0");
    }



}
