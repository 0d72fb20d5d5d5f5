/*
 * Owns six audio sources, each fed from its own clip array, and one on/off flag seeded from the
 * SFX preference, which defaults to ON. Effect methods load a clip and play it only while the flag
 * is on; PlayBG always plays but mutes itself when off. MuteAudio and UnMuteAudio set every source
 * and the flag together, while the network variants change only the mute state and only when the
 * flag is on.
 */
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Inst;
    [SerializeField]
    AudioClip[] BG, SFX, Playing, Cue, Balls, Pot;
    [SerializeField]
    AudioSource BGAudio, SFXAudio, PlayingAudio, CueAudio, PotAudio, BallsAudio;

    /// <summary>
    /// Read by every play method; MuteAudio and UnMuteAudio keep it in step with the mute state.
    /// </summary>
    private bool isON;
    void Awake()
    {
        Inst = this;

        if (!PlayerPrefs.HasKey("SFX"))
        {
            PlayerPrefs.SetString("SFX", "ON");
        }
        isON = PlayerPrefs.GetString("SFX").Equals("ON");// true if sound is on, else false
    }
    internal void PlayBG(int clipID)//bg sounds
    {
        BGAudio.mute = !isON;//to control Background Sound
        // Assigning a clip and calling Play restarts the source, so a new request cuts off
        // whatever it was playing; the same holds for the effect methods below.
        BGAudio.clip = BG[clipID];
        BGAudio.Play();
    }
    internal void StopBG()
    {
        BGAudio.Stop();
        PlayingAudio.Stop();
        CueAudio.Stop();
        PotAudio.Stop();
        BallsAudio.Stop();

    }
    internal void FadeBG(int val)
    {

        // A val of 0 or less fades from 0.5 to 0 and any positive val fades from 0 to 0.5, over 3
        // seconds regardless of timeScale; iTween reaches OnFadeBGAudio by its name, so renaming
        // it breaks the fade.
        float i = val <= 0 ? 0.5f : 0;
        float j = val <= 0 ? 0 : 0.5f;

        iTween.ValueTo(gameObject, iTween.Hash("from", i, "to", j, "time", 3, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "OnFadeBGAudio", "onupdatetarget", gameObject));
    }
    void OnFadeBGAudio(float val)
    {
        BGAudio.volume = val;
    }
    internal void PlayingSound(int clipID)//effect sound
    {
        if (isON)
        {
            PlayingAudio.clip = Playing[clipID];
            PlayingAudio.Play();
        }
    }
    internal void PlayCueSound(int clipID)//effect sound
    {
        if (isON)
        {
            CueAudio.clip = Cue[clipID];
            CueAudio.Play();
        }
    }
    internal void PlayBallsSound(int clipID)//effect sound
    {
        if (isON)
        {
            BallsAudio.clip = Balls[clipID];
            BallsAudio.Play();
        }
    }
    internal void PlayPotSound(int clipID)//effect sound
    {
        if (isON)
        {
            PotAudio.clip = Pot[clipID];
            PotAudio.Play();
        }
    }
    internal void PlaySFX(int clipID)//effect sound
    {
        if (isON)
        {
            SFXAudio.clip = SFX[clipID];
            SFXAudio.Play();
        }
    }
    internal void PlaySFX(int clipID, AudioSource source)//effect sound
    {
        if (isON)
        {
            // Takes the clip from the SFX array but plays it on the caller's source, so SFXAudio's
            // current clip is not interrupted.
            source.clip = SFX[clipID];
            source.Play();
        }
    }

    internal void PlayCroudChears()
    {
        if (isON)
        {
            // Stopping all tweens on this object also halts a FadeBG in progress before the cheer
            // ramp starts.
            iTween.Stop(gameObject);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 1, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "SetVolume", "onupdatetarget", gameObject, "oncomplete", "StopCheerAudio", "oncompletetarget", gameObject));
        }
    }
    void StopCheerAudio()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.7f, "to", 0, "delay", 3f, "time", 3f, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutExpo, "onupdate", "SetVolume", "onupdatetarget", gameObject));
    }

    void SetVolume(float val)
    {
    }
    internal void MuteAudio()
    {
        BGAudio.mute = true;
        SFXAudio.mute = true;
        PlayingAudio.mute = true;
        CueAudio.mute = true;
        PotAudio.mute = true;
        BallsAudio.mute = true;
        isON = false;
    }
    internal void UnMuteAudio()
    {
        BGAudio.mute = false;
        SFXAudio.mute = false;
        PlayingAudio.mute = false;
        CueAudio.mute = false;
        PotAudio.mute = false;
        BallsAudio.mute = false;
        isON = true;
    }
    internal void MuteOnNwkError()
    {
        // isON is left untouched so UnMuteOnNwJoin can restore sound; when the user has sound off,
        // neither method changes anything.
        if (isON)
        {
            BGAudio.mute = true;
            SFXAudio.mute = true;
            PlayingAudio.mute = true;
            CueAudio.mute = true;
            PotAudio.mute = true;
            BallsAudio.mute = true;
        }
    }
    internal void UnMuteOnNwJoin()
    {
        if (isON)
        {
            BGAudio.mute = false;
            SFXAudio.mute = false;
            PlayingAudio.mute = false;
            CueAudio.mute = false;
            PotAudio.mute = false;
            BallsAudio.mute = false;
        }
    }

}
