/*
 * Contract for handling a button press identified by a string id.
 */
using UnityEngine;

public interface ICellAction {
	void BtnAction(string BtnId);
}
