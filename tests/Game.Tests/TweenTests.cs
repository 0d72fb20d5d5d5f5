/*
 * Checks timed UI and audio fades by running the engine loop for set durations and sampling
 * positions, scales and volume midway and at the end. The tweens must advance on their own clock
 * and finish within about a second for the pause screen and three seconds for the music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TweenTests : GameTest
{
    [Fact]
    public void PauseScreenSlidesInWhileTimeIsFrozenAndOutAgain()
    {
        PauseScreen pause = null;
        RectTransform blue = null, yellow = null;
        SceneManager.Build(() =>
        {
            Kept();
            var strips = new GameObject("UITransition").AddComponent<UITransition>();
            blue = (RectTransform)new GameObject("BlueStrip", typeof(RectTransform)).transform;
            yellow = (RectTransform)new GameObject("YellowStrip", typeof(RectTransform)).transform;
            // The transition's strips are private fields, set by name so the pause screen can
            // slide them.
            Kit.Set(strips, "BlueStrip", blue);
            Kit.Set(strips, "YellowStrip", yellow);
            pause = new GameObject("PauseScreen").AddComponent<PauseScreen>();
            pause.PauseOptionsObj = new GameObject("PauseOptions");
            pause.PauseOptionsObj.transform.localScale = Vector3.zero;
            pause.SoundSprites = new Sprite[2];
            pause.SoundIcon = new GameObject("SoundIcon").AddComponent<Image>();
            Kit.Set(pause, "BackBtn", new GameObject("Back"));
            Kit.Set(pause, "ResumeBtn", new GameObject("Resume"));
        });
        // Time is frozen before the slide starts, so the strips can only move if the tween ignores
        // the time scale.
        Time.timeScale = 0;
        pause.MovePauseScreen(true);
        EngineLoop.Run(0.5f);
        // Halfway through, the yellow strip must sit between its off-screen spot at 800 and its
        // rest spot at 0.
        Assert.InRange(yellow.anchoredPosition.x, 1f, 799f);
        EngineLoop.Run(0.55f);
        Assert.Equal(0, yellow.anchoredPosition.x, 3);
        Assert.Equal(0, blue.anchoredPosition.x, 3);
        Assert.Equal(Vector3.one, pause.PauseOptionsObj.transform.localScale);

        pause.MovePauseScreen(false);
        // Sliding out must restore normal time, send the strips back to ±800 and hide the options
        // again.
        EngineLoop.Run(1.05f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(800, yellow.anchoredPosition.x, 3);
        Assert.Equal(-800, blue.anchoredPosition.x, 3);
        Assert.Equal(Vector3.zero, pause.PauseOptionsObj.transform.localScale);
    }

    [Fact]
    public void MusicFadesInToHalfVolumeOverThreeSeconds()
    {
        var sound = Kept();
        var music = sound.GetComponent<AudioSource>();
        sound.FadeBG(1);
        EngineLoop.Run(1.5f);
        // At 1.5 s the fade must be partway, neither silent nor at its 0.5 target.
        Assert.InRange(music.volume, 0.01f, 0.499f);
        EngineLoop.Run(1.55f);
        Assert.Equal(0.5f, music.volume, 4);
    }
}
