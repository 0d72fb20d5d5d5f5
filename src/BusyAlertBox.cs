using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the parts of the alert box prefab; UI_Header.ShowConformationMessage fills them for each
/// AlertType. Ok and Close close the box; a box with no button to press closes by itself.
/// </summary>
public class BusyAlertBox : MonoBehaviour {

	public Text Title;
	public Text Msg;
	public GameObject OkBtn, CloseBtn, BuyNow;
	internal bool watchvideo = false;

	void Start() {
		if (!OkBtn.activeSelf && !CloseBtn.activeSelf && !BuyNow.activeSelf)
			Destroy(gameObject, 2f);
	}

	void Update() {
		// The video-loading box turns into the video as soon as one has loaded.
		if (watchvideo && RewardBasedVideoAd.Instance.IsLoaded()) {
			watchvideo = false;
			RewardedVideoAds.Inst.ShowRewardedVideoAd();
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Routes the box's button clicks: "ok", "close" or "buynow". Only the Out of Coins box keeps
	/// BuyNow; closing it hands the customisation screen back, and BuyNow then opens the store.
	/// </summary>
	public void OnClickButton(string name) {
		SoundManager.Inst.PlaySFX(0);
		if (BuyNow.activeSelf) {
			var pc = PlayerCustomization.Inst;
			pc.isScrollOff = false;
			pc.scroll_rect.enabled = true;
			pc.tableBtn.interactable = pc.stickBtn.interactable = pc.CloseBtn.interactable = true;
			if (name == "buynow") {
				pc.CloseScreen();
				UI_Header.Inst.OnClickButton("store");
			}
		}
		Destroy(gameObject);
	}
}
