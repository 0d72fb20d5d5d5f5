using UnityEngine;

/// <summary>
/// One avatar on the profile screen, made from UI_Header.Avtar_prefab.
/// </summary>
public class AvtarCell : MonoBehaviour, ICellAction {

	internal int Index;

	public void BtnAction(string BtnId)
	{
		Profile.Inst.SelectAvtar(Index);
	}
}
