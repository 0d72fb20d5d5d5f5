using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Full-screen ad between matches. isCanDisaply follows the saved isAddDisplay flag, which the
/// remove-ads purchase turns off.
/// </summary>
public class AdMobAdsManager : MonoBehaviour {

	public static AdMobAdsManager Inst;

	internal bool isCanDisaply = true;
	InterstitialAd interstitial;

	void Awake()
	{
		Inst = this;
		// GameData seeds isAddDisplay on its Awake, in the scene before this one.
		isCanDisaply = bool.Parse(PlayerPrefs.GetString("isAddDisplay"));
		interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Shows the loaded ad while ads may be shown, and loads the next one.
	/// </summary>
	internal void ShowFullScreenAd()
	{
		if (!isCanDisaply)
			return;
		if (interstitial.IsLoaded())
			interstitial.Show();
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
