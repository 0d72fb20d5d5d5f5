using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the parts of the alert box prefab; UI_Header.ShowConformationMessage fills them for each
/// AlertType.
/// </summary>
public class BusyAlertBox : MonoBehaviour {

	public Text Title;
	public Text Msg;
	public GameObject OkBtn, CloseBtn, BuyNow;
	internal bool watchvideo = false;
}
