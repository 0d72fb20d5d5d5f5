using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class RewardedVideoAds : MonoBehaviour
{
    public static RewardedVideoAds Inst;
    RewardBasedVideoAd rewardBasedVideoAd;
    private void Awake()
    {
        Inst = this;
    }

    void Start()
    {
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        rewardBasedVideoAd.OnAdClosed += HandelOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad += HandelOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication += HandelOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded += HandelOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening += HandelOnAdOpening;
        rewardBasedVideoAd.OnAdRewarded += HandelOnAdRewarded;
        rewardBasedVideoAd.OnAdStarted += HandelOnAdStarted;
    }

    void OnDestroy()
    {
        // The ad is one for the whole app, so a menu left behind must stop hearing it.
        rewardBasedVideoAd.OnAdClosed -= HandelOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad -= HandelOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication -= HandelOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded -= HandelOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening -= HandelOnAdOpening;
        rewardBasedVideoAd.OnAdRewarded -= HandelOnAdRewarded;
        rewardBasedVideoAd.OnAdStarted -= HandelOnAdStarted;
    }

    internal bool isVideoLoaded()
    {
        if (rewardBasedVideoAd.IsLoaded())
            return true;
        else
        {
            LoadRewardedVideoAd();
            return false;
        }

    }

    void Update()
    {
    }

    void LoadRewardedVideoAd()
    {
#if PRODUCTION && UNITY_ANDROID
        string addUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
#elif !PRODUCTION && UNITY_ANDROID
        string addUnitId = "ca-app-pub-3940256099942544/5224354917";
#elif PRODUCTION && UNITY_IOS
        string addUnitId = "YOUR_IOS_REWARDED_AD_UNIT_ID";
#else
        string addUnitId = "ca-app-pub-3940256099942544/1712485313";
#endif
        rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), addUnitId);
    }
    public void ShowRewardedVideoAd()
    {
        if (rewardBasedVideoAd.IsLoaded())
            rewardBasedVideoAd.Show();
    }

    public void HandelOnAdLoaded(object sender, EventArgs args)
    {

    }

    public void HandelOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandelOnAdOpening(object sender, EventArgs args)
    {

    }

    public void HandelOnAdStarted(object sender, EventArgs args)
    {

    }

    public void HandelOnAdClosed(object sender, EventArgs args)
    {
        LoadRewardedVideoAd();
    }

    public void HandelOnAdRewarded(object sebnder, Reward args)
    {

        long coins = long.Parse(PlayerPrefs.GetString("UserCoin"));
        coins += 500;
        PlayerPrefs.SetString("UserCoin", coins.ToString());
        PoolEventManager.UpdateCoins(coins);
        UI_Header.Inst.ShowConformationMessage(AlertType.Reward);
        LoadRewardedVideoAd();
    }



    public void HandelOnAdLeavingApplication(object sender, EventArgs args)
    {

    }
}
