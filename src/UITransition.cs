/*
 * Tweens one value and mirrors it onto two strips: yellow x gets the value, blue x its negative,
 * so 800 gives 800 and -800.
 */
using UnityEngine;

public class UITransition : MonoBehaviour {

	public static UITransition Inst;
	[SerializeField]
	private RectTransform BlueStrip;
	[SerializeField]
	private RectTransform YellowStrip;

	private void Awake () {
		Inst = this;
	}

	internal void MoveStrips(float from, float to){
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", from, "to", to, "time", 1, "easetype", iTween.EaseType.easeOutExpo, "ignoretimescale", true,"onupdate","OnMoveStrips","onupdatetarget",this.gameObject));
	}

	/// <summary>
	/// iTween calls this by name on each update, so renaming it stops the strips moving.
	/// </summary>
	private void OnMoveStrips( float val ){

		Vector2 tmpPos;

		tmpPos = BlueStrip.anchoredPosition;
		tmpPos.x = val * -1 ;
		BlueStrip.anchoredPosition = tmpPos;

		tmpPos = YellowStrip.anchoredPosition;
		tmpPos.x = val;
		YellowStrip.anchoredPosition = tmpPos;
	}
}
