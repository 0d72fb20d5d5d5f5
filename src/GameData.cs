/*
 * Stores player data and survives scene loads, so other screens read coins, names and pictures
 * from it. Awake seeds PlayerPrefs with first-run defaults, including a JSON catalogue of tables
 * and cue sticks. The catalogue is built from parallel id and price arrays and is written only
 * when no "Customization" key exists, which keeps later purchase flags. Start applies the saved
 * sound setting and builds the coin-pack list, and GenerateCoinList supplies bet amounts per
 * level.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Networking;
using System.Text;
using UnityEngine.SceneManagement;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class GameData : MonoBehaviour {

	public static GameData Inst;

    /// <summary>
    /// Kept as a string, so readers parse it with long.Parse before comparing or formatting.
    /// </summary>
    internal string UserTotalCoin;
    internal bool isFeedBackSent = false;

	public List<Sprite> Opp_ProfilePic;
	public List<Sprite> User_ProfilePic;

    internal List<JSONObject> PurchaseCoin_Data;
    internal bool isFromNewMatch = false;
    internal JSONObject PurchaseCoinData;
    internal bool DashBoardFromGamePlay = false;
    internal bool DashBoardFromResultScreen = false;
	public Sprite[] BetIcons_Sprite;

	public Sprite OppPic;
	public Sprite UserPic;
	internal JSONObject First_betcoinText;
	internal JSONObject Second_betcoinText;
	internal JSONObject Third_betcoinText;
	internal JSONObject fourth_betcoinText;
	internal JSONObject fifth_betcoinText;

	internal string UserName;
	internal string UserCurrentBat = "00";
	internal string UserTotaleBat = "00";
	internal string OppName = "Guest_001";
	/// <summary>
	/// These are the field names used as keys in every catalogue entry.
	/// </summary>
	internal string id = "_id";
	internal string type = "type";
	internal string code = "code";
	internal string price = "price";
	/// <summary>
	/// Parallel to tablePrice_array: index i in both arrays describes the same table, so both need
	/// 30 entries in the same order. Prices repeat every ten tables.
	/// </summary>
	internal string[] tableid = new string[]
	{ "RTable_01", "RTable_02","RTable_03","RTable_04","RTable_05","RTable_06","RTable_07","RTable_08","RTable_09","RTable_10",
		"RTable_11", "RTable_12","RTable_13","RTable_14","RTable_15","RTable_16","RTable_17","RTable_18","RTable_19","RTable_20",
		"RTable_21", "RTable_22","RTable_23","RTable_24","RTable_25","RTable_26","RTable_27","RTable_28","RTable_29","RTable_30"	};

	internal string[] tablePrice_array = new string[]
	{"500","700","1000","1200","1500","1800","2000","2200","2500","3000",
		"500","700","1000","1200","1500","1800","2000","2200","2500","3000",
		"500","700","1000","1200","1500","1800","2000","2200","2500","3000"};

	/// <summary>
	/// Parallel to price_array, with 21 entries each. Entry i costs (i+1)*100, so PStick_05 costs
	/// 500.
	/// </summary>
	internal string[] stickid = new string[]
	{ "PStick_01", "PStick_02","PStick_03","PStick_04","PStick_05","PStick_06","PStick_07","PStick_08","PStick_09","PStick_10",
		"PStick_11", "PStick_12","PStick_13","PStick_14","PStick_15","PStick_16","PStick_17","PStick_18","PStick_19","PStick_20","PStick_21"};

	internal string[] price_array = new string[]
	{ "100", "200","300","400","500","600","700","800","900","1000",
		"1100", "1200","1300","1400","1500","1600","1700","1800","1900","2000","2100"};

	internal string Table_Info = "list";
	internal string _Data = "data";

	public static bool IsInternetConnection()
	{
		// Reports only whether the device has a reachable network, not whether any server answers.
		return Application.internetReachability != NetworkReachability.NotReachable;
	}


	void Awake ()
    {
		Inst = this;
		DontDestroyOnLoad(this.gameObject);
		#region PlayerCustomization
		JSONObject PlayerCustomizationDatas = PlayerCustomizationData();
		if(!PlayerPrefs.HasKey("Customization"))
		{
			PlayerPrefs.SetString("Customization",PlayerCustomizationDatas.ToString());
		}
		#endregion

		#region ForFirstTime
		// Each default is written only when its key is missing, so existing progress is kept.
		// Every value is stored as a string, numbers included.
		if (!PlayerPrefs.HasKey("UserCoin")) { PlayerPrefs.SetString("UserCoin", "10000"); }
		if (!PlayerPrefs.HasKey("UserProfile")) { PlayerPrefs.SetString("UserProfile", "Useravtar/2"); }
		if (!PlayerPrefs.HasKey("UserName")) { PlayerPrefs.SetString("UserName", "8P-0001"); }
		if (!PlayerPrefs.HasKey("TotalMatch")) { PlayerPrefs.SetString("TotalMatch", "0"); }
		if (!PlayerPrefs.HasKey("MatchWon")) { PlayerPrefs.SetString("MatchWon", "0"); }
		if (!PlayerPrefs.HasKey("IsPickFromGallery")) { PlayerPrefs.SetString("IsPickFromGallery", "false"); }
		// The selected table and stick are stored as JSON holding the list index and the catalogue
		// id, and both start at the first entry.
		if (!PlayerPrefs.HasKey("CurrentSaveTable")) {
			JSONObject obj = new JSONObject();
			obj.AddField("index", 0);
			obj.AddField("_id", "RTable_01");
			PlayerPrefs.SetString("CurrentSaveTable", obj.ToString()); }
		if (!PlayerPrefs.HasKey("CurrentSaveStick")) {
			JSONObject obj = new JSONObject();
			obj.AddField("index", 0);
			obj.AddField("_id", "PStick_01");
			PlayerPrefs.SetString("CurrentSaveStick", obj.ToString()); }

		if (!PlayerPrefs.HasKey("isAddDisplay")) { PlayerPrefs.SetString("isAddDisplay", "true"); }
		if (!PlayerPrefs.HasKey("NOTI")) { PlayerPrefs.SetString("NOTI", "ON"); }
		if (!PlayerPrefs.HasKey("SFX")) { PlayerPrefs.SetString("SFX", "ON"); }
		#endregion

	}

	void Start ()
    {
		// Audio is unmuted only when SFX is exactly "ON"; any other value mutes it.
		if(PlayerPrefs.GetString("SFX").Equals("ON"))
        { 
            SoundManager.Inst.UnMuteAudio();
        }
		else
        {
            SoundManager.Inst.MuteAudio();
        }

		PurchaseCoinData = GeneratePurchaseCoin_DataListData();
		string test = PlayerCustomizationData().ToString();
		JSONObject tobj = new JSONObject(test);

	}

	void Update () 
	{
		
	}

	#region 


	/// <summary>
	/// Returns an object whose "data" array holds four coin packs. Each pack has a store product
	/// id, a display price and a coin amount.
	/// </summary>
	internal JSONObject GeneratePurchaseCoin_DataListData()
    {
        JSONObject main = new JSONObject(JSONObject.Type.ARRAY);
        JSONObject child = new JSONObject();

        JSONObject obj = new JSONObject();
        obj.AddField("InAppId", "poolchipspack1");

        obj.AddField("Price", "$0.99");

        obj.AddField("coins", 100000);
        main.Add(obj);

        JSONObject obj2 = new JSONObject();
        obj2.AddField("InAppId", "poolchipspack2");
        obj2.AddField("Price", "$2.99");
        obj2.AddField("coins", "400000");
        main.Add(obj2);

        JSONObject obj3 = new JSONObject();
        obj3.AddField("InAppId", "poolchipspack3");
        obj3.AddField("Price", "$4.99");
        obj3.AddField("coins", "1000000");
        main.Add(obj3);

        JSONObject obj4 = new JSONObject();
        obj4.AddField("InAppId", "poolchipspack4");
        obj4.AddField("Price", "$9.99");
        obj4.AddField("coins", "3000000");
        main.Add(obj4);

        child.AddField("data", main);

        return child;
    }
	internal JSONObject GenerateCoinList(int val)
	{
		JSONObject obj = new JSONObject();
		// Levels 1 to 5 each give six ascending bet amounts under "list". Any other value returns
		// an object with no fields.
		switch(val)
		{
			case 1:
				JSONObject temp1 = new JSONObject(JSONObject.Type.ARRAY);
				temp1.Add(100);
				temp1.Add(200);
				temp1.Add(500);
				temp1.Add(800);
				temp1.Add(1000);
				temp1.Add(2000);
				obj.AddField("list",temp1);
				break;
			case 2:
				JSONObject temp2 = new JSONObject(JSONObject.Type.ARRAY);
				temp2.Add(200);
				temp2.Add(500);
				temp2.Add(800);
				temp2.Add(1000);
				temp2.Add(2000);
				temp2.Add(5000);
				obj.AddField("list",temp2);
				break;
			case 3:
				JSONObject temp3 = new JSONObject(JSONObject.Type.ARRAY);
				temp3.Add(500);
				temp3.Add(800);
				temp3.Add(1000);
				temp3.Add(2000);
				temp3.Add(5000);
				temp3.Add(7000);
				obj.AddField("list",temp3);
				break;
			case 4:
				JSONObject temp4 = new JSONObject(JSONObject.Type.ARRAY);
				temp4.Add(800);
				temp4.Add(1000);
				temp4.Add(2000);
				temp4.Add(5000);
				temp4.Add(7000);
				temp4.Add(10000);
				obj.AddField("list",temp4);
				break;
			case 5:
				JSONObject temp5 = new JSONObject(JSONObject.Type.ARRAY);
				temp5.Add(1000);
				temp5.Add(2000);
				temp5.Add(5000);
				temp5.Add(8000);
				temp5.Add(10000);
				temp5.Add(12000);
				obj.AddField("list",temp5);
				break;
		}
		return obj;
	}
	#region PlayerCustomization

	/// <summary>
	/// Builds data.list as a two-element array. Index 0 holds the 30 tables with type "0", and
	/// index 1 holds the 21 sticks with type "1". PattenCell indexes it first by the current
	/// selection, then by cell index.
	/// </summary>
	internal JSONObject PlayerCustomizationData()
	{
		JSONObject mainobj= new JSONObject();

		JSONObject dataobj = new JSONObject(JSONObject.Type.ARRAY);

		JSONObject temp = new JSONObject(JSONObject.Type.ARRAY);
		JSONObject tablelist = new JSONObject(JSONObject.Type.ARRAY);
		for(int i=0;i<tableid.Length;i++)
		{
			JSONObject tempobj= new JSONObject();
			tempobj.AddField(id,tableid[i]);
			tempobj.AddField(type,"0");
			// code is the entry's position as a string, so the fifth entry gets "4". Every entry
			// starts unpurchased.
			tempobj.AddField(code,string.Empty+i);
			tempobj.AddField("isPurchase",false);
			tempobj.AddField(price,tablePrice_array[i]);
			tablelist.Add(tempobj);
		}

		JSONObject stickList = new JSONObject(JSONObject.Type.ARRAY);
		for(int i=0;i<stickid.Length;i++)
		{
			JSONObject stickobj= new JSONObject();
			stickobj.AddField(id,stickid[i]);
			stickobj.AddField(type,"1");
			stickobj.AddField(code,string.Empty + i);
			stickobj.AddField("isPurchase",false);
			stickobj.AddField(price,price_array[i]);
			stickList.Add(stickobj);
		}
		temp.Add(tablelist);
		temp.Add(stickList);
		dataobj.AddField(Table_Info,temp);
		mainobj.AddField(_Data, dataobj);


		return mainobj;
	}

	#endregion


	#endregion
}
