/*
 * Represents one selectable table or cue-stick cell in the customization list. A click reads the
 * stored catalogue to decide whether Buy or Save is enabled, then records this cell as the current
 * selection on PlayerCustomization. It then broadcasts its name so every subscribed cell either
 * pulses or resets. A cell disables its button when its visible price exceeds the player's coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class PattenCell : MonoBehaviour {

	public Image table_racketImage;
	public Button _button;
	public Text idSmall;
	public Text id;
	public Text priseTxt;
	public GameObject PriseObj;
	RectTransform rect;

	internal int Index;
	internal long value;
	public static char[] trim_char_arry = new char[]{'"'};
	void Awake()
	{
		rect = GetComponent<RectTransform>();
	}

    // Use this for initialization
    void Start () {
		// Subscribed in Start and removed in OnDestroy, so only cells that have started receive
		// the broadcasts.
		PoolEventManager.OnDisableCellsPC +=DisableCell;
		PoolEventManager.OnDeSelectCellsPC +=OnDeselect;
	}
	void OnDestroy()
	{
		PoolEventManager.OnDisableCellsPC -=DisableCell;
		PoolEventManager.OnDeSelectCellsPC -=OnDeselect;
	}
	public void OnClick()
	{  
		if(!PlayerCustomization.Inst.isScrollOff)
		{
		SoundManager.Inst.PlaySFX(0);
		string current = PlayerPrefs.GetString("Customization");
		JSONObject currentobj = new JSONObject(current);
		JSONObject list = currentobj.GetField("data").GetField("list");

		// list[curselection][Index] picks this cell's catalogue entry. The quotes are trimmed so
		// bool.Parse sees a bare true or false.
		bool anyOneIspurchase = bool.Parse(list[PlayerCustomization.Inst.curselection][Index].GetField("isPurchase").ToString().Trim(trim_char_arry));
		int isTrueIndex = PlayerCustomization.Inst.curselection;

		if(anyOneIspurchase)
		{
			PlayerCustomization.Inst.BuyBtn.interactable = false;
			PlayerCustomization.Inst.SaveBtn.interactable = true;
		}
		else
		{

			PlayerCustomization.Inst.BuyBtn.interactable = true;
			PlayerCustomization.Inst.SaveBtn.interactable = false;
		}
		PlayerCustomization.Inst.OnSelectColor(Index);
		PlayerCustomization.Inst.CurSelectedCell =this.name;
		PlayerCustomization.Inst.CurCell = this;
		PlayerCustomization.Inst.CurSelectedCellIndex = Index;
		// Every subscribed cell compares this name with its own. The matching cell pulses, and the
		// others stop their tweens and return to full scale.
		PoolEventManager.DeselectCellPC(this.name);
		}
	}

	void OnSuccess(string pid)
	{
		if(this.name.Equals(pid))
		{
			PriseObj.SetActive(false);
			id.text = idSmall.text;
			idSmall.text = string.Empty;
			PlayerCustomization.Inst.UpdateStatus(Index - 1);
		}
	}

	internal void OnSelect()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",0.8f,"y",0.8f,"time",0.3f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	void OnDeselect(string val)
	{
		if(val.Equals(this.name))
		{
			OnSelect();
		}
		else
		{
				iTween.Stop(gameObject);
				rect.localScale = Vector3.one;
		}
	}

	internal void DisableCell(string prise)
	{
		// The check needs PriseObj to be visible, so a cell whose price tag is hidden, as after
		// OnSuccess, stays clickable whatever the balance.
		if(value > long.Parse(GameData.Inst.UserTotalCoin)&& PriseObj.activeInHierarchy)
		{
			_button.interactable = false;
		}
	}

}
