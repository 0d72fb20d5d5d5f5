/*
 * Drives the in-game HUD of a pool match. On Start it applies the saved table material and cue
 * model, loads both profile pictures, and fills in the stake and player names for offline or
 * online mode. While enabled it keeps the user's picture and name current through PoolEventManager
 * events. Two parallel text channels, GameText and BottomText, reveal a string one character at a
 * time in real time, then shrink it with iTween, whose completion calls a method by name. Two turn
 * timers drain radial fill images and raise a timeout on WhiteBall; they share one coroutine
 * handle and one running flag, so starting either timer stops the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;
using System.IO;
using UnityEngine.UI;


public class Playing_Ui : MonoBehaviour
{

    /// <summary>
    /// Singleton handle assigned in Awake so other components can reach this HUD; if several
    /// instances wake, the last one to do so is kept.
    /// </summary>
    public static Playing_Ui Inst;

    public IMGLoader UserProfile, OppProfile;

    public TextMeshPro GameText;

    public TextMeshPro BottomText;

    public GameObject BottomText_bg;

    [SerializeField]
    private Text BatPrize_txt, UserName_txt, OppName_txt;

    [SerializeField]
    private RectTransform PauseScreenRect;

    /// <summary>
    /// running is set true by both RadialProgress coroutines and checked after every frame;
    /// showWait_Time1/2 clear it to end whichever timer loop is live.
    /// </summary>
    private bool running, running1;

    public Image Filledimg1, Filledimg2;

    /// <summary>
    /// _coroutine holds whichever turn timer is running; text_anim_routine and text_anim_routine1
    /// hold the reveal coroutines for the centre and bottom text so TextAnimate/TextAnimate1 can
    /// stop them.
    /// </summary>
    internal IEnumerator _coroutine, text_anim_routine, _coroutine1, text_anim_routine1;

    public GameObject Table, Stick1, Stick2, Stick3, Stick4 , Stick5;

    void Awake()
    {
        Inst = this;
    }
    void OnEnable()
    {
        // These handlers are removed again in OnDisable, so the static events never call into a
        // disabled HUD.
        PoolEventManager.OnUpdateProfile += UpdateProfile;
        PoolEventManager.OnUpdateName += UpdateName;
        PoolEventManager.OnUpdateUserIcon += UpdateUserIcon;
    }

    void OnDisable()
    {
        PoolEventManager.OnUpdateProfile -= UpdateProfile;
        PoolEventManager.OnUpdateName -= UpdateName;
        PoolEventManager.OnUpdateUserIcon -= UpdateUserIcon;
    }

    void UpdateUserIcon(Sprite icon)
    {
        UserProfile.LoadIMG(icon);
    }

    void UpdateProfile(string pp)
    {
        // pp is treated as a path under a Resources folder and loaded as a Sprite.
        UserProfile.LoadIMG(Resources.Load<Sprite>(pp));
    }

    void UpdateName(string name)
    {
        UserName_txt.text = name;
    }

    // Use this for initialization
    void Start()
    {
        BottomText.gameObject.SetActive(true);

        // Each setup call reads PlayerPrefs or shared singletons (PlayerCustomization.Inst,
        // GameData.Inst, GC.Inst), so those must be populated before this Start runs.
        setPlaying();
        setUserProfile();
        setOppProfile();
        // SetBetCoin also overwrites the user and opponent name texts, not only the stake.
        SetBetCoin(GameData.Inst.UserTotaleBat);
    }

    // Update is called once per frame
    void Update()
    {

    }

    internal void setUserProfile()
    {
        string ispicfromgallery = PlayerPrefs.GetString("IsPickFromGallery");

        // Only the exact string "false" loads a built-in sprite from Resources; any other stored
        // value takes the gallery branch.
        if (ispicfromgallery.Equals("false"))
        {
            UserProfile.LoadIMG(Resources.Load<Sprite>(PlayerPrefs.GetString("UserProfile")));
        }
        else
        {
            // When testTexture.png is absent nothing is loaded, so UserProfile keeps whatever
            // image it already had.
            if (File.Exists(Path.Combine(Application.persistentDataPath, "testTexture.png")))
            {
                byte[] bytes = System.IO.File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "testTexture.png"));
                // LoadImage resizes the texture to the PNG's own width and height, so the rect
                // below covers the whole decoded image.
                var texture = new Texture2D(8, 8);
                texture.LoadImage(bytes);

                Rect rect = new Rect(0, 0, texture.width, texture.height);
                Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
                UserProfile.LoadIMG(sprite);
            }
        }
    }

    internal void setOppProfile()
    {
        OppProfile.LoadIMG(GameData.Inst.OppPic);
    }

    internal void setPlaying()
    {
        // Both saved selections are JSON strings whose "index" field must parse as an int; it
        // indexes PlayerCustomization's material arrays directly.
        JSONObject table = new JSONObject(PlayerPrefs.GetString("CurrentSaveTable").ToString());
        JSONObject stick = new JSONObject(PlayerPrefs.GetString("CurrentSaveStick").ToString());

        int index = int.Parse(table.GetField("index").ToString());
        int stickIndex = int.Parse(stick.GetField("index").ToString());

        Table.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.TableMaterial[index];

        // Index ranges pick one of five cue models: 0–9 Stick1, 10–14 Stick2, 15–16 Stick3, 17–19
        // Stick4, 20 Stick5. The chosen model also gets StickMaterial[stickIndex], e.g. index 12
        // shows Stick2 with material 12. For an index outside 0–20 no model is toggled.
        if (stickIndex >= 0 && stickIndex <= 9)
        {
            Stick1.gameObject.SetActive(true);
            Stick2.gameObject.SetActive(false);
            Stick3.gameObject.SetActive(false);
            Stick4.gameObject.SetActive(false);
            Stick5.gameObject.SetActive(false);
            Stick1.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[stickIndex];
        }
        if (stickIndex >= 10 && stickIndex <= 14)
        {
            Stick1.gameObject.SetActive(false);
            Stick2.gameObject.SetActive(true);
            Stick3.gameObject.SetActive(false);
            Stick4.gameObject.SetActive(false);
            Stick5.gameObject.SetActive(false);
            Stick2.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[stickIndex];
        }
        if (stickIndex >= 15 && stickIndex <= 16)
        {
            Stick1.gameObject.SetActive(false);
            Stick2.gameObject.SetActive(false);
            Stick3.gameObject.SetActive(true);
            Stick4.gameObject.SetActive(false);
            Stick5.gameObject.SetActive(false);
            Stick3.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[stickIndex];
        }
        if (stickIndex >= 17 && stickIndex <= 19)
        {
            Stick1.gameObject.SetActive(false);
            Stick2.gameObject.SetActive(false);
            Stick3.gameObject.SetActive(false);
            Stick4.gameObject.SetActive(true);
            Stick5.gameObject.SetActive(false);
            Stick4.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[stickIndex];
        }
        if (stickIndex == 20)
        {
            Stick1.gameObject.SetActive(false);
            Stick2.gameObject.SetActive(false);
            Stick3.gameObject.SetActive(false);
            Stick4.gameObject.SetActive(false);
            Stick5.gameObject.SetActive(true);
            Stick5.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[stickIndex];
        }
    }

    public void HomeButton()
    {
        SoundManager.Inst.PlaySFX(0);
        PauseScreenRect.gameObject.SetActive(true);
        // timeScale 0 makes Time.deltaTime zero, so the turn timers stop draining while paused;
        // the text reveals keep running because they use realtime waits and ignoretimescale.
        Time.timeScale = 0;
        PauseScreen.Inst.MovePauseScreen(true);
    }

    internal void SetBetCoin(string BatPrize)
    {
        // Offline mode shows a fixed "0000" stake and generic names; online mode shows the given
        // stake, the saved UserName and GameData's opponent name.
        if (GC.Inst.gameMode.Equals(GameMode.Offline))
        {
            BatPrize_txt.text = "0000";
        }
        else
        {
            BatPrize_txt.text = BatPrize;
        }

        if (GC.Inst.gameMode.Equals(GameMode.Offline))
        {
            UserName_txt.text = "Player One";
            OppName_txt.text = "Player Two";
        }
        else
        {
            UserName_txt.text = PlayerPrefs.GetString("UserName");
            OppName_txt.text = GameData.Inst.OppName;
        }
    }

    internal IEnumerator ShowTheGameText(string str)
    {
        GameText.text = str;
        GameText.transform.localScale = Vector3.one;
        text_anim_routine = AnimateTextWithNextAnim(0.04f, 0.6f, "Point_Text");
        TextAnimate(true);
        // The 2 s wait runs in real time, so the banner still advances while the game is paused.
        yield return new WaitForSecondsRealtime(2f);
        yield return text_anim_routine;
    }
    /// <summary>
    /// Raises maxVisibleCharacters by one per wait of `time` seconds. For example, "FOUL" has 4
    /// characters, so the counter runs 0..4 and finishes after four 0.04 s waits. Unless str is
    /// "scaleDown", it then waits time1 and tweens the text to zero scale, calling method str when
    /// the tween ends. With "scaleDown" it invokes scaleDown after 1 s instead.
    /// </summary>
    IEnumerator AnimateTextWithNextAnim(float time, float time1, string str)
    {

        // Forces a layout pass so characterCount reflects the text just assigned, not the previous
        // frame's mesh.
        GameText.ForceMeshUpdate();
        int totalvisiblechar = GameText.textInfo.characterCount;
        int count = 0;

        while (true)
        {

            // The loop breaks as soon as the counter reaches the character count, so the modulo
            // never wraps. Empty text gives a count of 0 and ends on the first pass.
            int visiblecounter = count % (totalvisiblechar + 1);
            GameText.maxVisibleCharacters = visiblecounter;

            if (visiblecounter >= totalvisiblechar)
            {
                if (!str.Equals("scaleDown"))
                {
                    yield return StartCoroutine(goto_nextanimation(time1, str));
                }
                else
                {
                    // Invoke resolves scaleDown by name, so renaming that method breaks this call
                    // without a compile error.
                    Invoke("scaleDown", 1);
                }
                // Clearing the field marks the reveal finished, so TextAnimate(false) won't try to
                // stop it.
                text_anim_routine = null;

                break;
            }
            count++;

            yield return new WaitForSecondsRealtime(time);
        }
    }

    IEnumerator goto_nextanimation(float time, string method)
    {

        yield return new WaitForSecondsRealtime(time);
        hideCenterText(method, time);
    }

    void hideCenterText(string str, float time)
    {
        // str (e.g. "Point_Text") is called by name on this gameObject when the shrink completes,
        // so a method with that name must exist there. The tween lasts time/2, e.g. 0.6 → 0.3 s,
        // uses a random EaseType from 1 to 23, and ignores timeScale.
        iTween.ScaleTo(GameText.gameObject, iTween.Hash("time", time / 2, "scale", Vector3.zero, "easetype", (iTween.EaseType)UnityEngine.Random.Range(1, 24), "oncomplete", str, "oncompletetarget", this.gameObject, "ignoretimescale", true));
    }

    /// <summary>
    /// true starts whatever is stored in text_anim_routine, so that field must be assigned first,
    /// as ShowTheGameText does. false stops the reveal if it is still running and empties the text.
    /// </summary>
    internal void TextAnimate(bool isOn)
    {
        if (isOn)
        {
            StartCoroutine(text_anim_routine);
        }
        else
        {
            if (text_anim_routine != null)
                StopCoroutine(text_anim_routine);

            text_anim_routine = null;
            GameText.text = string.Empty;
            GameText.ForceMeshUpdate();
        }
    }
    internal void scaleDown()
    {
        GameText.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Same flow as ShowTheGameText, on BottomText; once it finishes it also hides WhiteBall's
    /// bottom text background.
    /// </summary>
    internal IEnumerator ShowTheBottomText(string str)
    {
        BottomText.text = str;
        BottomText.transform.localScale = Vector3.one;
        text_anim_routine1 = AnimateTextWithNextAnim1(0.04f, 0.6f, "Point_Text");
        TextAnimate1(true);
        yield return new WaitForSecondsRealtime(2f);
        yield return text_anim_routine1;

        WhiteBall.Inst.BottomText_Bg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Mirror of AnimateTextWithNextAnim for BottomText; its Invoke alternative is keyed to
    /// "scaleDown1" and fires after 0.5 s.
    /// </summary>
    IEnumerator AnimateTextWithNextAnim1(float time, float time1, string str)
    {

        BottomText.ForceMeshUpdate();
        int totalvisiblechar = BottomText.textInfo.characterCount;
        int count = 0;

        while (true)
        {

            int visiblecounter = count % (totalvisiblechar + 1);
            BottomText.maxVisibleCharacters = visiblecounter;

            if (visiblecounter >= totalvisiblechar)
            {
                if (!str.Equals("scaleDown1"))
                {
                    yield return StartCoroutine(goto_nextanimation1(time1, str));
                }
                else
                {
                    Invoke("scaleDown1", 0.5f);
                }
                text_anim_routine1 = null;

                break;
            }
            count++;

            yield return new WaitForSecondsRealtime(time);
        }
    }

    IEnumerator goto_nextanimation1(float time, string method)
    {

        yield return new WaitForSecondsRealtime(time);
        hideCenterText1(method, time);
    }

    void hideCenterText1(string str, float time)
    {
        iTween.ScaleTo(BottomText.gameObject, iTween.Hash("time", time / 2, "scale", Vector3.zero, "easetype", (iTween.EaseType)UnityEngine.Random.Range(1, 24), "oncomplete", str, "oncompletetarget", this.gameObject, "ignoretimescale", true));
    }

    internal void TextAnimate1(bool isOn)
    {
        if (isOn)
        {
            StartCoroutine(text_anim_routine1);
        }
        else
        {
            if (text_anim_routine1 != null)
                StopCoroutine(text_anim_routine1);

            text_anim_routine1 = null;
            BottomText.text = string.Empty;
            BottomText.ForceMeshUpdate();
            // Stopping the bottom text also clears WhiteBall's isShowText flag.
            WhiteBall.Inst.isShowText = false;
        }
    }
    internal void scaleDown1()
    {
        BottomText.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Any running timer is stopped first; both players' timers share _coroutine and running, so
    /// only one turn timer is active at a time.
    /// </summary>
    internal void StartTimerFillImg1(float time, bool user)
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);
        // This clears running before the new timer starts. StartCoroutine runs RadialProgress1 up
        // to its first yield at once, which sets running true again.
        showWait_Time1(false);
        Filledimg1.fillAmount = 0;
        _coroutine = RadialProgress1(time);
        StartCoroutine(_coroutine);
    }
    /// <summary>
    /// Stops the shared timer whoever owns it, but empties only Filledimg1.
    /// </summary>
    internal void StopTimer1()
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);

        _coroutine = null;
        showWait_Time1(true);

    }

    /// <summary>
    /// The fill starts at 1 and drops by deltaTime/time per frame, e.g. time 30 gives a rate of
    /// 1/30, about 30 scaled seconds to empty. The timeout is checked only on the frame the fill
    /// reaches 0. It is flagged only if all balls are stable and the white ball's speed is under
    /// 0.1; otherwise the loop ends without flagging.
    /// </summary>
    IEnumerator RadialProgress1(float time)
    {

        float rate = 1f / time;
        float i = 1;
        running = true;
        while (i > 0)
        {
            i -= Time.deltaTime * rate;
            Filledimg1.fillAmount = i;
            if (i <= 0)
            {
                if (WhiteBall.Inst.IsAllBallStable())
                {
                    if (WhiteBall.Inst.body.velocity.magnitude < 0.1)
                    {
                        WhiteBall.Inst.Player1timeOut = true;
                        WhiteBall.Inst.isTimeOut = true;
                    }
                }
            }
            yield return null;
            // Checked after the yield, so clearing running in showWait_Time1/2 ends this loop on
            // its next frame.
            if (!running)
                break;
        }
    }

    /// <summary>
    /// Clears the shared running flag, which ends whichever RadialProgress loop is live, and
    /// empties Filledimg1.
    /// </summary>
    internal void showWait_Time1(bool show)
    {
        if (running)
        {
            running = false;
        }

        Filledimg1.fillAmount = 0;
    }

    /// <summary>
    /// Player two's counterpart of StartTimerFillImg1. It reuses _coroutine, so starting it stops
    /// player one's timer too.
    /// </summary>
    internal void StartTimerFillImg2(float time, bool user)
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);
        showWait_Time2(false);
        Filledimg2.fillAmount = 0;
        _coroutine = RadialProgress2(time);
        StartCoroutine(_coroutine);
    }
    internal void StopTimer2()
    {
        if (_coroutine != null)
            StopCoroutine(_coroutine);

        _coroutine = null;
        showWait_Time2(true);

    }

    IEnumerator RadialProgress2(float time)
    {

        float rate = 1f / time;
        float i = 1;
        running = true;
        while (i > 0)
        {
            i -= Time.deltaTime * rate;
            Filledimg2.fillAmount = i;
            if (i <= 0)
            {
                if (WhiteBall.Inst.IsAllBallStable())
                {
                    if (WhiteBall.Inst.body.velocity.magnitude < 0.1)
                    {
                        // Same drain and stability checks as RadialProgress1, but it flags
                        // player2timeOut.
                        WhiteBall.Inst.player2timeOut = true;
                        WhiteBall.Inst.isTimeOut = true;
                    }
                }
            }
            yield return null;
            if (!running)
                break;
        }
    }

    internal void showWait_Time2(bool show)
    {
        if (running)
        {
            running = false;
        }

        Filledimg2.fillAmount = 0;
    }
}
