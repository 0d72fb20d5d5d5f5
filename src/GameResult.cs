using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The result screen at the end of a match.
/// </summary>
public class GameResult : MonoBehaviour {

	public static GameResult Inst;

	internal bool IsWinScreenOpen = false;

	void Awake()
	{
		Inst = this;
	}

	internal void OpenWinScreen(string winner, string msg)
	{
		IsWinScreenOpen = true;
	}
}
