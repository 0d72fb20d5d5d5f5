/*
 * Runs the pause panel: MovePauseScreen scales the options panel in or out while UITransition
 * slides its strips, and OnPauseOptionSelect handles the Resume, Menu and sound buttons. Sound
 * state is the PlayerPrefs "SFX" string, re-read on each show to sync the icon and SoundManager's
 * mute. Tweens ignore time scale, so they animate even when Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour {

	public static PauseScreen Inst;
	public GameObject PauseOptionsObj;
	/// <summary>
	/// Index 0 is the sound-on icon and index 1 the sound-off icon.
	/// </summary>
	public Sprite[] SoundSprites;

	[SerializeField]
	private GameObject ResumeBtn;
	[SerializeField]
	private GameObject BackBtn;
	[SerializeField]
	private RectTransform PlayingUi_Header;
	[SerializeField]
	private RectTransform PlayingUi_Slider;
	public Image SoundIcon;

	private void Awake(){
		Inst = this;
		BackBtn.SetActive (false);
		ResumeBtn.SetActive (false);
		BackBtn.SetActive (true);
	}

	private void Start() {
		// A missing SFX key does not equal "ON", so sound starts muted.
		if (PlayerPrefs.GetString ("SFX").Equals ("ON")) {
			SoundIcon.sprite = SoundSprites[0];
			SoundManager.Inst.UnMuteAudio ();
		} else {
			SoundIcon.sprite = SoundSprites[1];
			SoundManager.Inst.MuteAudio ();
		}
	}

	internal void MovePauseScreen( bool isIN ){
		setSoundBtn ();
		if (isIN) {
			UITransition.Inst.MoveStrips (800, 0);
			iTween.ScaleTo (PauseOptionsObj, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 1, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true));
		} else {
			Time.timeScale = 1;
			UITransition.Inst.MoveStrips (0, 800);
			iTween.ScaleTo (PauseOptionsObj, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true));
		}
	}

	private void setSoundBtn(){
		if (PlayerPrefs.GetString ("SFX").Equals ("ON")) {
			SoundIcon.sprite = SoundSprites[0];
			SoundManager.Inst.UnMuteAudio ();
		} else {
			SoundIcon.sprite = SoundSprites[1];
			SoundManager.Inst.MuteAudio ();
		}
	}

	public void OnPauseOptionSelect( string arg){
		SoundManager.Inst.PlaySFX (0);
		switch (arg) {
		case "Resume":
			MovePauseScreen (false);
			this.gameObject.SetActive (false);
			Time.timeScale = 1;
			break;
		case "Quit":
			break;
		case "Menu":
			Time.timeScale = 1;
			GameData.Inst.DashBoardFromGamePlay = true;
			SceneManager.LoadScene("Menu");
			break;
		case "sound":
			ToggleSound ();
			break;
		}
	}

	private void ToggleSound(){
		// Flips the stored flag, so "ON" becomes "OFF" and any other value, a missing key
		// included, becomes "ON"; the result is written back so later reads agree.
		string tmpSfx = PlayerPrefs.GetString ("SFX");
		if(tmpSfx=="ON"){
			tmpSfx="OFF";
			SoundManager.Inst.MuteAudio();
			SoundIcon.sprite = SoundSprites[1];
		}else{
			tmpSfx="ON";
			SoundManager.Inst.UnMuteAudio();
			SoundIcon.sprite = SoundSprites[0];
		}
		PlayerPrefs.SetString("SFX",tmpSfx);
	}
}
