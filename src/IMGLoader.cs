using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a profile picture on the Image of its own object.
/// </summary>
public class IMGLoader : MonoBehaviour {

	internal void LoadIMG(Sprite sp)
	{
		GetComponent<Image>().sprite = sp;
	}
}
