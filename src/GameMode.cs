/*
 * Names the game's play modes; None is zero, so it is the default.
 */
using UnityEngine;

public enum GameMode {
    One2One = 1,
    Offline = 2,
	None = 0,
}
