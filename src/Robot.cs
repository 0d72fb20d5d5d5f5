/*
 * Plays the computer side of a one-to-one cue-ball game. Each frame Update refreshes the turn
 * state. Once WhiteBall reports the balls settled on a robot turn, it either fires a random
 * opening shot or turns an aiming object one small step around the cue ball. At each step, sweeps
 * and three raycasts test whether the ball in line would run on into Goal colliders; matches go
 * into tiered JSON lists, and the first strong one ends the scan. A list is then chosen by
 * priority, and RoboAddForce, invoked two seconds later, resets the shared flags and lists and
 * strikes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton MonoBehaviour whose Update holds the whole planning state machine. The boolean fields
/// are its states and the lists are its per-turn scratch data. RoboAddForce resets most of them
/// when a shot is taken, so each robot turn starts from a clean scan.
/// </summary>
public class Robot : MonoBehaviour {

    /// <summary>
    /// Set in Awake and read by other scripts as Robot.Inst. If more than one Robot wakes in the
    /// scene, the last one to run Awake replaces the others.
    /// </summary>
    public static Robot Inst;

    /// <summary>
    /// Turned to match DummyCueBall's forward during the opening shot and on every scan step, so it
    /// always shows the direction currently under test.
    /// </summary>
    public GameObject Stick;
    /// <summary>
    /// Pointed along DummyCueBall's forward when a fallback direction is drawn at random from one
    /// of the partial-match lists.
    /// </summary>
    public Transform StickTrans;

    /// <summary>
    /// DummyCueBall is the object the scan rotates, and its forward vector at the moment of a match
    /// is what gets stored as a shot's x, y and z. DummyCueBall_Robot is turned toward balls of the
    /// robot's own group while the scan passes them, and roboStick copies its facing.
    /// </summary>
    public GameObject DummyCueBall, DummyCueBall_Robot;
    /// <summary>
    /// isStickDirDecide is true while a direction is still being searched for and false once one is
    /// settled; it also decides whether the aim guides are hidden. isStickDirDecide_first lets the
    /// opening shot be set up only once, since nothing in this class sets it back to true.
    /// </summary>
    internal bool isHitBallDecide, isStickDirDecide_first = true, isStickDirDecide = true;
    /// <summary>
    /// Candidate points for the opening shot, one drawn uniformly at random. Each point's world
    /// position, flattened to y = 0, is used directly as the aiming direction, so it is the
    /// direction from the world origin toward that point, not from the cue ball.
    /// </summary>
    public List<Transform> First_RoboHitDirectionList;
    /// <summary>
    /// The entry drawn from First_RoboHitDirectionList for the opening shot.
    /// </summary>
    internal Transform First_RoboHitDirection;
    public GameObject DummyOtherBall;

    /// <summary>
    /// Copy of WhiteBall.Inst.OtherBallNormalPoint, taken whenever the two-step sweep on a
    /// robot-turn frame hits twice.
    /// </summary>
    internal Vector3 otherballnormalpoint;
    internal bool isFirstHitRobot;

    /// <summary>
    /// Names of the first and second colliders found by the two-step sweep that runs on every
    /// robot-turn frame. Both keep their last values whenever a later sweep misses.
    /// </summary>
    internal string whiteBallCollider = string.Empty, OtherBallCollider = string.Empty;

    /// <summary>
    /// Scan results as JSON objects, each holding a collider name under "ball" and the aim
    /// direction under "x", "y" and "z". SingleShotList, DoubleShotList and AfterBorderShotList
    /// hold strong matches that stop the scan. The lists ending in 2 hold looser matches, and the
    /// MyBall lists hold any own-group ball the scan crossed.
    /// </summary>
    public List<JSONObject> SingleShotList = new List<JSONObject>(), SingleShotList2 = new List<JSONObject>(),
                            AfterBorderShotList = new List<JSONObject>(), DoubleShotList = new List<JSONObject>(),
                            DoubleShotList2 = new List<JSONObject>(), AfterBorderMyBallList = new List<JSONObject>(),
                            singleMyBallList = new List<JSONObject>();

    /// <summary>
    /// Direction vectors parsed back out of the JSON lists when a fallback shot is drawn.
    /// FirstShotList2 comes from SingleShotList2, SecondShotList2 from DoubleShotList2,
    /// SingleShotMyBallList from singleMyBallList, and AfterBorderMyBallShotList from
    /// AfterBorderMyBallList.
    /// </summary>
    internal List<Vector3> FirstShotList = new List<Vector3>(), SecondShotList = new List<Vector3>(),
                          BorderShotList = new List<Vector3>(), FirstShotList2 = new List<Vector3>(),
                          SecondShotList2 = new List<Vector3>(), AfterBorderMyBallShotList = new List<Vector3>(),
                          SingleShotMyBallList = new List<Vector3>();

    /// <summary>
    /// Stick_FirstPos is forced true on every human-turn frame and arms the first angle capture.
    /// isFind latches after the capture so it happens once per turn cycle, until RoboAddForce
    /// clears it.
    /// </summary>
    bool Stick_FirstPos, isFind, isFirstIndex = true;
    /// <summary>
    /// The aiming object's local y angle in degrees, captured once the balls settle after a human
    /// turn.
    /// </summary>
    float stickStartPos;
    /// <summary>
    /// Captured the same way as stickStartPos, but armed by ForSecondDetection through
    /// isFindSecondBall; isFindSecond latches it.
    /// </summary>
    float Second_stickStartpos; bool isFindSecond;
    /// <summary>
    /// ForThirdDetection sets isFindThirdBall true and RoboAddForce sets it back to false at the
    /// end of every robot strike.
    /// </summary>
    bool isFindThirdBall; bool isThirdForce;

    /* For Stick Movement */
    public GameObject roboStick, Internal_roboStick;
    /// <summary>
    /// Path lengths taken from the sweep and raycast hits of the last recorded strong match, summed
    /// by RoboAddForce into a shot strength. The first two describe a direct shot, the next three a
    /// ball-on-ball shot, and the last three a shot off a Border collider.
    /// </summary>
    internal float distance_OtherBall, distance_Goal, distance_OtherBall2, distance_other2Other2, distance_Goal2,
                   distance_border, distance_borderToOtherBall, distance_otherBallToGoal;
    /// <summary>
    /// Tell RoboAddForce which distance group to use. The single and double flags are raised only
    /// when the chosen aim is re-checked during selection, while isBorderShot is raised as soon as
    /// a border match is recorded.
    /// </summary>
    internal bool isSingleShot, isDoubleShot, isBorderShot;

    /// <summary>
    /// Renderers switched off while the robot is still scanning, so the rotating aim is not drawn,
    /// and switched back on otherwise.
    /// </summary>
    public GameObject StickToHide, CueBallToHide, TargetPointToHide, RoboStickTrans;

    internal Transform target;
    internal float speed;

    /// <summary>
    /// Set by ForSecondDetection and cleared by ForThirdDetection and RoboAddForce. While it is
    /// set, Update captures Second_stickStartpos once the balls settle.
    /// </summary>
    bool isFindSecondBall;

    bool isIn = true;

    /// <summary>
    /// Registers the singleton in Awake, which runs before any Start or Update, so other scripts
    /// can use Robot.Inst from their own Start.
    /// </summary>
    void Awake() {
        Inst = this;
    }

    void Start() {

    }

    /// <summary>
    /// Strips every leading and trailing double-quote character, so a serialized field such as
    /// "\"12\"" compares as 12 against a raw collider name. A string with no quotes comes back
    /// unchanged, and quotes inside the string are kept.
    /// </summary>
    internal string getTrimmed(string BallName) {
        return BallName.Trim(new char[] { '\"' });
    }

    void MoveTheWhiteBall() {
    }

    void dummyRotation() {
    }

    /// <summary>
    /// Markers stepped through by RotateRoboStick. Each one is matched against the local position
    /// of the ball that the robot's dummy sweep hits.
    /// </summary>
    public List<GameObject> BallPosForStickRotation = new List<GameObject>();
    /// <summary>
    /// rotationleft counts the degrees still to turn in the current scan and starts at 360, so one
    /// scan covers a full circle. rotationspeed scales the per-frame step used near the end of the
    /// scan loop.
    /// </summary>
    float rotationleft = 360f, rotationleft2 = 360f, rotationspeed = 10f;

    /// <summary>
    /// One-shot guards for the fallback draws: IsFindDir4 to IsFindDir7 each let their list's
    /// random draw happen once. Update reaches the same fallback branch on every frame until
    /// RoboAddForce runs and sets all of them back to true.
    /// </summary>
    internal bool IsFindDir1 = true, IsFindDir2 = true, IsFindDir3 = true, IsFindDir4 = true, IsFindDir5 = true,
                  IsFindDir6 = true, IsFindDir7 = true;

    /// <summary>
    /// RotateRoboStick's state. It is true while the method is turning toward the current marker,
    /// and goes false only for the moment of handing off to the next marker.
    /// </summary>
    internal bool isDetected = true;
    /// <summary>
    /// The scan loop runs only while this is true. ForSecondDetection clears it to stop scanning,
    /// and RoboAddForce restores it.
    /// </summary>
    bool isBallFound = true;
    int multiplier = 1;

    /// <summary>
    /// Per-frame driver. It refreshes turn state and visuals and captures aim angles. Then, on a
    /// settled robot turn, it either sets up the opening shot or advances the direction scan by one
    /// step, and once the scan has settled it schedules the strike. An early return is how a scan
    /// step yields to the next frame.
    /// </summary>
    void Update() {
        // All robot behaviour is confined to the one-to-one mode; in any other mode this component
        // does nothing each frame.
        if (GC.Inst.gameMode.Equals(GameMode.One2One)) {
            // isRobotTurn is read here before it is refreshed further down, so on the frame the
            // turn changes the visuals follow one frame late. While the robot is still searching,
            // the aim guides are hidden. Once isStickDirDecide is false they show again, which
            // displays the chosen aim during the two-second wait before the strike.
            if (WhiteBall.Inst.isRobotTurn && isStickDirDecide) {
                StickToHide.GetComponent<MeshRenderer>().enabled = false;
                CueBallToHide.GetComponent<LineRenderer>().enabled = false;
                TargetPointToHide.GetComponent<LineRenderer>().enabled = false;

                // The two rings are only switched off here; nothing in this method turns them back
                // on.
                WhiteBall.Inst.WhiteRing.gameObject.SetActive(false);
                WhiteBall.Inst.RedRing.gameObject.SetActive(false);
            }
            else {
                StickToHide.GetComponent<MeshRenderer>().enabled = true;
                CueBallToHide.GetComponent<LineRenderer>().enabled = true;
                TargetPointToHide.GetComponent<LineRenderer>().enabled = true;
            }
            // A turn index of 0 is treated as the human's turn and any other value as the robot's,
            // and the power slider is only usable on the human side. Stick_FirstPos is set again
            // on every human frame, so the angle capture below stays armed until the balls stop.
            if (WhiteBall.Inst.current_Turn == 0) {
                WhiteBall.Inst.isRobotTurn = false;
                WhiteBall.Inst.mySlider.interactable = true;
                Stick_FirstPos = true;
            }
            else {
                WhiteBall.Inst.isRobotTurn = true;
                WhiteBall.Inst.mySlider.interactable = false;
            }

            // Captures the aim angle once, when the balls are reported stable, the cue ball is
            // slower than 0.1 and WhiteBall has isClickedMoveOff set. isFind then blocks repeat
            // captures until RoboAddForce clears it, even though Stick_FirstPos keeps being set
            // again.
            if (Stick_FirstPos && !isFind) {
                if (WhiteBall.Inst.IsAllBallStable()) {
                    if (WhiteBall.Inst.body.velocity.magnitude < .1f && WhiteBall.Inst.isClickedMoveOff) {
                        isFind = true;
                        Stick_FirstPos = false;
                        // localEulerAngles.y is given in degrees, normally in the range 0 up to
                        // 360.
                        stickStartPos = DummyCueBall.transform.localEulerAngles.y;
                    }
                }
            }

            // Second capture, armed by ForSecondDetection instead of by the human turn. It is
            // blocked by isFindSecond until RoboAddForce clears that flag.
            if (isFindSecondBall && !isFindSecond) {
                if (WhiteBall.Inst.IsAllBallStable()) {
                    if (WhiteBall.Inst.body.velocity.magnitude < .1f && WhiteBall.Inst.isClickedMoveOff) {
                        isFindSecond = true;
                        Second_stickStartpos = DummyCueBall.transform.localEulerAngles.y;
                    }
                }
            }

            // On every robot-turn frame, sweeps the aiming object's Rigidbody forward up to 100
            // units. It then sweeps whatever was hit along that object's own forward, and when
            // both sweeps hit it stores the two collider names and the normal point.
            if (WhiteBall.Inst.isRobotTurn) {
                if (WhiteBall.Inst.dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.dummyCueBall.forward, out WhiteBall.Inst.DummyCueBallHit, 100f)) {
                    // GetComponent<Rigidbody>() is used without a check, so this chain expects the
                    // first thing the sweep hits to carry a Rigidbody.
                    if (WhiteBall.Inst.DummyCueBallHit.collider.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.DummyCueBallHit.collider.gameObject.transform.forward, out WhiteBall.Inst.OtherBallHitPoint, 100f)) {
                        whiteBallCollider = WhiteBall.Inst.DummyCueBallHit.collider.name;
                        OtherBallCollider = WhiteBall.Inst.OtherBallHitPoint.collider.name;
                        otherballnormalpoint = WhiteBall.Inst.OtherBallNormalPoint;
                    }
                }
            }

            // Planning runs only on a robot turn, once WhiteBall reports the balls stable, the cue
            // ball is below 0.1 and PotedBall does not report it on the grill. Every condition is
            // re-read each frame, so planning pauses whenever one of them lapses and resumes from
            // the same state.
            if (WhiteBall.Inst.isRobotTurn && WhiteBall.Inst.IsAllBallStable()) {
                if (WhiteBall.Inst.body.velocity.magnitude < .1f && !PotedBall.Inst.isWhiteBallOnGrill) {

                    // While WhiteBall.Inst.isFirstStroke is false, this opening path is taken
                    // instead of the direction scan.
                    if (!WhiteBall.Inst.isFirstStroke) {

                        // The guard makes the opening setup run on one frame only. It is never set
                        // back to true here, so later frames that reach this branch do nothing.
                        if (isStickDirDecide_first) {
                            isStickDirDecide_first = false;
                            // Random.Range with integer bounds excludes its upper bound, so any
                            // index from 0 to Count - 1 can be drawn. An empty list would make the
                            // indexer throw.
                            First_RoboHitDirection = First_RoboHitDirectionList[UnityEngine.Random.Range(0, First_RoboHitDirectionList.Count)];
                            // The point's world position, not its offset from the cue ball,
                            // becomes the direction. Zeroing y keeps the aim horizontal.
                            Vector3 RoboDir = First_RoboHitDirection.position;
                            RoboDir.y = 0f;
                            // The robot's dummy and stick, the shared aiming object and the
                            // visible stick all take the same flattened direction, so the sweeps
                            // and the strike agree.
                            RoboStick.Inst.DummyCueball_Robot.transform.forward = RoboDir;
                            RoboStick.Inst.StickTrans_Robot.transform.forward = RoboDir;

                            DummyCueBall.transform.forward = RoboDir;
                            Stick.transform.forward = DummyCueBall.transform.forward;

                            // This path sets no shot flag itself, so after the two-second delay
                            // RoboAddForce takes its fixed-strength branch.
                            Invoke("RoboAddForce", 2f);
                        }
                    }
                    else {
                        // Scanning waits while the cue ball can still be moved; BallMove clears
                        // isBallMoveable and so lets the scan start.
                        if (!WhiteBall.Inst.isBallMoveable) {

                            #region 15-09-2017

                            // Runs at most one step per frame. Each pass returns when the sweep
                            // misses, returns after turning the aim a little, or sets
                            // isStickDirDecide false. Every continue below re-tests this condition
                            // and leaves the loop at once, so the scan ends on the frame a strong
                            // match is found, with the aim left exactly on that direction.
                            while (isStickDirDecide && isBallFound) {
                                // With nothing within 100 units ahead, the frame ends without
                                // turning. The aim stays put and the same direction is tried again
                                // next frame.
                                if (!WhiteBall.Inst.dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.dummyCueBall.forward, out WhiteBall.Inst.DummyCueBallHit, 100f)) {
                                    return;
                                }
                                // The tag test uses Contains, so any tag that includes "Balls"
                                // counts as a ball.
                                if (WhiteBall.Inst.DummyCueBallHit.collider.tag.Contains("Balls")) {
                                    int ballId;
                                    // Ball identity comes from the collider's name. A name that is
                                    // not an integer leaves ballId at 0, which passes both the !=
                                    // 8 and the <= 7 tests below.
                                    int.TryParse(WhiteBall.Inst.DummyCueBallHit.collider.name, out ballId);

                                    #region for single shot without ball decide

                                    // Three rays of up to 50 units each: one from the struck
                                    // ball's centre along WhiteBall.Inst.normalPoint, used as a
                                    // direction, and one from each of Dummy_Left and Dummy_Right
                                    // along their forward. All three must hit. With &&, a failed
                                    // ray skips the remaining casts and the whole single-shot
                                    // check for this step.
                                    if (Physics.Raycast(WhiteBall.Inst.DummyCueBallHit.collider.gameObject.transform.position, WhiteBall.Inst.normalPoint, out WhiteBall.Inst.Dummy_CenterHitPoint, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.Dummy_Left.transform.position, WhiteBall.Inst.Dummy_Left.transform.forward, out WhiteBall.Inst.Dummy_LeftHitPoint, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.Dummy_Right.transform.position, WhiteBall.Inst.Dummy_Right.transform.forward, out WhiteBall.Inst.Dummy_RightHitPoint, 50f)) {

                                        // Without a decided ball group, any ball except the 8 is a
                                        // target.
                                        if (!WhiteBall.Inst.isBallDecide) {
                                            if (ballId != 8) {
                                                // Strongest case: all three rays hit colliders whose
                                                // names contain "Goal". The direction is recorded,
                                                // the distances are kept for the strike strength,
                                                // and the scan stops on this step.
                                                if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                                    // For this list only the count matters later.
                                                    // Selection re-tests the current aim, which is still
                                                    // this direction, instead of parsing x, y and z back
                                                    // out.
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    SingleShotList.Add(obj);

                                                    // Kept for RoboAddForce: how far the cue sweep ran
                                                    // before touching the ball, and how far the centre
                                                    // ray ran from that ball to the Goal collider.
                                                    distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                    // Clearing isStickDirDecide ends the scan. On the
                                                    // following frames the loop is skipped and Update
                                                    // goes straight to shot selection.
                                                    isStickDirDecide = false;
                                                    // The loop condition is now false, so continue
                                                    // leaves the loop. The double and border checks for
                                                    // this step are skipped.
                                                    continue;
                                                }
                                                // Tag cases use collider tags rather than names.
                                                // String.Contains("Goal") is also true for a
                                                // "GoalBorder" tag, so here the centre and left tags
                                                // may be either, while the right must contain
                                                // "GoalBorder". Cases are tried in order and the
                                                // first match wins, so tags GoalBorder, GoalBorder,
                                                // GoalBorder are caught by this first case.
                                                if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                    // The numbered messages show in the console which
                                                    // tag case stopped the scan.
                                                    Debug.Log("in the single shot list without BAll Decide>>>>>>>1");
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    SingleShotList.Add(obj);

                                                    distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Mirror of the previous case: the left ray must hit
                                                // a GoalBorder tag, while the centre and right need
                                                // only contain "Goal".
                                                if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                    Debug.Log("in the single shot list without BAll Decide>>>>>>>2");
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    SingleShotList.Add(obj);

                                                    distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Centre and left on GoalBorder tags, right on any
                                                // tag containing "Goal"; reached only if every
                                                // earlier case failed.
                                                if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                    Debug.Log("in the single shot list without BAll Decide>>>>>>>3");
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    SingleShotList.Add(obj);

                                                    distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Centre and right on GoalBorder tags, left on any
                                                // tag containing "Goal".
                                                if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                    Debug.Log("in the single shot list without BAll Decide>>>>>>>4");
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    SingleShotList.Add(obj);

                                                    distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                    isStickDirDecide = false;
                                                    continue;
                                                }

                                                // Looser name test. The expression is true whenever
                                                // the left or the right ray's collider name contains
                                                // "Goal", because each AND term already implies one
                                                // of the two single terms. A centre hit on its own
                                                // is not enough.
                                                if ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                    (WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                   ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                    (WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                    // The x, y and z stored here are what the fallback
                                                    // draw later parses back into an aim.
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);
                                                    // Loose matches do not stop the scan, so one entry
                                                    // is appended on every step while a side ray stays
                                                    // on such a collider. At 60 frames per second and
                                                    // 0.25 degrees per step, a window two degrees wide
                                                    // adds about eight entries.
                                                    SingleShotList2.Add(obj);
                                                }
                                            }
                                        }
                                        else {
                                            // With a decided group and solid equal to 1, targets
                                            // are ids up to 7 until can8BallStrike_solid turns
                                            // true; after that only id 8 qualifies.
                                            if (WhiteBall.Inst.solid == 1) {
                                                if (!WhiteBall.Inst.can8BallStrike_solid) {
                                                    #region hit all the my/required color balls

                                                    // ballId <= 7 also admits the 0 that a non-numeric
                                                    // collider name produces.
                                                    if (ballId <= 7) {
                                                        // Same all-names test as in the undecided case,
                                                        // limited to the solid group. A hit stops the scan
                                                        // with this ball's distances kept.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases for the solid group, in the same order
                                                        // and with the same Contains behaviour. Whichever
                                                        // fits first ends the scan.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            Debug.Log("in the single shot list with BAll Decide SOLID     >>>>>>>1");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Left ray on a GoalBorder tag, centre and right on
                                                        // any tag containing "Goal".
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            Debug.Log("in the single shot list with BAll Decide SOLID     >>>>>>>2");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Centre and left on GoalBorder tags, right on any
                                                        // tag containing "Goal".
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            Debug.Log("in the single shot list with BAll Decide SOLID     >>>>>>>3");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Centre and right on GoalBorder tags, left on any
                                                        // tag containing "Goal".
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            Debug.Log("in the single shot list with BAll Decide SOLID >>>>>>>4");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Own-group ball with either side ray on a name
                                                        // containing "Goal". It is kept in SingleShotList2
                                                        // as a looser candidate and the scan goes on.
                                                        if ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList2.Add(obj);
                                                        }

                                                        // Every own-group ball the scan crosses is noted
                                                        // here as a last-resort target, whatever the rays
                                                        // hit. The ball stays in the sweep for many
                                                        // consecutive steps and only the newest entry is
                                                        // compared, so each crossing stores just the
                                                        // direction of the first step that touched it.
                                                        if (singleMyBallList.Count >= 1) {
                                                            // The stored name is read back through JSONObject
                                                            // and trimmed of double quotes before it is compared
                                                            // with the raw collider name.
                                                            string trimedid = getTrimmed(singleMyBallList[singleMyBallList.Count - 1].GetField("ball").ToString());
                                                            // This is a substring test, not equality: the new
                                                            // name is skipped whenever it contains the newest
                                                            // entry's name.
                                                            if (!WhiteBall.Inst.DummyCueBallHit.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                singleMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            // An empty list takes the first own-group ball
                                                            // without comparison.
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            singleMyBallList.Add(obj);
                                                        }
                                                    }

                                                    #endregion
                                                }
                                                else {
                                                    // Once can8BallStrike_solid is true only ball 8 is a
                                                    // target. It goes through the same strong, loose and
                                                    // own-ball tests as the group's balls did.
                                                    if (ballId == 8) {
                                                        // A strong match on the 8 ends the scan like any
                                                        // other single shot, and its distances feed the
                                                        // strike strength.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases for the 8, in the usual order with the
                                                        // first match winning.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Loose match on the 8, stored for the fallback
                                                        // draw.
                                                        if ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList2.Add(obj);
                                                        }

                                                        // The 8 is also noted as an own-ball fallback and
                                                        // deduplicated against the newest entry in the same
                                                        // way.
                                                        if (singleMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(singleMyBallList[singleMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.DummyCueBallHit.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                singleMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            singleMyBallList.Add(obj);
                                                        }
                                                    }
                                                }
                                            }

                                            // Checked on its own rather than as an else of the
                                            // solid block, so the stripes tests run on every step
                                            // regardless of the solid outcome.
                                            if (WhiteBall.Inst.stripes == 1) {
                                                // With stripes equal to 1, targets are ids 9 and
                                                // above until can8BallStrike_stripes turns true;
                                                // after that only the 8 counts.
                                                if (!WhiteBall.Inst.can8BallStrike_stripes) {

                                                    #region hit all the my/required color balls

                                                    // Unlike the solid side, the 0 from a non-numeric
                                                    // name never qualifies here.
                                                    if (ballId >= 9) {
                                                        // Strong all-names match on a stripe. Recording it
                                                        // ends the scan with this ball's distances.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Stripe tag cases. Each logs its own numbered
                                                        // message before recording, which tells which case
                                                        // fired.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            Debug.Log("in the single shot list with BAll Decide Stripes >>>>>>>1");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            Debug.Log("in the single shot list with BAll Decide Stripes >>>>>>>2");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            Debug.Log("in the single shot list with BAll Decide Stripes >>>>>>>3");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            Debug.Log("in the single shot list with BAll Decide Stripes >>>>>>>4");
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Side-ray loose match on a stripe, kept in
                                                        // SingleShotList2 without stopping the scan.
                                                        if ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList2.Add(obj);
                                                        }

                                                        // Stripe balls crossed by the scan are noted as
                                                        // last-resort targets, one entry per crossing.
                                                        if (singleMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(singleMyBallList[singleMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.DummyCueBallHit.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                singleMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            singleMyBallList.Add(obj);
                                                        }
                                                    }

                                                    #endregion
                                                }
                                                else {
                                                    // The 8-ball stage for the stripes side, running the
                                                    // same tests as the solid side's 8-ball block.
                                                    if (ballId == 8) {
                                                        // A strong match on the 8 ends the scan with its
                                                        // distances kept.
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList.Add(obj);

                                                            distance_OtherBall = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_Goal = WhiteBall.Inst.Dummy_CenterHitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Loose match on the 8 from the stripes side.
                                                        if ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           ((WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) ||
                                                            (WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            SingleShotList2.Add(obj);
                                                        }

                                                        // Own-ball note for the 8, deduplicated against the
                                                        // newest entry.
                                                        if (singleMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(singleMyBallList[singleMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.DummyCueBallHit.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                singleMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            singleMyBallList.Add(obj);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    #endregion

                                    // Ball-on-ball check. It sweeps the struck ball's Rigidbody
                                    // along that ball's own forward axis for up to 100 units and
                                    // continues only if the next thing hit is also tagged as a
                                    // ball. It runs whether or not the single-shot rays above hit,
                                    // as long as no single case ended the step.
                                    if (WhiteBall.Inst.DummyCueBallHit.collider.gameObject.GetComponent<Rigidbody>().
                                        SweepTest(WhiteBall.Inst.DummyCueBallHit.collider.gameObject.transform.forward, out WhiteBall.Inst.OtherBallHitPoint, 100f) &&
                                        WhiteBall.Inst.OtherBallHitPoint.collider.tag.Contains("Balls")) {
                                        int otherBallId;
                                        // Same parsing rule as for the first ball: a non-numeric
                                        // name gives 0.
                                        int.TryParse(WhiteBall.Inst.OtherBallHitPoint.collider.name, out otherBallId);

                                        #region for double shot without ball decide

                                        // Three rays of up to 50 units for the second ball: from
                                        // its centre along WhiteBall.Inst.OtherBallNormalPoint,
                                        // and from finalDummyObject_Left and
                                        // finalDummyObject_Right along their forward. All three
                                        // must hit.
                                        if (Physics.Raycast(WhiteBall.Inst.OtherBallHitPoint.collider.gameObject.transform.position, WhiteBall.Inst.OtherBallNormalPoint, out WhiteBall.Inst.finalhitPoint, 50f) &&
                                            Physics.Raycast(WhiteBall.Inst.finalDummyObject_Left.transform.position, WhiteBall.Inst.finalDummyObject_Left.transform.forward, out WhiteBall.Inst.finalDummyObject_LeftHitPoint, 50f) &&
                                            Physics.Raycast(WhiteBall.Inst.finalDummyObject_Right.transform.position, WhiteBall.Inst.finalDummyObject_Right.transform.forward, out WhiteBall.Inst.finalDummyObject_RightHitPoint, 50f)) {

                                            // Without a decided group, neither ball may be the 8.
                                            if (!WhiteBall.Inst.isBallDecide) {
                                                if (ballId != 8 && otherBallId != 8) {
                                                    // Strong double match on the second ball's path.
                                                    if (WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) {
                                                        // The entry stores the first ball's name, not the
                                                        // second's.
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList.Add(obj);

                                                        // distance_OtherBall2 is the cue sweep to the first
                                                        // ball, distance_other2Other2 the first ball's sweep
                                                        // to the second, and distance_Goal2 the second
                                                        // ball's centre ray to the goal.
                                                        distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                        distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                        distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                        // Ends the scan on this direction. Selection then
                                                        // re-checks it through the DoubleShotList branch.
                                                        isStickDirDecide = false;
                                                        continue;
                                                    }
                                                    // Tag cases for the double shot, in the same order
                                                    // and with the same Contains rules as the single
                                                    // ones. Any match ends the scan.
                                                    if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList.Add(obj);

                                                        distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                        distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                        distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                        isStickDirDecide = false;
                                                        continue;
                                                    }
                                                    if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                        WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList.Add(obj);

                                                        distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                        distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                        distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                        isStickDirDecide = false;
                                                        continue;
                                                    }
                                                    if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                        WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                        WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList.Add(obj);

                                                        distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                        distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                        distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                        isStickDirDecide = false;
                                                        continue;
                                                    }
                                                    if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                        WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                        WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList.Add(obj);

                                                        distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                        distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                        distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                        isStickDirDecide = false;
                                                        continue;
                                                    }

                                                    // Loose double match: true when either side ray of
                                                    // the second ball hits a name containing "Goal". It
                                                    // is stored in DoubleShotList2 without ending the
                                                    // scan.
                                                    if ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                        (WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                       ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                        (WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                        JSONObject obj = new JSONObject();
                                                        obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                        obj.AddField("x", DummyCueBall.transform.forward.x);
                                                        obj.AddField("y", DummyCueBall.transform.forward.y);
                                                        obj.AddField("z", DummyCueBall.transform.forward.z);
                                                        DoubleShotList2.Add(obj);
                                                    }
                                                }
                                            }
                                            else {
                                                // With a decided group, both balls must belong to
                                                // it. There is no 8-ball case for double shots, so
                                                // once can8BallStrike_solid is true nothing is
                                                // recorded on this side.
                                                if (WhiteBall.Inst.solid == 1 && !WhiteBall.Inst.can8BallStrike_solid) {
                                                    // Both ids must be at most 7, which the 0 from a
                                                    // non-numeric name also satisfies.
                                                    if (ballId <= 7 && otherBallId <= 7) {
                                                        // Strong double match within the solid group; ends
                                                        // the scan.
                                                        if (WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases for solid double shots, first match
                                                        // winning.
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Loose double match within the solid group.
                                                        if ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                           (WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                          ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           (WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList2.Add(obj);
                                                        }
                                                    }
                                                }
                                                // Tested independently of the solid check above.
                                                if (WhiteBall.Inst.stripes == 1 && !WhiteBall.Inst.can8BallStrike_stripes) {
                                                    // Both ids must be 9 or above.
                                                    if (ballId >= 9 && otherBallId >= 9) {
                                                        // Strong double match for stripes; ends the scan.
                                                        if (WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases for stripe double shots, first match
                                                        // winning.
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList.Add(obj);

                                                            distance_OtherBall2 = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_other2Other2 = WhiteBall.Inst.OtherBallHitPoint.distance;
                                                            distance_Goal2 = WhiteBall.Inst.finalhitPoint.distance;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Loose double match for stripes.
                                                        if ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")) ||
                                                           (WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                          ((WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") && WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) ||
                                                           (WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal")))) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            DoubleShotList2.Add(obj);
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        #endregion
                                    }
                                }

                                #region for border shot

                                // Reached only when no single or double case ended the step, and
                                // for any first hit, not just balls. The first collider's name
                                // must contain "Border". DummyTargetPointer's Rigidbody is then
                                // swept forward up to 50 units, and the sweep must hit a ball.
                                if (WhiteBall.Inst.DummyCueBallHit.collider.name.Contains("Border") &&
                                    WhiteBall.Inst.DummyTargetPointer.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.DummyTargetPointer.transform.forward, out WhiteBall.Inst.AfterBorderHitPoint, 50f) &&
                                    WhiteBall.Inst.AfterBorderHitPoint.collider.tag.Contains("Balls")) {
                                    int borderBallId;
                                    // The id belongs to the ball reached after the Border
                                    // collider; a non-numeric name gives 0.
                                    int.TryParse(WhiteBall.Inst.AfterBorderHitPoint.collider.name, out borderBallId);

                                    // Three rays of up to 50 units for that ball: from its centre
                                    // along AfterBorderNormalPoint, and from the AfterBorder left
                                    // and right objects along their forward.
                                    if (Physics.Raycast(WhiteBall.Inst.AfterBorderHitPoint.collider.gameObject.transform.position, WhiteBall.Inst.AfterBorderNormalPoint, out WhiteBall.Inst.AfterBorderCenterHit, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.AfterBorderDummmyObject_Left.transform.position, WhiteBall.Inst.AfterBorderDummmyObject_Left.transform.forward, out WhiteBall.Inst.AfterBorderLeftHit, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.AfterBorderDummmyObject_Right.transform.position, WhiteBall.Inst.AfterBorderDummmyObject_Right.transform.forward, out WhiteBall.Inst.AfterBorderRightHit, 50f)) {

                                        // Without a decided group, any ball except the 8
                                        // qualifies, and no loose list is kept for border shots.
                                        if (!WhiteBall.Inst.isBallDecide) {
                                            if (borderBallId != 8) {
                                                // Strong border match; this entry stores the name of
                                                // the ball reached after the Border collider.
                                                if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);

                                                    // distance_border is the cue sweep to the Border
                                                    // collider, distance_borderToOtherBall the
                                                    // DummyTargetPointer sweep to the ball, and
                                                    // distance_otherBallToGoal that ball's centre ray.
                                                    distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                    distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                    // isBorderShot is raised as soon as the match is
                                                    // recorded. RoboAddForce will use the border
                                                    // distances unless a single or double flag is also
                                                    // set.
                                                    isBorderShot = true;

                                                    AfterBorderShotList.Add(obj);
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Unlike the all-names case above, the tag cases
                                                // store DummyCueBallHit's name, which on this path
                                                // is the Border collider rather than the ball.
                                                if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);

                                                    distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                    distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                    isBorderShot = true;

                                                    AfterBorderShotList.Add(obj);
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Left ray on a GoalBorder tag, centre and right on
                                                // any tag containing "Goal".
                                                if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);

                                                    distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                    distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                    isBorderShot = true;

                                                    AfterBorderShotList.Add(obj);
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Centre and left on GoalBorder tags, right on any
                                                // tag containing "Goal".
                                                if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);

                                                    distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                    distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                    isBorderShot = true;

                                                    AfterBorderShotList.Add(obj);
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                                // Centre and right on GoalBorder tags, left on any
                                                // tag containing "Goal".
                                                if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                    WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                    WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                    JSONObject obj = new JSONObject();
                                                    obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                    obj.AddField("x", DummyCueBall.transform.forward.x);
                                                    obj.AddField("y", DummyCueBall.transform.forward.y);
                                                    obj.AddField("z", DummyCueBall.transform.forward.z);

                                                    distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                    distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                    distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                    isBorderShot = true;

                                                    AfterBorderShotList.Add(obj);
                                                    isStickDirDecide = false;
                                                    continue;
                                                }
                                            }
                                        }
                                        else {
                                            // Solid side of the border check, with the same group
                                            // rules as the direct shots.
                                            if (WhiteBall.Inst.solid == 1) {

                                                #region For Move on the same color/all balls and 8th ball

                                                // Before the 8 is allowed, only ids up to 7 qualify,
                                                // including 0 from a non-numeric name.
                                                if (!WhiteBall.Inst.can8BallStrike_solid) {
                                                    if (borderBallId <= 7) {
                                                        // Strong border match on an own-group ball; ends the
                                                        // scan.
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases, same order and first-match rule. The
                                                        // stored name is again the Border collider's.
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Own-group balls reached off a Border collider are
                                                        // kept as last-resort targets. Each new name is
                                                        // compared only with the newest entry, by substring,
                                                        // so each run of steps on one ball stores its first
                                                        // direction.
                                                        if (AfterBorderMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(AfterBorderMyBallList[AfterBorderMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.AfterBorderHitPoint.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                AfterBorderMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            AfterBorderMyBallList.Add(obj);
                                                        }

                                                    }

                                                }
                                                else {
                                                    // Once can8BallStrike_solid is true, only the 8
                                                    // reached off a Border collider counts.
                                                    if (borderBallId == 8) {
                                                        // Strong border match on the 8.
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            // Here the list is added to before the distances and
                                                            // flag are set; the order does not matter, since
                                                            // nothing in between reads them.
                                                            AfterBorderShotList.Add(obj);
                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // The 8 reached off a Border collider is also kept
                                                        // as a last-resort target.
                                                        if (AfterBorderMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(AfterBorderMyBallList[AfterBorderMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.AfterBorderHitPoint.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                AfterBorderMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            AfterBorderMyBallList.Add(obj);
                                                        }

                                                    }
                                                }


                                                #endregion

                                            }

                                            // Stripes side of the border check, run independently
                                            // of the solid block.
                                            if (WhiteBall.Inst.stripes == 1) {

                                                #region For Move on the same color/all balls and 8th ball

                                                if (!WhiteBall.Inst.can8BallStrike_stripes) {
                                                    // Ids 9 and above qualify until
                                                    // can8BallStrike_stripes is true.
                                                    if (borderBallId >= 9) {
                                                        // Strong border match on a stripe; ends the scan.
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            AfterBorderShotList.Add(obj);
                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        // Tag cases for stripes off a Border collider, first
                                                        // match winning.
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // Stripe balls reached off a Border collider, kept
                                                        // one entry per crossing.
                                                        if (AfterBorderMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(AfterBorderMyBallList[AfterBorderMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.AfterBorderHitPoint.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                AfterBorderMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            AfterBorderMyBallList.Add(obj);
                                                        }

                                                    }

                                                }
                                                else {
                                                    // With the 8 allowed for stripes, only id 8 counts
                                                    // off a Border collider.
                                                    if (borderBallId == 8) {
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            AfterBorderShotList.Add(obj);
                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                           WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }
                                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.DummyCueBallHit.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);

                                                            distance_border = WhiteBall.Inst.DummyCueBallHit.distance;
                                                            distance_borderToOtherBall = WhiteBall.Inst.AfterBorderHitPoint.distance;
                                                            distance_otherBallToGoal = WhiteBall.Inst.AfterBorderCenterHit.distance;
                                                            isBorderShot = true;

                                                            AfterBorderShotList.Add(obj);
                                                            isStickDirDecide = false;
                                                            continue;
                                                        }

                                                        // The 8 off a Border collider, kept as a last resort
                                                        // for the stripes side.
                                                        if (AfterBorderMyBallList.Count >= 1) {
                                                            string trimedid = getTrimmed(AfterBorderMyBallList[AfterBorderMyBallList.Count - 1].GetField("ball").ToString());
                                                            if (!WhiteBall.Inst.AfterBorderHitPoint.collider.name.ToString().Contains(trimedid)) {
                                                                JSONObject obj = new JSONObject();
                                                                obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                                obj.AddField("x", DummyCueBall.transform.forward.x);
                                                                obj.AddField("y", DummyCueBall.transform.forward.y);
                                                                obj.AddField("z", DummyCueBall.transform.forward.z);
                                                                AfterBorderMyBallList.Add(obj);
                                                            }
                                                        }
                                                        else {
                                                            JSONObject obj = new JSONObject();
                                                            obj.AddField("ball", WhiteBall.Inst.AfterBorderHitPoint.collider.name);
                                                            obj.AddField("x", DummyCueBall.transform.forward.x);
                                                            obj.AddField("y", DummyCueBall.transform.forward.y);
                                                            obj.AddField("z", DummyCueBall.transform.forward.z);
                                                            AfterBorderMyBallList.Add(obj);
                                                        }

                                                    }

                                                }

                                                #endregion
                                            }
                                        }
                                    }
                                }

                                #endregion

                                // While the scan passes a ball of the decided group, the visible
                                // robot stick is turned toward it. Before a group is decided this
                                // does nothing.
                                if (WhiteBall.Inst.DummyCueBallHit.collider.tag.Contains("Balls")) {
                                    int idValue;
                                    // Parsed again because ballId is scoped to the earlier block;
                                    // failure again gives 0.
                                    int.TryParse(WhiteBall.Inst.DummyCueBallHit.collider.name, out idValue);

                                    if (WhiteBall.Inst.isBallDecide) {
                                        if (WhiteBall.Inst.solid == 1 && idValue <= 7) {
                                            // dir runs from the aiming object to the struck ball's
                                            // centre.
                                            Vector3 dir = WhiteBall.Inst.DummyCueBallHit.collider.transform.position - DummyCueBall.transform.position;
                                            float step = speed * Time.deltaTime;

                                            // RotateTowards takes its angle limit in radians. 10 *
                                            // deltaTime allows about 0.17 radians, roughly 9.5
                                            // degrees, per frame at 60 fps. The magnitude limit of
                                            // 0 keeps the result the same length as the current
                                            // forward.
                                            Vector3 newDir = Vector3.RotateTowards(roboStick.transform.forward, dir, 10f * Time.deltaTime, 0f);
                                            // DrawRay is visible only in the editor's Scene view.
                                            Debug.DrawRay(roboStick.transform.position, newDir, Color.red);
                                            // The robot dummy takes the new heading and the stick
                                            // copies it, so the stick turns smoothly toward the
                                            // ball rather than snapping.
                                            DummyCueBall_Robot.transform.rotation = Quaternion.LookRotation(newDir);
                                            roboStick.transform.forward = DummyCueBall_Robot.transform.forward;
                                        }
                                        // Stripe side: the same turning applies to ids 9 and
                                        // above.
                                        if (WhiteBall.Inst.stripes == 1 && idValue >= 9) {
                                            Vector3 dir = WhiteBall.Inst.DummyCueBallHit.collider.transform.position - DummyCueBall.transform.position;
                                            float step = speed * Time.deltaTime;

                                            Vector3 newDir = Vector3.RotateTowards(roboStick.transform.forward, dir, 10f * Time.deltaTime, 0f);
                                            Debug.DrawRay(roboStick.transform.position, newDir, Color.red);
                                            DummyCueBall_Robot.transform.rotation = Quaternion.LookRotation(newDir);
                                            roboStick.transform.forward = DummyCueBall_Robot.transform.forward;
                                        }
                                    }
                                }

                                // Step size in degrees: 10 * deltaTime * 1.5, about 0.25 degrees
                                // per frame at 60 fps. A full circle over balls alone would take
                                // 1440 frames.
                                float value = rotationspeed * Time.deltaTime * 1.5f;

                                // Doubled to a factor of 3, about 0.5 degrees per frame at 60 fps,
                                // when the sweep is on a collider named with Border or Goal.
                                // Stretches with no ball in line therefore pass twice as fast.
                                if (WhiteBall.Inst.DummyCueBallHit.collider.name.Contains("Border") || WhiteBall.Inst.DummyCueBallHit.collider.name.Contains("Goal")) {
                                    value = rotationspeed * Time.deltaTime * 3f;
                                }

                                // Turns only while more than one step remains. The last partial
                                // step is dropped, so the scan ends just short of a full turn.
                                if (rotationleft > value) {
                                    rotationleft -= value;

                                    // Rotate defaults to local space, turning the aiming object
                                    // about its own y axis.
                                    DummyCueBall.transform.Rotate(0f, value, 0f);
                                    Stick.transform.forward = DummyCueBall.transform.forward;
                                    // Returning here spreads the scan over frames: one step per
                                    // frame, tested on the next.
                                    return;
                                }
                                else {
                                    // A completed circle without a strong match ends the scan;
                                    // selection below then falls back to the looser lists.
                                    rotationleft = 0f;
                                    isStickDirDecide = false;
                                }
                            }

                            #endregion

                            // Selection runs on the frame the scan ends and on every frame after
                            // it until the strike. The strong lists are tried in the order single,
                            // double, border, each re-testing the current aim, which is where the
                            // scan stopped. Otherwise a fallback direction is drawn.
                            if (SingleShotList.Count >= 1) {
                                // Re-running the sweep and rays confirms the aim still leads into
                                // a Goal collider. If no case matches, nothing is scheduled and
                                // the check repeats next frame.
                                if (WhiteBall.Inst.dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.dummyCueBall.forward, out WhiteBall.Inst.DummyCueBallHit, 100f)) {
                                    if (WhiteBall.Inst.DummyCueBallHit.collider.tag.Contains("Balls") &&
                                        Physics.Raycast(WhiteBall.Inst.DummyCueBallHit.collider.gameObject.transform.position, WhiteBall.Inst.normalPoint, out WhiteBall.Inst.Dummy_CenterHitPoint, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.Dummy_Left.transform.position, WhiteBall.Inst.Dummy_Left.transform.forward, out WhiteBall.Inst.Dummy_LeftHitPoint, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.Dummy_Right.transform.position, WhiteBall.Inst.Dummy_Right.transform.forward, out WhiteBall.Inst.Dummy_RightHitPoint, 50f)) {

                                        // The all-names test is a separate if, not part of the
                                        // else-if chain below. Both it and a tag case can
                                        // therefore schedule the strike in the same frame, and
                                        // CancelInvoke in RoboAddForce leaves only one.
                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.name.Contains("Goal") &&
                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.name.Contains("Goal") &&
                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.name.Contains("Goal")) {
                                            // isSingleShot makes RoboAddForce use
                                            // distance_OtherBall and distance_Goal from the
                                            // recorded match. The two-second delay keeps the
                                            // now-visible aim on screen before the strike.
                                            isSingleShot = true;
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        // The tag cases form an else-if chain, so at most one of
                                        // them schedules the strike per frame.
                                        if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                            WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                            WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                            isSingleShot = true;
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("Goal") &&
                                                 WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                            isSingleShot = true;
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("Goal")) {
                                            isSingleShot = true;
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.Dummy_CenterHitPoint.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.Dummy_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                 WhiteBall.Inst.Dummy_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                            isSingleShot = true;
                                            Invoke("RoboAddForce", 2f);
                                        }
                                    }
                                }
                            }
                            else if (DoubleShotList.Count >= 1) {
                                // Double-shot selection re-runs both sweeps and the second ball's
                                // three rays along the current aim.
                                if (WhiteBall.Inst.dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.dummyCueBall.forward, out WhiteBall.Inst.DummyCueBallHit, 100f)) {
                                    if (WhiteBall.Inst.DummyCueBallHit.collider.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.DummyCueBallHit.collider.gameObject.transform.forward, out WhiteBall.Inst.OtherBallHitPoint, 100f)) {
                                        // The second hit must be tagged as a ball before the rays
                                        // are cast.
                                        if (WhiteBall.Inst.OtherBallHitPoint.collider.tag.Contains("Balls") &&
                                            Physics.Raycast(WhiteBall.Inst.OtherBallHitPoint.collider.gameObject.transform.position, WhiteBall.Inst.OtherBallNormalPoint, out WhiteBall.Inst.finalhitPoint, 50f) &&
                                            Physics.Raycast(WhiteBall.Inst.finalDummyObject_Left.transform.position, WhiteBall.Inst.finalDummyObject_Left.transform.forward, out WhiteBall.Inst.finalDummyObject_LeftHitPoint, 50f) &&
                                            Physics.Raycast(WhiteBall.Inst.finalDummyObject_Right.transform.position, WhiteBall.Inst.finalDummyObject_Right.transform.forward, out WhiteBall.Inst.finalDummyObject_RightHitPoint, 50f)) {

                                            if (WhiteBall.Inst.finalhitPoint.collider.name.Contains("Goal") &&
                                                WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.name.Contains("Goal") &&
                                                WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.name.Contains("Goal")) {
                                                // isDoubleShot selects the three ball-on-ball
                                                // distances in RoboAddForce.
                                                isDoubleShot = true;
                                                Invoke("RoboAddForce", 2f);
                                            }
                                            // Tag cases for the double shot, scheduling at most
                                            // once per frame through the chain.
                                            if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                isDoubleShot = true;
                                                Invoke("RoboAddForce", 2f);
                                            }
                                            else if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("Goal") &&
                                                     WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                     WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                isDoubleShot = true;
                                                Invoke("RoboAddForce", 2f);
                                            }
                                            else if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                     WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("GoalBorder") &&
                                                     WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("Goal")) {
                                                isDoubleShot = true;
                                                Invoke("RoboAddForce", 2f);
                                            }
                                            else if (WhiteBall.Inst.finalhitPoint.collider.tag.Contains("GoalBorder") &&
                                                     WhiteBall.Inst.finalDummyObject_LeftHitPoint.collider.tag.Contains("Goal") &&
                                                     WhiteBall.Inst.finalDummyObject_RightHitPoint.collider.tag.Contains("GoalBorder")) {
                                                isDoubleShot = true;
                                                Invoke("RoboAddForce", 2f);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (AfterBorderShotList.Count >= 1) {
                                // Border selection: the cue sweep and the DummyTargetPointer sweep
                                // must both hit again along the current aim.
                                if (WhiteBall.Inst.dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.dummyCueBall.forward, out WhiteBall.Inst.DummyCueBallHit, 100f) &&
                                    WhiteBall.Inst.DummyTargetPointer.GetComponent<Rigidbody>().SweepTest(WhiteBall.Inst.DummyTargetPointer.transform.forward, out WhiteBall.Inst.AfterBorderHitPoint, 50f)) {
                                    // The first hit must still be a Border collider and the second
                                    // a ball, and then that ball's three rays are cast again.
                                    if (WhiteBall.Inst.AfterBorderHitPoint.collider.tag.Contains("Balls") &&
                                        WhiteBall.Inst.DummyCueBallHit.collider.name.Contains("Border") &&
                                        Physics.Raycast(WhiteBall.Inst.AfterBorderHitPoint.collider.gameObject.transform.position, WhiteBall.Inst.AfterBorderNormalPoint, out WhiteBall.Inst.AfterBorderCenterHit, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.AfterBorderDummmyObject_Left.transform.position, WhiteBall.Inst.AfterBorderDummmyObject_Left.transform.forward, out WhiteBall.Inst.AfterBorderLeftHit, 50f) &&
                                        Physics.Raycast(WhiteBall.Inst.AfterBorderDummmyObject_Right.transform.position, WhiteBall.Inst.AfterBorderDummmyObject_Right.transform.forward, out WhiteBall.Inst.AfterBorderRightHit, 50f)) {

                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.name.Contains("Goal") &&
                                            WhiteBall.Inst.AfterBorderLeftHit.collider.name.Contains("Goal") &&
                                            WhiteBall.Inst.AfterBorderRightHit.collider.name.Contains("Goal")) {
                                            // No flag is set here. isBorderShot was already raised
                                            // when the match was recorded, so RoboAddForce uses
                                            // the border distances.
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                            WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                            WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("Goal") &&
                                                 WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("Goal")) {
                                            Invoke("RoboAddForce", 2f);
                                        }
                                        else if (WhiteBall.Inst.AfterBorderCenterHit.collider.tag.Contains("GoalBorder") &&
                                                 WhiteBall.Inst.AfterBorderLeftHit.collider.tag.Contains("Goal") &&
                                                 WhiteBall.Inst.AfterBorderRightHit.collider.tag.Contains("GoalBorder")) {
                                            Invoke("RoboAddForce", 2f);
                                        }
                                    }
                                }
                            }
                            else {
                                // Fallbacks in fixed priority: loose single matches, loose double
                                // matches, own balls hit directly, own balls reached off a Border
                                // collider, and finally a shot in whatever direction the scan
                                // ended on.
                                if (SingleShotList2.Count > 0) {
                                    // Rebuilds direction vectors from the stored JSON numbers.
                                    // This loop runs on every waiting frame and appends to
                                    // FirstShotList2 each time until RoboAddForce clears it.
                                    for (int i = 0; i < SingleShotList2.Count; i++) {
                                        // The number's string form is read back with float.Parse,
                                        // which follows the current culture's number format.
                                        float x = float.Parse(SingleShotList2[i].GetField("x").ToString());
                                        float y = float.Parse(SingleShotList2[i].GetField("y").ToString());
                                        float z = float.Parse(SingleShotList2[i].GetField("z").ToString());
                                        Vector3 valuesOfDir = new Vector3(x, y, z);
                                        FirstShotList2.Add(valuesOfDir);
                                    }

                                    // IsFindDir4 lets the random draw happen on the first fallback
                                    // frame only, when each stored direction is in the list
                                    // exactly once.
                                    if (FirstShotList2.Count >= 1 && IsFindDir4) {
                                        IsFindDir4 = false;
                                        // Random.Range(0, Count) gives every stored direction the
                                        // same chance.
                                        Vector3 newDir = FirstShotList2[UnityEngine.Random.Range(0, FirstShotList2.Count)];
                                        // The stored vector keeps its recorded y component, so the
                                        // aim is restored exactly as it was at that scan step.
                                        DummyCueBall.transform.forward = newDir;

                                        // StickTrans follows so the visible stick shows the drawn
                                        // direction.
                                        StickTrans.transform.forward = DummyCueBall.transform.forward;
                                        // With no shot flag set on this path, the strike uses the
                                        // fixed strength of 40.
                                        Invoke("RoboAddForce", 2f);
                                    }
                                }
                                else if (DoubleShotList2.Count > 0) {
                                    // Loose double matches, rebuilt into SecondShotList2 in the
                                    // same way.
                                    for (int i = 0; i < DoubleShotList2.Count; i++) {
                                        float x = float.Parse(DoubleShotList2[i].GetField("x").ToString());
                                        float y = float.Parse(DoubleShotList2[i].GetField("y").ToString());
                                        float z = float.Parse(DoubleShotList2[i].GetField("z").ToString());
                                        Vector3 valuesOfDir = new Vector3(x, y, z);
                                        SecondShotList2.Add(valuesOfDir);
                                    }

                                    // IsFindDir5 limits the draw to one per turn.
                                    if (SecondShotList2.Count >= 1 && IsFindDir5) {
                                        IsFindDir5 = false;
                                        Vector3 newDir = SecondShotList2[UnityEngine.Random.Range(0, SecondShotList2.Count)];
                                        DummyCueBall.transform.forward = newDir;

                                        StickTrans.transform.forward = DummyCueBall.transform.forward;
                                        Invoke("RoboAddForce", 2f);
                                    }
                                }
                                else if (singleMyBallList.Count > 0) {
                                    // Own-group balls hit directly, one direction per crossing as
                                    // recorded during the scan.
                                    for (int i = 0; i < singleMyBallList.Count; i++) {
                                        float x = float.Parse(singleMyBallList[i].GetField("x").ToString());
                                        float y = float.Parse(singleMyBallList[i].GetField("y").ToString());
                                        float z = float.Parse(singleMyBallList[i].GetField("z").ToString());
                                        Vector3 valuesOfDir = new Vector3(x, y, z);
                                        SingleShotMyBallList.Add(valuesOfDir);
                                    }

                                    // Drawn once per turn under IsFindDir7. The direction is the
                                    // first scan step at which that ball entered the sweep.
                                    if (SingleShotMyBallList.Count >= 1 && IsFindDir7) {
                                        IsFindDir7 = false;
                                        Vector3 newDir = SingleShotMyBallList[UnityEngine.Random.Range(0, SingleShotMyBallList.Count)];
                                        DummyCueBall.transform.forward = newDir;

                                        StickTrans.transform.forward = DummyCueBall.transform.forward;
                                        Invoke("RoboAddForce", 2f);
                                    }
                                }
                                else if (AfterBorderMyBallList.Count > 0) {
                                    // Own-group balls reached off a Border collider, last in the
                                    // fallback priority.
                                    for (int i = 0; i < AfterBorderMyBallList.Count; i++) {
                                        float x = float.Parse(AfterBorderMyBallList[i].GetField("x").ToString());
                                        float y = float.Parse(AfterBorderMyBallList[i].GetField("y").ToString());
                                        float z = float.Parse(AfterBorderMyBallList[i].GetField("z").ToString());
                                        Vector3 valuesOfDir = new Vector3(x, y, z);
                                        AfterBorderMyBallShotList.Add(valuesOfDir);
                                    }

                                    // Drawn once per turn under IsFindDir6.
                                    if (AfterBorderMyBallShotList.Count >= 1 && IsFindDir6) {
                                        IsFindDir6 = false;
                                        Vector3 newDir = AfterBorderMyBallShotList[UnityEngine.Random.Range(0, AfterBorderMyBallShotList.Count)];
                                        DummyCueBall.transform.forward = newDir;

                                        StickTrans.transform.forward = DummyCueBall.transform.forward;
                                        Invoke("RoboAddForce", 2f);
                                    }
                                }
                                else {
                                    // Nothing was recorded, so the strike goes where the scan
                                    // ended, close to where it began, at the fixed strength of 40.
                                    Debug.Log("No Ball found and hit the shot");
                                    Invoke("RoboAddForce", 2f);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns the robot's dummy cue ball one partial step toward the marker at index per call. When
    /// the dummy's sweep lands on a ball at that marker's local position, it moves on to the next
    /// marker. index is passed by value, so the advance is seen only by the recursive call, never
    /// by the caller.
    /// </summary>
    internal void RotateRoboStick(int index) {

        // isDetected is true except during the brief hand-off to the next marker.
        if (isDetected) {
            Vector3 distance;

            // The target mixes the marker's local x and the white ball's local y with the marker's
            // world z.
            Vector3 markerLocalPos = BallPosForStickRotation[index].gameObject.transform.localPosition;
            Vector3 targetPos = new Vector3(markerLocalPos.x, WhiteBall.Inst.transform.localPosition.y, BallPosForStickRotation[index].gameObject.transform.position.z);

            // distance points from the white ball's local position to that target.
            distance = targetPos - WhiteBall.Inst.transform.localPosition;

            // LookRotation of -distance faces the dummy away from the target, with world up as its
            // up axis.
            Quaternion target = Quaternion.LookRotation(-distance, Vector3.up);
            // Slerp with t = deltaTime * 2 closes about 3 percent of the remaining angle per call
            // at 60 fps. Repeated calls ease toward the target and slow down as they near it.
            RoboStick.Inst.DummyCueball_Robot.gameObject.transform.rotation = Quaternion.Slerp(RoboStick.Inst.DummyCueball_Robot.gameObject.transform.rotation, target, Time.deltaTime * 2f);

            // Sweeps the dummy's Rigidbody forward up to 100 units and stores the hit on
            // RoboStick.Inst.
            if (RoboStick.Inst.DummyCueball_Robot.gameObject.GetComponent<Rigidbody>().SweepTest(RoboStick.Inst.DummyCueball_Robot.transform.forward, out RoboStick.Inst.Robot_DummyCueBallHit, 100f)) {
                if (RoboStick.Inst.Robot_DummyCueBallHit.collider.tag.Contains("Balls")) {
                    // Unity's Vector3 == is an approximate comparison, so the marker must sit at
                    // practically the same local position as the hit ball.
                    if (BallPosForStickRotation[index].gameObject.transform.localPosition == RoboStick.Inst.Robot_DummyCueBallHit.collider.gameObject.transform.localPosition) {
                        // Advancing index and clearing isDetected hands off to the next marker in
                        // the block below.
                        index++;
                        isDetected = false;
                    }
                }
            }
        }
        // Restores isDetected and, while markers remain, recurses once for the next one, which
        // gets its first turning step in this same call. Recursion depth is bounded by the markers
        // left, and it stops past the last index.
        if (!isDetected) {
            isDetected = true;
            if (index < BallPosForStickRotation.Count) {
                RotateRoboStick(index);
            }
        }
    }

    /// <summary>
    /// Ends cue-ball placement. It marks the move as done, locks movement, hides the movement
    /// sprite and makes the sphere collider solid again. isClickedMoveOff and the cleared
    /// isBallMoveable are what let Update's angle capture and scan proceed.
    /// </summary>
    internal void BallMove() {
        WhiteBall.Inst.isClickedMoveOff = true;
        WhiteBall.Inst.isBallMoveable = false;
        WhiteBall.Inst.BallMovementSprite.SetActive(false);
        // With isTrigger false the white ball collides physically again instead of only reporting
        // overlaps.
        WhiteBall.Inst.gameObject.GetComponent<SphereCollider>().isTrigger = false;
    }

    /// <summary>
    /// Switches to a second detection pass. It arms the Second_stickStartpos capture, stops the
    /// scan loop by clearing isBallFound, and refills the remaining angle to a full 360 degrees.
    /// </summary>
    internal void ForSecondDetection() {
        isFindSecondBall = true;
        isBallFound = false;
        rotationleft = 360f;
        if (WhiteBall.Inst.can8BallStrike_stripes) {
        }
        if (WhiteBall.Inst.can8BallStrike_solid) {
        }
    }

    /// <summary>
    /// Moves from the second pass to a third. It disarms the second capture, sets isFindThirdBall
    /// and refills the remaining scan angle to 360 degrees.
    /// </summary>
    internal void ForThirdDetection() {
        isFindSecondBall = false;
        isFindThirdBall = true;

        rotationleft = 360f;
    }

    /// <summary>
    /// True when oldPos is at or above newPos by less than one. With oldPos 45.5 and newPos 45 the
    /// difference is 0.5 and matches; with 45 and 45.5 it is -0.5 and fails; an exact difference of
    /// 1 also fails. For values that wrap, such as angles, 0.2 against 359.8 gives -359.6 and
    /// fails.
    /// </summary>
    internal bool isMatch(float newPos, float oldPos) {
        float value = oldPos - newPos;
        if (value >= 0f && value < 1f) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fires the strike and closes the turn. It clears the scan flags, candidate lists and
    /// remaining angle so the next robot turn starts a fresh scan. It then picks the strength from
    /// whichever shot flag is set, in the order single, double, border, and finally the fixed
    /// value. Update schedules it with a two-second delay.
    /// </summary>
    internal void RoboAddForce() {
        // The planning frames queue this once per frame while they wait; one strike per turn.
        CancelInvoke();
        // Set back to true so the next robot turn hides the aim guides and scans again;
        // isBallFound is restored for the same reason.
        isStickDirDecide = true;
        isFindSecondBall = false;
        isBallFound = true;
        // Clearing isFind and isFindSecond lets the start angles be captured again after the next
        // settle.
        isFind = false;
        isFindSecond = false;
        isFindThirdBall = false;
        Stick_FirstPos = false;
        isThirdForce = false;
        // Re-arms the one-shot fallback draws for the next turn.
        IsFindDir1 = true;
        IsFindDir2 = true;
        IsFindDir3 = true;
        IsFindDir4 = true;
        IsFindDir5 = true;
        IsFindDir6 = true;
        IsFindDir7 = true;
        isFirstIndex = true;

        // Emptying the lists here keeps one turn's directions out of the next; Update never clears
        // them itself.
        SingleShotList.Clear();
        DoubleShotList.Clear();
        SingleShotList2.Clear();
        DoubleShotList2.Clear();
        FirstShotList.Clear();
        FirstShotList2.Clear();
        SecondShotList.Clear();
        SecondShotList2.Clear();
        BorderShotList.Clear();
        AfterBorderShotList.Clear();
        AfterBorderMyBallList.Clear();
        singleMyBallList.Clear();
        AfterBorderMyBallShotList.Clear();
        SingleShotMyBallList.Clear();

        // The next scan again covers a full circle.
        rotationleft = 360f;

        // Flags are consumed in priority order and each one is cleared as it is used. The value
        // passed to AddForceInDirection is the summed path length plus a margin.
        if (isSingleShot) {
            isSingleShot = false;
            // Direct shot: cue to ball plus ball to goal plus 5. For example, 12 + 18 + 5 gives
            // 35.
            WhiteBall.Inst.AddForceInDirection(distance_OtherBall + distance_Goal + 5f);
            // The power slider is set back to 0 after every robot strike.
            WhiteBall.Inst.mySlider.value = 0f;
        }
        else if (isDoubleShot) {
            isDoubleShot = false;
            // Ball-on-ball shot: three legs plus 10. For example, 10 + 8 + 15 + 10 gives 43.
            WhiteBall.Inst.AddForceInDirection(distance_OtherBall2 + distance_other2Other2 + distance_Goal2 + 10f);
            WhiteBall.Inst.mySlider.value = 0f;
        }
        else if (isBorderShot) {
            isBorderShot = false;
            // Shot off a Border collider: three legs plus 12. For example, 9 + 14 + 11 + 12 gives
            // 46.
            WhiteBall.Inst.AddForceInDirection(distance_border + distance_borderToOtherBall + distance_otherBallToGoal + 12f);
            WhiteBall.Inst.mySlider.value = 0f;
        }
        else {
            // No flag is set, as after the opening shot or a fallback draw, so a fixed 40 is used.
            WhiteBall.Inst.AddForceInDirection(40f);
            WhiteBall.Inst.mySlider.value = 0f;
        }
    }
}
