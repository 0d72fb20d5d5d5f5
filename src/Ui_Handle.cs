using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ui_Handle : MonoBehaviour {

	public static Ui_Handle Inst;

	public List<Ball> collected_Ball = new List<Ball>();
	public Text ball_Decide;
	private int collected_BallNum;
	internal bool isCount = false;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// 9 and above reads as stripes, 7 and below as solids, 8 as the game ball.
	/// </summary>
	void BallDecide(int ball_Num)
	{
		if (ball_Num >= 9) {
			ball_Decide.text = "You Are Stripes";
		} else if (ball_Num <= 7) {
			ball_Decide.text = "You Are Solid";
		}
		else if (ball_Num == 8) {
			ball_Decide.text = "You are collected Game_Ball";		
		}
	}

	// Update is called once per frame
	void Update () {
		// Reads the first collected ball every frame once there is one; a name that is not a
		// number parses as 0 and shows solids.
		if (collected_Ball.Count == 0)
			return;
		int.TryParse(collected_Ball[0].gameObject.name,out collected_BallNum);
		if(isCount == true){
			BallDecide (collected_BallNum);
		}
	}	
}
