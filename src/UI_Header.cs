/*
 * Routes the header's button presses, by name, to screens, sharing, rating, rewarded video and
 * purchases, and raises the shared alert popup. OnClickButton plays a click sound and then does
 * one of three things. It spawns a screen prefab under _rectCanvas through LoadScreen and moves
 * this header with SetHeader, or it starts a delayed coroutine, or it falls back to
 * ShowConformationMessage when a precondition fails. ShowConformationMessage builds one alert per
 * call under _rectUI and fills in its text and button visibility for the given AlertType. Feedback
 * builds a mailto URI through SendEmail and MyEscapeURL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class UI_Header : MonoBehaviour {

	/// <summary>
	/// Set in Awake; if several instances exist, the last one to wake is the one every caller
	/// reaches.
	/// </summary>
	public static UI_Header Inst;

	public GameObject BetCoin_PreFabe, Settings_PreFabe, ProfileScreen_prefab, 
		Avtar_prefab,Store_prefab, HelpPrebf, FeedBackPrebf;
	public BusyAlertBox BusyFrndAlertPrefb;
	/// <summary>
	/// Parent for the screens that LoadScreen spawns.
	/// </summary>
	public RectTransform _rectCanvas;
	/// <summary>
	/// Only changed by LoadMenu, which scales it.
	/// </summary>
	public RectTransform _rectMenu;
	/// <summary>
	/// Parent for the alerts that ShowConformationMessage creates.
	/// </summary>
	public RectTransform _rectUI;
	/// <summary>
	/// This object's own RectTransform, cached in Awake and moved by SetHeader.
	/// </summary>
	private RectTransform _trans;
	public Button watchVideo_Btn;
	void Awake() {
		Inst = this;
		_trans = GetComponent<RectTransform>();
	}
	/// <summary>
	/// Takes the string set on each button and matches it case-sensitively; an unmatched name plays
	/// the click sound and does nothing else.
	/// </summary>
	public void OnClickButton(string name) {
        SoundManager.Inst.PlaySFX(0);
        switch(name) {

				case "removeadd":
				SoundManager.Inst.PlaySFX (0);
				// The connection is checked first, so without one the purchase state is never
				// consulted. With a connection, isCanDisaply true starts PurchaseBatPack(4), and
				// false shows the RemoveAds alert that asks the player to restore.
				if (GameData.IsInternetConnection ()) {
					if (AdMobAdsManager.Inst.isCanDisaply == true) {
						InAppPurchase.Inst.PurchaseBatPack (4);
					} else
						ShowConformationMessage (AlertType.RemoveAds);
				} else
					ShowConformationMessage (AlertType.CheckYourInternetConnection);
				break;
            case "profile":
                SoundManager.Inst.PlaySFX(0);
                // Closes the dashboard before spawning the profile screen. SetHeader(-1) then
                // moves the header to y = 200, because -1 is not above zero.
                DashBoard.Inst.CloseScreen();
                LoadScreen("profile", ProfileScreen_prefab);
                SetHeader(-1);
                break;
            case "store":
                SoundManager.Inst.PlaySFX(0);
                DashBoard.Inst.CloseScreen();
                SetHeader(-1);
                LoadScreen("store", Store_prefab);
                break;
            case "setting":
                SoundManager.Inst.PlaySFX(0);
                SetHeader(-1);
                DashBoard.Inst.CloseScreen();
                LoadScreen("setting", Settings_PreFabe);
			    break;
			case "share":
                SoundManager.Inst.PlaySFX(0);
                // Share and rate run as coroutines so their 1.5 second wait does not block the
                // click handler.
                StartCoroutine(OnShareClick());
				break;
			case "rate":
                SoundManager.Inst.PlaySFX(0);
                StartCoroutine (RateME());
			    break;
			case "watchvideo":
				SoundManager.Inst.PlaySFX (0);
			    // If no rewarded video is ready, the Watchvideo alert is shown instead; it is the
			    // only alert created with watchvideo set to true.
			    if (RewardedVideoAds.Inst.isVideoLoaded ())
				    RewardedVideoAds.Inst.ShowRewardedVideoAd ();
				else
					ShowConformationMessage (AlertType.Watchvideo);
				break;
        }
    }


	IEnumerator OnShareClick() {
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the share popup does not
		// appear.
		yield return new WaitForSeconds (1.5f);
		string msg = "Join Me On 8Ball-Pool ";

		// The message and GC.Inst.shareUrl are joined with a newline before being passed on.
		AndroidNativeAccessor.Inst.ShowSharingPopups (msg + "\n" + GC.Inst.shareUrl, 1);
	}

	IEnumerator RateME() {
		yield return new WaitForSeconds (1.5f);
		// Opens the store listing once the same 1.5 second delay has passed.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pelravo.pool");
	}

	/// <summary>
	/// Spawns a fresh copy of the prefab on each call and parents it under _rectCanvas with
	/// worldPositionStays false, so the prefab's own anchors and offsets apply relative to the
	/// canvas. The prefab must carry a RectTransform. The instance is renamed to the given key, for
	/// example "store".
	/// </summary>
	internal void LoadScreen(string name,GameObject prefabObj) {
		var obj = Instantiate (prefabObj);
		var rect = obj.GetComponent<RectTransform> ();
		rect.SetParent (_rectCanvas, false);
		rect.gameObject.name = name;
	}


	/// <summary>
	/// Any positive isUp puts the header at y = -100; zero or a negative value puts it at y = 200,
	/// so SetHeader(-1) gives 200. Only y changes and x is kept.
	/// </summary>
	internal void SetHeader(int isUp) {
		var pos = _trans.anchoredPosition;
		pos.y = isUp > 0 ? -100 : 200;
		_trans.anchoredPosition = pos;
	}
	internal void Feedback()
	{
		// The subject carries the running build's Application.version, and the body is left blank.
		SendEmail ("8Ball Pool Feedback (Android V" + Application.version + ")", string.Empty);

	}
	void SendEmail(string _subject, string _body)
	{
		string _email = "info@lanberen.com";
		string _myEscapedSubject = MyEscapeURL(_subject);
		string _myEscapedBody = MyEscapeURL(_body);
		// Builds a mailto URI. Subject and body both pass through MyEscapeURL so that spaces and
		// reserved characters do not break the query.
		Application.OpenURL ("mailto:" + _email + "?subject=" + _myEscapedSubject + "&body=" + _myEscapedBody);
	}
	string MyEscapeURL(string url) {
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void CloseScreen() {

	}

	internal void LoadMenu() {
		// Restores the menu to full scale and leaves its position unchanged.
		_rectMenu.localScale = Vector3.one;
	}

	/// <summary>
	/// Creates a new alert on every call, parented under _rectUI with worldPositionStays false. Its
	/// anchored x and y are kept and only z is overwritten with -2000.
	/// </summary>
	internal void ShowConformationMessage(AlertType typ) {
		var objBusy = Instantiate(BusyFrndAlertPrefb);
		objBusy.GetComponent<RectTransform>().SetParent(_rectUI, false);
		var vec3 = objBusy.GetComponent<RectTransform>().anchoredPosition3D;
		vec3.z = -2000;
		objBusy.GetComponent<RectTransform>().anchoredPosition3D = vec3;
        // Each case sets Title and Msg and hides some buttons; a button a case does not touch
        // keeps the prefab's setting. EnoughCoin leaves CloseBtn and BuyNow as the prefab has
        // them, the three network cases leave OkBtn, and NoVideo is the only case that turns OkBtn
        // on. An AlertType with no case here shows the prefab's own text.
        switch (typ) {
            case AlertType.Busy:
                objBusy.Title.text = "Busy";
                objBusy.OkBtn.SetActive(false);
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.Msg.text = " is busy. Send request again after some time";
                objBusy.watchvideo = false;
                break;
            case AlertType.CanclePlayReq:
                objBusy.Title.text = "Request Cancelled";
                objBusy.OkBtn.SetActive(false);
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.watchvideo = false;
                objBusy.Msg.text = " don't want to play at this moment.";
                break;
            case AlertType.feedback:
                objBusy.Title.text = "Success";
                objBusy.Msg.text = "Thanks for your valuable feedback, apprectiated!";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.OkBtn.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.report:
                objBusy.Title.text = "Success";
                objBusy.Msg.text = "Thanks for reporting us.";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.OkBtn.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.invite:
                objBusy.Title.text = "Success";
                objBusy.Msg.text = "Successfully invited your friends!";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.OkBtn.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.MyNWError:
                objBusy.Title.text = "Network Problem";
                objBusy.Msg.text = "Your network connection is slow. Please check your internet connection.";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.OppNwError:
                objBusy.Title.text = "Network Problem";
                objBusy.Msg.text = "Not getting event from opponent? Opponent may have network problem.";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.MyNWErrorINTable:
                objBusy.Title.text = "Network Problem";
                objBusy.Msg.text = "You lost your last game due to network problem.";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.watchvideo = false;
                break;
            case AlertType.NameValidation:
                objBusy.Title.text = "Alert";
                objBusy.Msg.text ="Name must contain minimum 4 and maximum 10 characters.";
                objBusy.CloseBtn.SetActive(false);
                objBusy.BuyNow.SetActive(false);
                objBusy.OkBtn.SetActive(false);
                objBusy.watchvideo = false;
                break;
			case AlertType.Watchvideo:
				objBusy.Title.text="Alert";
				objBusy.Msg.text="Video is Loading...";
				objBusy.CloseBtn.SetActive(false);
				objBusy.BuyNow.SetActive(false);
				objBusy.OkBtn.SetActive(false);
				objBusy.watchvideo = true;
				break;
			case AlertType.RemoveAds:
				objBusy.Title.text = "Remove Ads";
				objBusy.Msg.text = "You have already purchased this pack.Please restore it.";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.Restore:
				objBusy.Title.text = "Restore";
				objBusy.Msg.text = "Remove Ads restored successfully";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.EnoughCoin:
				objBusy.Title.text = "Out of Coins";
				objBusy.Msg.text = "You Don't Have Enough Coin To Purchase";
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.NoVideo:
				objBusy.Title.text = "Alert";
				objBusy.Msg.text = "No video available ,please try again later";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (true);
				objBusy.watchvideo = false;
				break;
			case AlertType.Purchase:
				objBusy.Title.text = "Purchased";
				objBusy.Msg.text = "Your Pack Purchased successfully";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.FreeCoin:
				objBusy.Title.text = "FreeCoin";
				objBusy.Msg.text = "Free coins are not available now.Try after sometime.";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.Reward:
				objBusy.Title.text = "Congratulation!";
				objBusy.Msg.text = "You Earn +500 Coin!!!";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
			case AlertType.CheckYourInternetConnection:
				objBusy.Title.text = "Alert!!!";
				objBusy.Msg.text = "Check Your Internet Connection ";
				objBusy.CloseBtn.SetActive (false);
				objBusy.BuyNow.SetActive (false);
				objBusy.OkBtn.SetActive (false);
				objBusy.watchvideo = false;
				break;
        }
	}


}
