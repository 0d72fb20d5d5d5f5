/*
 * Contract whose implementer handles a success notice carrying a string.
 */
using UnityEngine;

public interface IActionResponse {
	void OnSuccess(string ev);
}
