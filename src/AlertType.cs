/*
 * Lists the kinds of alert the game can raise, from network errors and play requests to purchases
 * and rewards.
 */
using UnityEngine;

public enum AlertType {
	Delete,
	Block,
	Reject,
	Rejoin,
	BackToLobby,
	Login,
	PlayReq,
	ChatMsg,
	Busy,
	CanclePlayReq,
	feedback,
	invite,
    MyNWError,
    OppNwError,
    MyNWErrorINTable,
	OppNWErrorINTable,
    report,
    NameValidation,
    MissingPER,
	Purchase,
	Restore,
	RemoveAds,
	EnoughCoin,
	FreeCoin,
	Reward,
	Watchvideo,
	NoVideo,
	CheckYourInternetConnection,
}
