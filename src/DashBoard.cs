/*
 * Runs the main menu. On start it fills the header with the player's picture, coin total and name
 * from PlayerPrefs. It may show a full-screen ad after a match, and it can jump straight to the
 * bet screen when GameData flags a new match. It shows and hides itself by scale through
 * GC.ScaleObj, and Update derives IsDashBoardOpen from that scale to decide whether Escape opens
 * the exit alert. Menu buttons route by string to the bet screen, offline play or customization,
 * and static events update the header while the menu is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class DashBoard : MonoBehaviour
{
	public static DashBoard Inst;

	RectTransform rect_Trans;

	/// <summary>
	/// Bet_Collection reaches this prefab through Inst to spawn its animated bats.
	/// </summary>
	public RectTransform BatPrefb;
	[SerializeField]
	private IMGLoader Header_profile;
	[SerializeField]
	private Text Header_CoinTxt;
	[SerializeField]
	private Text Header_UserNameTxt;

	internal bool IsDashBoardOpen = false;
	public RectTransform AlertBox;

	private void OnEnable()
	{
		PoolEventManager.OnUpdateCoins += UpdateHeaderCoin;
		PoolEventManager.OnUpdateProfile += UpdateHeaderProfile;
		PoolEventManager.OnUpdateName += UpdateUserName;
		PoolEventManager.OnUpdateUserIcon += UpdateUserIcon;
	}

	private void OnDisable()
	{
		PoolEventManager.OnUpdateCoins -= UpdateHeaderCoin;
		PoolEventManager.OnUpdateProfile -= UpdateHeaderProfile;
		PoolEventManager.OnUpdateName -= UpdateUserName;

		PoolEventManager.OnUpdateUserIcon -= UpdateUserIcon;

	}

	/// <summary>
	/// Returns at once when write access is already granted. Otherwise it asks for access, and both
	/// result callbacks are empty, so the menu continues either way.
	/// </summary>
	internal void GetExternalStoragePermission()
	{
		if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
		{

			return;
		}

		UniAndroidPermission.RequestPremission(
			AndroidPermission.WRITE_EXTERNAL_STORAGE, () => {
			},
			() => {
			}
		);
	}

	void UpdateUserIcon(Sprite icon)
	{
		Header_profile.LoadIMG(icon);
	}
	void UpdateHeaderCoin(long val)
	{
		// The total is kept as a string in GameData, and readers such as Start and
		// PattenCell.DisableCell turn it back into a number with long.Parse.
		GameData.Inst.UserTotalCoin = val.ToString();
		Header_CoinTxt.text = GC.Inst.FormateCoins(val);
	}
	void UpdateHeaderProfile(string pp)
	{
		Header_profile.LoadIMG(Resources.Load<Sprite>(pp));
	}
	void UpdateUserName(string name)
	{
		Header_UserNameTxt.text = name;
	}
	void Awake()
	{
		Inst = this;
		rect_Trans = GetComponent<RectTransform>();
		GameData.Inst.UserTotalCoin = PlayerPrefs.GetString("UserCoin");
	}

	void Start()
	{
		// Only Android requests storage permission; every other platform skips the request.
		if (Application.platform == RuntimePlatform.Android)
		{
			GetExternalStoragePermission();
		}

		#region Profile
		string loadprofile = PlayerPrefs.GetString("UserProfile");
		string isTrue = PlayerPrefs.GetString("IsPickFromGallery");
		// "false" loads the resource path stored under UserProfile. Anything else reads the saved
		// testTexture.png, and the header picture stays unchanged if that file is missing.
		if (isTrue.Equals("false"))
		{
			GameData.Inst.UserPic = Resources.Load<Sprite>(loadprofile);
			Header_profile.LoadIMG(GameData.Inst.UserPic);
		}
		else
		{   // picture has been save in app
			if (System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png")))
			{
				byte[] texBytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png"));

				Texture2D texture = new Texture2D(8, 8);
				texture.LoadImage(texBytes);

				Rect rec = new Rect(0, 0, texture.width, texture.height);

				Sprite spriteToUse = Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f));

				Header_profile.LoadIMG(spriteToUse);
			}
		}
		#endregion

		#region Coins
		GameData.Inst.UserTotalCoin = PlayerPrefs.GetString("UserCoin");
		// long.Parse throws unless UserCoin holds a whole number. GameData.Awake seeds it with
		// "10000" on first run.
		Header_CoinTxt.text = GC.Inst.FormateCoins(long.Parse(GameData.Inst.UserTotalCoin));
		#endregion

		#region USERNAME
		GameData.Inst.UserName = PlayerPrefs.GetString("UserName");
		Header_UserNameTxt.text = PlayerPrefs.GetString("UserName");
		#endregion


		// Both return flags are cleared, so the ad is tried once per return from gameplay and
		// shown only when a network is reachable.
		if (GameData.Inst.DashBoardFromGamePlay)
		{
			GameData.Inst.DashBoardFromGamePlay = false;
			GameData.Inst.DashBoardFromResultScreen = false;
			if (GameData.IsInternetConnection()) { AdMobAdsManager.Inst.ShowFullScreenAd(); }

		}

		// Skips the menu by hiding the dashboard and loading the bet prefab in One2One mode, which
		// are the same steps as the "one2one" button.
		if (GameData.Inst.isFromNewMatch)
		{
			GameData.Inst.isFromNewMatch = false;
			CloseScreen();
			GC.Inst.gameMode = GameMode.One2One;
			UI_Header.Inst.SetHeader(-1);
			UI_Header.Inst.LoadScreen(this.name, UI_Header.Inst.BetCoin_PreFabe);
		}
	}

	void Update()
	{

		// The menu counts as open only at exactly full scale. Zero and any mid-tween scale count
		// as closed, so Escape is ignored then.
		if (gameObject.GetComponent<RectTransform>().localScale.Equals(Vector3.one))
		{
			IsDashBoardOpen = true;
		}
		else
		{
			IsDashBoardOpen = false;
		}


		if (Input.GetKeyDown(KeyCode.Escape) && IsDashBoardOpen)
		{
			ShowAlertBox(true);
		}
	}

	internal void ShowAlertBox(bool isShow)
	{
		// A scale of 1 shows the alert and 0 hides it. Ignoring time scale keeps the tween running
		// even when the game's time scale is zero.
		float esc = isShow ? 1 : 0;
		iTween.ScaleTo(AlertBox.gameObject, iTween.Hash("x", esc, "y", esc, "z", esc, "time", 0.7f, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true));
	}

	#region MENU_OPTIONS

	public void OnClickExit()
	{
		// In the editor, Debug.Break pauses play; Application.Quit is called only in a built
		// player.
		if (Application.isEditor)
		{
			Debug.Break();
		}
		else

			Application.Quit();
	}

	public void OnClickCancel()
	{
		ShowAlertBox(false);
	}

	public void OnClickMenuButtons(string name)
	{
		// Unknown names match no case and do nothing. "offline" loads the Pool scene directly,
		// while "customization_setting" opens customization without hiding the dashboard.
		switch (name)
		{
			case "one2one":
				SoundManager.Inst.PlaySFX(0);
				CloseScreen();
				GC.Inst.gameMode = GameMode.One2One;
				UI_Header.Inst.SetHeader(-1);
				UI_Header.Inst.LoadScreen(name, UI_Header.Inst.BetCoin_PreFabe);
				break;
			case "offline":
				SoundManager.Inst.PlaySFX(0);
				GC.Inst.gameMode = GameMode.Offline;
				UI_Header.Inst.SetHeader(-1);
				SceneManager.LoadScene("Pool");
				break;
			case "customization":
				SoundManager.Inst.PlaySFX(0);
				UI_Header.Inst.SetHeader(-1);
				CloseScreen();
				PlayerCustomization.Inst.OpenScreen();
				break;
			case "customization_setting":
				SoundManager.Inst.PlaySFX(0);
				PlayerCustomization.Inst.OpenScreen();
				break;
		}
	}

	#endregion

	#region ANIMATION_METHODS

	/// <summary>
	/// Rereads profile, coins and name from PlayerPrefs before scaling to full size, so changes
	/// made on other screens appear each time the menu reopens.
	/// </summary>
	internal void LoadScreen()
	{
		#region Profile
		string loadprofile = PlayerPrefs.GetString("UserProfile");
		string isTrue = PlayerPrefs.GetString("IsPickFromGallery");
		if (isTrue.Equals("false"))
		{
			GameData.Inst.UserPic = Resources.Load<Sprite>(loadprofile);
			Header_profile.LoadIMG(GameData.Inst.UserPic);
		}
		else
		{   // picture has been save in app
			if (System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png")))
			{
				byte[] texBytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.persistentDataPath, "testTexture.png"));

				Texture2D texture = new Texture2D(8, 8);
				texture.LoadImage(texBytes);

				Rect rec = new Rect(0, 0, texture.width, texture.height);

				Sprite spriteToUse = Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f));

				Header_profile.LoadIMG(spriteToUse);
			}
		}
		#endregion
		#region Coins
		GameData.Inst.UserTotalCoin = PlayerPrefs.GetString("UserCoin");
		Header_CoinTxt.text = GC.Inst.FormateCoins(long.Parse(GameData.Inst.UserTotalCoin));
		#endregion

		#region USERNAME
		GameData.Inst.UserName = PlayerPrefs.GetString("UserName");
		Header_UserNameTxt.text = PlayerPrefs.GetString("UserName");
		#endregion
		UI_Header.Inst.SetHeader(1);
		GC.Inst.ScaleObj(rect_Trans, Vector3.one);
	}

	internal void CloseScreen()
	{
		GC.Inst.ScaleObj(rect_Trans, Vector3.zero);
	}
	#endregion
}
