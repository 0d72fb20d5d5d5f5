/*
 * Draws the robot player's aiming guide on the pool table: a cue stick, a dummy cue ball, a target
 * marker, two line renderers and a white or red ring. Each frame during the robot's turn, once the
 * balls are at rest and the cue ball is not on the grill, Update moves the dummy ball and stick
 * onto the white ball and then calls DrawLine_Robot. DrawLine_Robot sweeps the dummy ball forward
 * to find what it would hit first, places the marker there and chooses the ring colour from the
 * struck ball's number and the current group. It then fills in the lines, with a deflection leg
 * only when the shot is legal. Robot.Inst.isStickDirDecide decides whether this component's
 * visuals or Robot's stick and lines are shown. State is shared through the static Inst and the
 * WhiteBall.Inst, Robot.Inst and PotedBall.Inst singletons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoboStick : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so whichever instance ran Awake last is the one other code reaches.
	/// </summary>
	public static RoboStick Inst;
	public GameObject WhiteBall1;
	public GameObject DummyCueball_Robot;
	public GameObject StickTrans_Robot;
	public GameObject TargetPoint_Robot;

	private bool mk;
	private float rotationleft = 360f;
	private float rotationspeed = 10f;

	/// <summary>
	/// Result of the latest sweep in DrawLine_Robot, kept between frames.
	/// </summary>
	internal RaycastHit Robot_DummyCueBallHit;
	/// <summary>
	/// Reversed contact normal with y zeroed, so it lies in the table plane and points from the
	/// contact into the struck object.
	/// </summary>
	internal Vector3 normalPoint_Robot;
	internal Vector3 UpOthreBallDir_Robot;
	public Material[] material_Robot;

	/// <summary>
	/// Assigned only when a ball (not a Border or Goal collider) is hit; because the contact point
	/// is added and then subtracted, it equals normalPoint_Robot.
	/// </summary>
	internal Vector3 Cueball2otherballDir_Robot;
	internal RaycastHit RoboCueHit;

	/// <summary>
	/// Dummy-ball line: SetPosition is called on indices 0 to 2 (cue, marker, end of the deflection
	/// leg).
	/// </summary>
	private LineRenderer LRDummyBall_Robot;
	/// <summary>
	/// Target line: indices 0 and 1 only, from the struck ball's centre along the predicted push
	/// direction.
	/// </summary>
	private LineRenderer LRTargetPoint_Robot;
	public GameObject RoboStick_Mesh;

	/// <summary>
	/// Shown when the first object hit is a legal target; RedRing is shown instead when it is not.
	/// </summary>
	public Image WhiteRing;
	public Image RedRing;
	void Awake()
	{
		Inst = this;
		// Cached here so DrawLine_Robot can call SetPosition without a lookup; both objects must
		// be assigned before Awake runs.
		LRDummyBall_Robot = DummyCueball_Robot.gameObject.GetComponent<LineRenderer>();
		LRTargetPoint_Robot = TargetPoint_Robot.gameObject.GetComponent<LineRenderer>();
	}

	// Use this for initialization
	void Start()
	{
		// Shows the guide at once when the scene starts on the robot's turn with all balls at
		// rest, drawing the lines before the objects are activated.
		if (WhiteBall.Inst.isRobotTurn)
		{
			if (WhiteBall1.GetComponent<Rigidbody>().velocity.magnitude < 0.1f && WhiteBall.Inst.IsAllBallStable())
			{
				DrawLine_Robot();
				StickTrans_Robot.gameObject.SetActive(true);
				DummyCueball_Robot.gameObject.SetActive(true);
				TargetPoint_Robot.gameObject.SetActive(true);
				StickTrans_Robot.transform.forward = WhiteBall.Inst.dummyCueBall.transform.forward;
				StickTrans_Robot.transform.forward = WhiteBall.Inst.dummyCueBall.transform.forward;
			}
		}
	}

	/// <summary>
	/// Sweeps the dummy cue ball along its forward axis and, when something is hit, places the
	/// target marker, sets the ring colour and fills in both line renderers; when the sweep hits
	/// nothing, every object keeps its state from the previous call.
	/// </summary>
	void DrawLine_Robot()
	{
		// SweepTest casts the rigidbody's collider shape up to 100 units without moving it, so the
		// contact is where the ball's surface would touch, not where its centre line would.
		if (DummyCueball_Robot.gameObject.GetComponent<Rigidbody>().SweepTest(DummyCueball_Robot.transform.forward, out Robot_DummyCueBallHit, 100f))
		{
			// A contact normal points out of the struck surface back toward the cue ball; negating
			// it gives the direction the struck ball would be pushed.
			normalPoint_Robot = Robot_DummyCueBallHit.normal.normalized * -1;
			Vector3 Dir_Robot = (Robot_DummyCueBallHit.normal.normalized * 0.3f);
			Dir_Robot.y = 0;
			Vector3 DirPoint_Robot = Dir_Robot + Robot_DummyCueBallHit.point;
			// Debug drawing, visible only in the editor; it does not affect the lines shown in
			// game.
			Debug.DrawLine(DummyCueball_Robot.gameObject.transform.position, DirPoint_Robot, Color.blue);
			normalPoint_Robot.y = 0;
			UpOthreBallDir_Robot = normalPoint_Robot;
			Vector3 ff_Robot = DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance;
			Debug.DrawLine(transform.position, transform.position + DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, Color.black);
			// Cut angle between the aim and the push direction: 0 for a dead-centre hit, nearing
			// 90 for a thin cut. It drives the length of the predicted path below.
			float ANgle_Robot = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, normalPoint_Robot);
			// Turns the marker to face the push direction, so its up axis crossed with forward
			// gives the two sideways directions used for the deflection leg.
			TargetPoint_Robot.transform.forward = normalPoint_Robot;
			Vector3 LeftVector3_Robot = Vector3.Cross(TargetPoint_Robot.transform.forward, TargetPoint_Robot.transform.up);
			Vector3 RightVector3_Robot = Vector3.Cross(TargetPoint_Robot.transform.up, TargetPoint_Robot.transform.forward);
			// The sign of this cross product's projection on the marker's up axis shows which side
			// of the struck ball the aim passes: positive uses LeftVector3_Robot, negative
			// RightVector3_Robot. A value of exactly 0 matches neither branch, so no deflection
			// leg is drawn.
			Vector3 dir_Robot = Vector3.Cross(DummyCueball_Robot.transform.forward, normalPoint_Robot);
			float angle_Robot = Vector3.Dot(dir_Robot, TargetPoint_Robot.transform.up);
			Vector3 temp_Robot = (Robot_DummyCueBallHit.normal.normalized * 0.3f);
			temp_Robot.y = 0;
			// Length of the struck-ball path shrinks as the cut gets thinner: t = 1 - angle/90, so
			// 0° gives the full normalPoint_Robot, 45° lands halfway between it and a 0.3-unit
			// vector, and 90° or more (Lerp clamps t at 0) gives the 0.3-unit vector.
			Vector3 Resulatnt_Robot = Vector3.Lerp(TargetPoint_Robot.transform.forward * 0.3f, normalPoint_Robot, 1f - (ANgle_Robot / 90));
			Debug.DrawRay(Robot_DummyCueBallHit.point, normalPoint_Robot * 50, Color.blue);
			Vector3 TargetPoint_Robot1 = Robot_DummyCueBallHit.point + temp_Robot;
			Vector3 TarGetdISTANCE = Robot_DummyCueBallHit.point - this.transform.position;
			// The marker sits 0.3 units out from the contact point along the flattened normal, on
			// the cue ball's side of the struck object.
			TargetPoint_Robot.transform.position = Robot_DummyCueBallHit.point + temp_Robot;
			int Diceimalint;
			// Ball colliders are named by number; a name that does not parse leaves 0, which
			// passes the "<= 7" checks below.
			int.TryParse(Robot_DummyCueBallHit.collider.name, out Diceimalint);

			// While ballDecide_list is empty every hit shows the white ring, since no group is
			// owned yet.
			if (WhiteBall.Inst.ballDecide_list.Count >= 1)
			{
				if (Robot_DummyCueBallHit.collider.tag.Contains("Balls"))
				{
					// Solids: numbers 7 and below are legal, 9 and above show red, and 8 is legal
					// only once can8BallStrike_solid is set.
					if (WhiteBall.Inst.current_Turn == WhiteBall.Inst.solid)
					{
						if (Diceimalint >= 9)
						{
							WhiteRing.gameObject.SetActive(false);
							RedRing.gameObject.SetActive(true);
						}
						if (Diceimalint <= 7)
						{
							RedRing.gameObject.SetActive(false);
							WhiteRing.gameObject.SetActive(true);
						}

						if (Diceimalint == 8)
						{
							if (WhiteBall.Inst.can8BallStrike_solid)
							{
								RedRing.gameObject.SetActive(false);
								WhiteRing.gameObject.SetActive(true);
							}
							else
							{
								WhiteRing.gameObject.SetActive(false);
								RedRing.gameObject.SetActive(true);
							}
						}
					}
					else if (WhiteBall.Inst.current_Turn == WhiteBall.Inst.stripes)
					{
						// Stripes mirror the solids rule: 7 and below are red, 9 and above white,
						// and 8 depends on can8BallStrike_stripes.
						if (Diceimalint <= 7)
						{
							WhiteRing.gameObject.SetActive(false);
							RedRing.gameObject.SetActive(true);
						}
						if (Diceimalint >= 9)
						{
							RedRing.gameObject.SetActive(false);
							WhiteRing.gameObject.SetActive(true);
						}

						if (Diceimalint == 8)
						{
							if (WhiteBall.Inst.can8BallStrike_stripes)
							{
								RedRing.gameObject.SetActive(false);
								WhiteRing.gameObject.SetActive(true);
							}
							else
							{
								WhiteRing.gameObject.SetActive(false);
								RedRing.gameObject.SetActive(true);
							}
						}
					}
				}
				else
				{
					// A hit on anything not tagged as a ball, such as a cushion, shows the white
					// ring.
					RedRing.gameObject.SetActive(false);
					WhiteRing.gameObject.SetActive(true);
				}
			}
			else
			{
				RedRing.gameObject.SetActive(false);
				WhiteRing.gameObject.SetActive(true);
			}

			// Cushion or pocket hit: no ball is pushed, so the dummy line folds back from the
			// marker to the cue ball and the target line runs between the same two points. All
			// points are raised to y = 1.
			if (Robot_DummyCueBallHit.collider.name.Contains("Border") || Robot_DummyCueBallHit.collider.name.Contains("Goal"))
			{
				Vector3 CueBall_position_Robot = WhiteBall.Inst.gameObject.transform.position;
				Vector3 TargetPoint_position_Robot = TargetPoint_Robot.transform.position;
				CueBall_position_Robot.y = 1;
				TargetPoint_position_Robot.y = 1;
				LRDummyBall_Robot.SetPosition(0, CueBall_position_Robot);
				LRDummyBall_Robot.SetPosition(1, TargetPoint_position_Robot);
				LRDummyBall_Robot.SetPosition(2, CueBall_position_Robot);
				LRTargetPoint_Robot.SetPosition(0, TargetPoint_position_Robot);
				LRTargetPoint_Robot.SetPosition(1, CueBall_position_Robot);
			}
			else
			{
				Cueball2otherballDir_Robot = (Robot_DummyCueBallHit.point + normalPoint_Robot) - Robot_DummyCueBallHit.point;
				// Provisional target line from the struck ball's centre; most branches below
				// overwrite it with the same line at y = 1 or with a folded one.
				LRTargetPoint_Robot.SetPosition(0, Robot_DummyCueBallHit.collider.gameObject.transform.position);
				LRTargetPoint_Robot.SetPosition(1, Robot_DummyCueBallHit.collider.gameObject.transform.position + Resulatnt_Robot);


				Vector3 ballCenter_Robot = Robot_DummyCueBallHit.collider.gameObject.transform.position;
				Vector3 Lineddir_Robot = Resulatnt_Robot;
				ballCenter_Robot.y = 1;
				// With no group decided, every ball is treated as legal and gets the full path
				// drawing.
				if (!WhiteBall.Inst.isBallDecide)
				{
					LRTargetPoint_Robot.SetPosition(0, ballCenter_Robot);
					LRTargetPoint_Robot.SetPosition(1, ballCenter_Robot + Lineddir_Robot);
					if (angle_Robot > 0)
					{
						// The deflection leg's length follows the angle between the aim and the
						// sideways vector. For example, 60° gives t = 1 - 60/90 ≈ 0.33, so the leg
						// reaches a third of the way to 2 units (about 0.67 units); 90° or more
						// gives zero length.
						float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, LeftVector3_Robot);
						float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
						Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot, Color.yellow);
						Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot * 2f, ANgle_Robot2);
						Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
						Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
						Vector3 LListeppos1 = LListeppos;

						DummyCueballpos.y = 1;
						TargetPointpos.y = 1;
						LListeppos1.y = 1;
						// Three-point path: cue ball, then marker, then deflection tip, all at y =
						// 1 so the line draws at one height above the table.
						LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
						LRDummyBall_Robot.SetPosition(1, TargetPointpos);
						LRDummyBall_Robot.SetPosition(2, LListeppos1);
					}
					else if (angle_Robot < 0)
					{
						// Mirror of the left-side case, using the right-pointing perpendicular for
						// a hit on the other side.
						float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, RightVector3_Robot);
						float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
						Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot, Color.yellow);
						Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot * 2f, ANgle_Robot2);
						Vector3 DummyCueballpos1 = DummyCueball_Robot.transform.position;
						Vector3 TargetPointpos1 = TargetPoint_Robot.transform.position;
						Vector3 LListeppos2 = LListeppos;
						DummyCueballpos1.y = 1;
						TargetPointpos1.y = 1;
						LListeppos2.y = 1;
						LRDummyBall_Robot.SetPosition(0, DummyCueballpos1);
						LRDummyBall_Robot.SetPosition(1, TargetPointpos1);
						LRDummyBall_Robot.SetPosition(2, LListeppos2);
					}
				}
				else if (WhiteBall.Inst.current_Turn == WhiteBall.Inst.solid)
				{
					// A solids player aiming at a stripe: the guide shows only a folded line back
					// to the cue, with no deflection leg and no push line from the ball.
					if (Diceimalint >= 9)
					{
						Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
						Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
						DummyCueballpos.y = 1;
						TargetPointpos.y = 1;
						LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
						LRDummyBall_Robot.SetPosition(1, TargetPointpos);
						LRDummyBall_Robot.SetPosition(2, DummyCueballpos);
						LRTargetPoint_Robot.SetPosition(0, TargetPointpos);
						LRTargetPoint_Robot.SetPosition(1, DummyCueballpos);
					}

					// A legal solid gets the same push line and deflection leg as the undecided
					// case.
					if (Diceimalint <= 7)
					{
						LRTargetPoint_Robot.SetPosition(0, ballCenter_Robot);
						LRTargetPoint_Robot.SetPosition(1, ballCenter_Robot + Lineddir_Robot);
						if (angle_Robot > 0)
						{
							float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, LeftVector3_Robot);
							float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
							Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot * 2f, ANgle_Robot2);
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							Vector3 LListeppos1 = LListeppos;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LListeppos1.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, LListeppos1);
						}
						else if (angle_Robot < 0)
						{
							float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, RightVector3_Robot);
							float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
							Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot, Color.yellow);
							Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot * 2f, ANgle_Robot2);
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							Vector3 LListeppos1 = LListeppos;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LListeppos1.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, LListeppos1);
						}
					}

					// The 8 ball is drawn as legal only when can8BallStrike_solid allows it;
					// otherwise it gets the folded line like a wrong-group ball.
					if (Diceimalint == 8)
					{
						if (WhiteBall.Inst.can8BallStrike_solid)
						{
							LRTargetPoint_Robot.SetPosition(0, ballCenter_Robot);
							LRTargetPoint_Robot.SetPosition(1, ballCenter_Robot + Lineddir_Robot);
							if (angle_Robot > 0)
							{
								float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, LeftVector3_Robot);
								float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
								Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot, Color.yellow);
								Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot * 2f, ANgle_Robot2);
								Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
								Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
								Vector3 LListeppos1 = LListeppos;
								DummyCueballpos.y = 1;
								TargetPointpos.y = 1;
								LListeppos1.y = 1;
								LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
								LRDummyBall_Robot.SetPosition(1, TargetPointpos);
								LRDummyBall_Robot.SetPosition(2, LListeppos1);
							}
							else if (angle_Robot < 0)
							{
								float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, RightVector3_Robot);
								float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
								Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot, Color.yellow);
								Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot * 2f, ANgle_Robot2);
								Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
								Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
								Vector3 LListeppos1 = LListeppos;
								DummyCueballpos.y = 1;
								TargetPointpos.y = 1;
								LListeppos1.y = 1;
								LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
								LRDummyBall_Robot.SetPosition(1, TargetPointpos);
								LRDummyBall_Robot.SetPosition(2, LListeppos1);
							}
						}
						else
						{
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, DummyCueballpos);
							LRTargetPoint_Robot.SetPosition(0, TargetPointpos);
							LRTargetPoint_Robot.SetPosition(1, DummyCueballpos);
						}
					}
				}
				else if (WhiteBall.Inst.current_Turn == WhiteBall.Inst.stripes)
				{
					// A stripes player aiming at a solid (or at a ball whose name did not parse,
					// which reads as 0) gets the folded line only.
					if (Diceimalint <= 7)
					{
						Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
						Vector3 TargetPointpos = TargetPoint_Robot.transform.position;

						DummyCueballpos.y = 1;
						TargetPointpos.y = 1;
						LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
						LRDummyBall_Robot.SetPosition(1, TargetPointpos);
						LRDummyBall_Robot.SetPosition(2, DummyCueballpos);
						LRTargetPoint_Robot.SetPosition(0, TargetPointpos);
						LRTargetPoint_Robot.SetPosition(1, DummyCueballpos);
					}
					// A legal stripe gets the full push line and deflection leg.
					if (Diceimalint >= 9)
					{
						LRTargetPoint_Robot.SetPosition(0, ballCenter_Robot);
						LRTargetPoint_Robot.SetPosition(1, ballCenter_Robot + Lineddir_Robot);
						if (angle_Robot > 0)
						{
							float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, LeftVector3_Robot);
							float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
							Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot, Color.yellow);
							Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot * 2f, ANgle_Robot2);
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							Vector3 LListeppos1 = LListeppos;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LListeppos1.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, LListeppos1);
						}
						else if (angle_Robot < 0)
						{
							float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, RightVector3_Robot);
							float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
							Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot, Color.yellow);
							Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot * 2f, ANgle_Robot2);
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							Vector3 LListeppos1 = LListeppos;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LListeppos1.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, LListeppos1);
						}
					}

					// The 8 ball for stripes follows can8BallStrike_stripes in the same way as the
					// solids case.
					if (Diceimalint == 8)
					{
						if (WhiteBall.Inst.can8BallStrike_stripes)
						{
							LRTargetPoint_Robot.SetPosition(0, ballCenter_Robot);
							LRTargetPoint_Robot.SetPosition(1, ballCenter_Robot + Lineddir_Robot);
							if (angle_Robot > 0)
							{
								float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, LeftVector3_Robot);
								float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
								Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot, Color.yellow);
								Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + LeftVector3_Robot * 2f, ANgle_Robot2);
								Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
								Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
								Vector3 LListeppos1 = LListeppos;
								DummyCueballpos.y = 1;
								TargetPointpos.y = 1;
								LListeppos1.y = 1;
								LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
								LRDummyBall_Robot.SetPosition(1, TargetPointpos);
								LRDummyBall_Robot.SetPosition(2, LListeppos1);
							}
							else if (angle_Robot < 0)
							{
								float ANgle_Robot1 = Vector3.Angle(DummyCueball_Robot.transform.forward * Robot_DummyCueBallHit.distance, RightVector3_Robot);
								float ANgle_Robot2 = 1f - (ANgle_Robot1 / 90);
								Debug.DrawLine(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot, Color.yellow);
								Vector3 LListeppos = Vector3.Lerp(TargetPoint_Robot.transform.position, TargetPoint_Robot.transform.position + RightVector3_Robot * 2f, ANgle_Robot2);
								Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
								Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
								Vector3 LListeppos1 = LListeppos;
								DummyCueballpos.y = 1;
								TargetPointpos.y = 1;
								LListeppos1.y = 1;
								LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
								LRDummyBall_Robot.SetPosition(1, TargetPointpos);
								LRDummyBall_Robot.SetPosition(2, LListeppos1);
							}
						}
						else
						{
							Vector3 DummyCueballpos = DummyCueball_Robot.transform.position;
							Vector3 TargetPointpos = TargetPoint_Robot.transform.position;
							DummyCueballpos.y = 1;
							TargetPointpos.y = 1;
							LRDummyBall_Robot.SetPosition(0, DummyCueballpos);
							LRDummyBall_Robot.SetPosition(1, TargetPointpos);
							LRDummyBall_Robot.SetPosition(2, DummyCueballpos);
							LRTargetPoint_Robot.SetPosition(0, TargetPointpos);
							LRTargetPoint_Robot.SetPosition(1, DummyCueballpos);
						}
					}
				}
			}
		}
	}
	// Update is called once per frame
	void Update()
	{
		// Runs every frame, so the guide follows any rotation of the dummy ball as the robot aims.
		if (WhiteBall.Inst.isRobotTurn)
		{
			// Requires the cue ball to be nearly still (speed under 0.1), every ball to be stable
			// and the cue ball not to be on the grill before the guide is drawn.
			if (WhiteBall1.GetComponent<Rigidbody>().velocity.magnitude < 0.1f && // if the ball is not moving and the ball is not on the grill and all the balls are stop
				WhiteBall.Inst.IsAllBallStable() && !PotedBall.Inst.isWhiteBallOnGrill)
			{
				// The dummy ball and stick are moved onto the cue ball before DrawLine_Robot, so
				// the sweep starts from this frame's cue position.
				DummyCueball_Robot.transform.localPosition = WhiteBall.Inst.transform.localPosition;
				StickTrans_Robot.transform.position = WhiteBall.Inst.gameObject.transform.position;
				// The stick takes its direction from the dummy ball, whose rotation is not set in
				// this component.
				StickTrans_Robot.transform.forward = DummyCueball_Robot.transform.forward;
				DrawLine_Robot();
				// Once the robot has settled on a direction, this component's stick and lines are
				// shown and Robot's stick mesh and two line renderers are hidden; before that the
				// two sets are swapped.
				if (Robot.Inst.isStickDirDecide)
				{
					StickTrans_Robot.gameObject.SetActive(true);
					DummyCueball_Robot.gameObject.SetActive(true);
					TargetPoint_Robot.gameObject.SetActive(true);
					RoboStick_Mesh.GetComponent<MeshRenderer>().enabled = true;
					Robot.Inst.StickToHide.GetComponent<MeshRenderer>().enabled = false;
					Robot.Inst.CueBallToHide.GetComponent<LineRenderer>().enabled = false;
					Robot.Inst.TargetPointToHide.GetComponent<LineRenderer>().enabled = false;
				}
				else
				{
					RoboStick_Mesh.GetComponent<MeshRenderer>().enabled = false;
					StickTrans_Robot.gameObject.SetActive(false);
					DummyCueball_Robot.gameObject.SetActive(false);
					TargetPoint_Robot.gameObject.SetActive(false);
					Robot.Inst.StickToHide.GetComponent<MeshRenderer>().enabled = true;
					Robot.Inst.CueBallToHide.GetComponent<LineRenderer>().enabled = true;
					Robot.Inst.TargetPointToHide.GetComponent<LineRenderer>().enabled = true;
				}
			}
			else
            {
				// While balls are moving or the cue ball is on the grill, this component's visuals
				// are hidden; Robot's objects are not changed on this path.
				RoboStick_Mesh.GetComponent<MeshRenderer>().enabled = false;
				StickTrans_Robot.gameObject.SetActive(false);
				DummyCueball_Robot.gameObject.SetActive(false);
				TargetPoint_Robot.gameObject.SetActive(false);
			}
		}
        else
        {
			// Outside the robot's turn, the robot guide is kept hidden every frame.
			RoboStick_Mesh.GetComponent<MeshRenderer>().enabled = false;
			StickTrans_Robot.gameObject.SetActive(false);
			DummyCueball_Robot.gameObject.SetActive(false);
			TargetPoint_Robot.gameObject.SetActive(false);
		}
	}
}
