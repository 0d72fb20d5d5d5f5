/*
 * Runs the settings screen. Start reads the SFX and NOTI preferences into each toggle's label,
 * colour and icon, and for sound also mutes or unmutes SoundManager. The toggle handlers flip
 * state by reading the label text, so the label is the state that gets saved back. The remaining
 * handlers play a click and then leave the screen, start a purchase or restore after checking
 * connectivity, or open feedback, web pages or help.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Settings : MonoBehaviour
{
    public static Settings Inst;
    public Sprite[] SoundSprites, NotiSprites;
    public Text btnNotiTxt, btnSoundTxt;
    public Image SoundIcon, NotificIcon;
    Color OFFColor, ONColor;

    private void Awake()
    {
        Inst = this;
        OFFColor = new Color(0, 0.586f, 1, 1);///#0095FF
        ONColor = new Color(1, 0.8f, 0, 1);///#FFCC00
    }
    void Start()
    {
        SetSoundBtn();
        SetNotificationBtn();
    }
    void SetNotificationBtn()
    {
        // A missing NOTI key reads as an empty string, so notifications show OFF until toggled;
        // index 0 of each sprite array is the ON icon and index 1 the OFF icon.
        if (PlayerPrefs.GetString("NOTI").Equals("ON"))
        {
            btnNotiTxt.text = "ON";
            btnNotiTxt.color = ONColor;
            NotificIcon.sprite = NotiSprites[0];
        }
        else
        {
            btnNotiTxt.text = "OFF";
            btnNotiTxt.color = OFFColor;
            NotificIcon.sprite = NotiSprites[1];
        }
    }
    void SetSoundBtn()
    {
        // SoundManager.Awake stores ON under SFX when the key is missing, so a first run lands in
        // this branch.
        if (PlayerPrefs.GetString("SFX").Equals("ON"))//sound control
        {
            btnSoundTxt.text = "ON";
            btnSoundTxt.color = ONColor;
            SoundIcon.sprite = SoundSprites[0];
            SoundManager.Inst.UnMuteAudio();//to unmute audio  
        }
        else
        {
            btnSoundTxt.text = "OFF";
            btnSoundTxt.color = OFFColor;
            SoundIcon.sprite = SoundSprites[1];
            SoundManager.Inst.MuteAudio();//to mute audio
        }
    }
    void Update()
    {

    }


    public void OnButtonClick(String name)//button on click
    {
        // Only "close" is handled; any other name does nothing.
        switch (name)
        {
            case "close":
                {
                    SoundManager.Inst.PlaySFX(0);
                    UI_Header.Inst.SetHeader(1);
                    DashBoard.Inst.LoadScreen();
                    Destroy(gameObject);
                    break;
                }
        }
    }
    public void OnSoundButtonClick()
    {
        SoundManager.Inst.PlaySFX(0);//play sound fx
        // The click above is heard only if sound was on, and the one after the toggle only if it
        // is now on, since MuteAudio and UnMuteAudio change SoundManager's flag; turning sound on
        // therefore plays just the second click.
        if (btnSoundTxt.text.Equals("ON"))
        {
            btnSoundTxt.text = "OFF";
            btnSoundTxt.color = OFFColor;
            SoundIcon.sprite = SoundSprites[1];
            SoundManager.Inst.MuteAudio();//to mute audio
        }
        else
        {
            btnSoundTxt.text = "ON";
            btnSoundTxt.color = ONColor;
            SoundIcon.sprite = SoundSprites[0];
            SoundManager.Inst.UnMuteAudio();//to unmute audio           
        }
        // Saving the label keeps the stored value to exactly ON or OFF, the strings Start and
        // SoundManager compare against.
        PlayerPrefs.SetString("SFX", btnSoundTxt.text);//save data
        SoundManager.Inst.PlaySFX(0);
    }
    public void OnNotificationButtonClick()
    {
        SoundManager.Inst.PlaySFX(0);
        if (btnNotiTxt.text == "ON")
        {
            btnNotiTxt.text = "OFF";
            btnNotiTxt.color = OFFColor;
            NotificIcon.sprite = NotiSprites[1];
        }
        else
        {
            btnNotiTxt.text = "ON";
            btnNotiTxt.color = ONColor;
            NotificIcon.sprite = NotiSprites[0];
        }
        PlayerPrefs.SetString("NOTI", btnNotiTxt.text);//save data
    }
    public void OnRemoveAds()
    {
        SoundManager.Inst.PlaySFX(0);
        if (GameData.IsInternetConnection())
        {
            // Pack index 4 is bought only when isCanDisaply is true; otherwise the RemoveAds
            // message is shown instead.
            if (AdMobAdsManager.Inst.isCanDisaply)
            {
                InAppPurchase.Inst.PurchaseBatPack(4);
            }
            else
            {
                UI_Header.Inst.ShowConformationMessage(AlertType.RemoveAds);
            }
        }
        else
        {
            UI_Header.Inst.ShowConformationMessage(AlertType.CheckYourInternetConnection);
        }
    }
    public void OnRestorePurchase()
    {
        SoundManager.Inst.PlaySFX(0);
        if (GameData.IsInternetConnection())
        {
            // Same gate as OnRemoveAds, showing the Restore message when it is false.
            if (AdMobAdsManager.Inst.isCanDisaply)
            {
                InAppPurchase.Inst.RestorePurchase();
            }
            else
            {
                UI_Header.Inst.ShowConformationMessage(AlertType.Restore);
            }
        }
        else
        {
            UI_Header.Inst.ShowConformationMessage(AlertType.CheckYourInternetConnection);
        }
    }

    public void OnFeedbackButtonClick()
    {
        SoundManager.Inst.PlaySFX(0);
        UI_Header.Inst.SetHeader(-1);

        // The header changes now and feedback opens 1.5 seconds later; WaitForSeconds follows
        // Time.timeScale, so the wait stretches if the game is slowed.
        StartCoroutine(onfeedback());

    }
    IEnumerator onfeedback()
    {
        yield return new WaitForSeconds(1.5f);
        UI_Header.Inst.Feedback();
    }

    public void OnClickPrivacy_Policy()
    {
        SoundManager.Inst.PlaySFX(0);
        StartCoroutine(onclickprivacy_Policy());

    }
    IEnumerator onclickprivacy_Policy()
    {
        yield return new WaitForSeconds(1.5f);
        // Opens the external page only after the delay, the same pattern as the terms page below.
        Application.OpenURL("http://www.poolgame.example/home/GetConfiguration/3");
    }
    public void OnClickTerm_Condition()
    {
        SoundManager.Inst.PlaySFX(0);
        StartCoroutine(onclickterm_Condition());
    }
    IEnumerator onclickterm_Condition()
    {
        yield return new WaitForSeconds(1.5f);
        Application.OpenURL("http://www.poolgame.example/home/GetConfiguration/2");
    }
    public void OnClickHelp()
    {
        SoundManager.Inst.PlaySFX(0);

        UI_Header.Inst.SetHeader(-1);

        // Unlike close, this screen is not destroyed here before the Help prefab is loaded through
        // UI_Header.
        GC.Inst.ScaleObj(gameObject.GetComponent<RectTransform>(), Vector3.zero);

        UI_Header.Inst.LoadScreen("Help", UI_Header.Inst.HelpPrebf);
    }
}
