using UnityEngine;

/// <summary>
/// The help screen, opened over the settings screen that Settings.OnClickHelp scaled to zero.
/// </summary>
public class Help : MonoBehaviour {

	/// <summary>
	/// Only "close" is handled: the settings screen scales back in.
	/// </summary>
	public void OnButtonClick(string name)
	{
		switch (name)
		{
			case "close":
				SoundManager.Inst.PlaySFX(0);
				GC.Inst.ScaleObj(Settings.Inst.GetComponent<RectTransform>(), Vector3.one);
				Destroy(gameObject);
				break;
		}
	}
}
