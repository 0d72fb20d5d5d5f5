using UnityEngine;

/// <summary>
/// A spot where the cue ball may come back after a scratch; IsAnyBallTrigger is true while a ball
/// lies in its trigger.
/// </summary>
public class NewBallDecider : MonoBehaviour {

	internal bool IsAnyBallTrigger = false;

	void OnTriggerStay(Collider other)
	{
		if (other.tag.Contains("Ball"))
			IsAnyBallTrigger = true;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag.Contains("Ball"))
			IsAnyBallTrigger = false;
	}
}
