using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The result screen at the end of a match.
/// </summary>
public class GameResult : MonoBehaviour {

	public static GameResult Inst;

	internal bool IsWinScreenOpen = false;

	[SerializeField]
	private GameObject ResultScreen;
	[SerializeField]
	private Text WinnerName_txt, Msg_txt;
	/// <summary>
	/// The match screen's name texts, Player1's first, so the winner reads as the match shows it.
	/// </summary>
	[SerializeField]
	private Text[] PlayerName_txt;

	void Awake()
	{
		Inst = this;
	}

	/// <summary>
	/// winner is "Player1" (the user) or "Player2". Against the computer a win by the user pays the
	/// pot, both stakes, into the saved balance and counts the win.
	/// </summary>
	internal void OpenWinScreen(string winner, string msg)
	{
		IsWinScreenOpen = true;
		ResultScreen.SetActive(true);
		WinnerName_txt.text = winner.Equals("Player1") ? PlayerName_txt[0].text : PlayerName_txt[1].text;
		Msg_txt.text = msg;
		if (GC.Inst.gameMode.Equals(GameMode.One2One) && winner.Equals("Player1"))
		{
			long coins = long.Parse(PlayerPrefs.GetString("UserCoin")) + long.Parse(GameData.Inst.UserTotaleBat);
			PlayerPrefs.SetString("UserCoin", coins.ToString());
			int won = int.Parse(PlayerPrefs.GetString("MatchWon")) + 1;
			PlayerPrefs.SetString("MatchWon", won.ToString());
		}
	}

	/// <summary>
	/// "Menu" goes back to the dashboard; "NewMatch" opens the stake screen against the computer,
	/// or restarts the table offline.
	/// </summary>
	public void OnClickResultButtons(string arg)
	{
		SoundManager.Inst.PlaySFX(0);
		switch (arg)
		{
		case "Menu":
			GameData.Inst.DashBoardFromGamePlay = true;
			GameData.Inst.DashBoardFromResultScreen = true;
			SceneManager.LoadScene("Menu");
			break;
		case "NewMatch":
			if (GC.Inst.gameMode.Equals(GameMode.One2One))
			{
				GameData.Inst.isFromNewMatch = true;
				SceneManager.LoadScene("Menu");
			}
			else
			{
				WhiteBall.Inst.OnclickNewGame();
			}
			break;
		}
	}
}
