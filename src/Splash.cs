/*
 * Plays the opening logo animation and then loads the Menu scene. It stops every SoundManager
 * source but SFX, grows the icon, and after two seconds fades both images, enlarges the logo and
 * hides the divider before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    [SerializeField]
    RectTransform Logo, LogoIcon;
    [SerializeField]
    Image target, ImgLogo, ImgLogoIcon, div;

    IEnumerator Start()
    {
        SoundManager.Inst.StopBG();
        Debug.Log("yes");
        iTween.ScaleTo(LogoIcon.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
        // Realtime waits ignore Time.timeScale.
        yield return new WaitForSecondsRealtime(2f);
        ImgLogoIcon.CrossFadeAlpha(0f, 0.3f, true);
        iTween.ScaleTo(Logo.gameObject, iTween.Hash("x", 3, "y", 3, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
        ImgLogo.CrossFadeAlpha(0f, 0.4f, true);
        div.enabled = false;
        yield return new WaitForSecondsRealtime(0.3f);
        AsyncOperation op = SceneManager.LoadSceneAsync("Menu");
        yield return op;

    }
}
