using UnityEngine;

/// <summary>
/// The computer's cue ball spot behind a target ball, distance away from it; isBallTracked is true
/// while a ball blocks the spot.
/// </summary>
public class BallPosDecider : MonoBehaviour {

	internal float distance;
	internal bool isBallTracked = false;

	void OnTriggerStay(Collider other)
	{
		if (other.tag.Contains("Ball"))
			isBallTracked = true;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag.Contains("Ball"))
			isBallTracked = false;
	}
}
