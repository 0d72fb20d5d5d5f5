/*
 * Drives the cue ball of an 8-ball pool game. It aims and strikes, draws the predicted paths,
 * replaces the physics outcome of its own collisions, handles ball in hand and respawn after a
 * scratch, and applies the rules that pass turns, assign solids or stripes and pick a winner.
 * Update is the hub: while any ball moves it hides the aiming objects, stops the timers and reads
 * what the shot did from lists that the collision handlers filled; on the first frame everything
 * is still it re-enables aiming, calls DrawLine, keeps or passes the turn and then clears those
 * lists. The slider drives the stick through GetValueOfSlider, whose release case hands a speed to
 * AddForceInDirection, and the robot places and shoots through TakeBallPos, WhiteBallMoveToDest
 * and AddForce. State is shared through the static Inst and through flags such as isBallMoveable,
 * isHitCue and TouchOff that several methods read and write, so the order of work inside Update
 * matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// RequireComponent keeps a Rigidbody on this object, which FreezzConstrain reads through
/// gameObject.GetComponent; the body field itself is taken from cueBall in Awake.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class WhiteBall : MonoBehaviour
{
    /// <summary>
    /// Read on the first settled frame in Update: when true the turn goes to the other player, and
    /// PassTurn then clears it, locks input with TouchOff and starts TimeUp.
    /// </summary>
    internal bool isTimeOut;
    /// <summary>
    /// Set in Awake to the instance that woke last; methods in this class reach their own fields
    /// through it as well as directly, so both paths touch the same state.
    /// </summary>
    public static WhiteBall Inst;
    public GameObject CueBAll;
    /// <summary>
    /// Hit of the camera ray taken in MouseDrag; the catch path at the end of MouseDrag runs when
    /// this holds no collider.
    /// </summary>
    internal RaycastHit mouseHit;
    internal RaycastHit DummyCueBallHit;
    /// <summary>
    /// Name of every collider the cue ball touches, appended in OnCollisionEnter and cleared on the
    /// first settled frame. Its last entries choose how the cue ball splits off a ball, and any
    /// entry at all clears isFirstHit at the end of Update.
    /// </summary>
    public List<string> CueBallColliderName = new List<string>();
    /// <summary>
    /// Names of ball colliders only, in the order touched; entry 0 is the first ball hit in the
    /// shot and decides the wrong-ball foul in the moving branch of Update.
    /// </summary>
    public List<string> CueBallColliderName_Ball = new List<string>();
    /// <summary>
    /// Rigidbody of cueBall, not necessarily of this object; every speed check on the cue ball
    /// reads this one.
    /// </summary>
    internal Rigidbody body;
    public Transform cueBall;
    public Transform targetPoint;
    public Transform targetPoint2;
    public Material[] material;
    public Text BallDecideText;
    /// <summary>
    /// Turn index (0 or 1) that owns each group. They start at 2 and 3, which match no turn, so
    /// every test of current_Turn against solid or stripes fails until Update assigns the groups.
    /// </summary>
    internal int solid= 2, stripes = 3;
    internal bool isWhiteBallInGoal;
    public GameObject Target;
    /// <summary>
    /// Three-point cue-ball guide: cue ball, contact, then either the end of the tangent line or
    /// back to the cue ball when no split is drawn.
    /// </summary>
    private LineRenderer LRDummyBall;
    /// <summary>
    /// Two-point object-ball guide, or a line back to the cue ball when no split is drawn.
    /// </summary>
    private LineRenderer LRTargetPoint;
    /// <summary>
    /// Copy of the cue ball whose Rigidbody sweeps along the aim; its forward is the aim direction
    /// that the stick copies.
    /// </summary>
    public Transform dummyCueBall;
    public Transform stickTrans;
    /// <summary>
    /// Stick rest position and the point 5 units behind it, refreshed in Update while the stick is
    /// not being pulled; GetValueOfSlider slides the stick between them.
    /// </summary>
    private Vector3 StickStartPos;
    private Vector3 StickEndPos;
    /// <summary>
    /// Directions predicted by DrawLine: ball2CueballDir is the cue ball's tangent after a direct
    /// hit, Cueball2otherballDir the push on the object ball, AfterBorderball2CueballDir the cue
    /// ball's tangent after a cushion-first hit.
    /// </summary>
    internal Vector3 ball2CueballDir, Cueball2otherballDir, AfterBorderball2CueballDir;
    private RaycastHit cueBallHit;
    /// <summary>
    /// Copies of the predicted directions taken at stick release in GetValueOfSlider, so they stay
    /// fixed while DrawLine keeps running during the shot.
    /// </summary>
    internal Vector3 Upball2CueballDir;
    internal Vector3 UpCueball2otherballDir;
    /// <summary>
    /// Normalized cue-ball direction from the last FixedUpdate; OnCollisionEnter reflects it off
    /// cushions and measures it against the push direction.
    /// </summary>
    private Vector3 prevVelocity;
    private bool isValidStroke = true;
    public GameObject Hand_Indicator;
    public GameObject BoundObj;
    /// <summary>
    /// Power slider; its value, capped at 1.5, sets the stick pull while held and the strike speed
    /// on release.
    /// </summary>
    public Slider mySlider;
    public Image SliderBackGroung;
    private float sliderUpValue;
    internal bool isStickRotate;
    /// <summary>
    /// Every object ball. IsAllBallStable, FreezzConstrain and findBall walk this list, so a ball
    /// left out of it is never waited for or found.
    /// </summary>
    public List<Ball> Balllist;
    /// <summary>
    /// Potted balls. On moving frames each one's icon is taken off the group lists; a non-empty
    /// list lets the shooter keep the turn, and an 8 in it keeps Update out of the settled branch.
    /// </summary>
    public List<Ball> CollectedBall;
    /// <summary>
    /// Balls potted by the latest shot; isSameBallPot checks them against the shooter's group, and
    /// the settled branch clears them right after the turn decision.
    /// </summary>
    public List<Ball> LastCollectedBalls;
    /// <summary>
    /// Gets the cue ball when it reaches a pocket bottom; non-empty means a scratch for the turn
    /// decision and for the cue-ball-in-hand message.
    /// </summary>
    public List<GameObject> cueBall_List;
    private float _force;
    private bool IsInContact;
    private bool IsMoving;
    private Vector3 defPos;
    /// <summary>
    /// Entries with a ball field and a tracker field that TakeBallPos pairs into placement
    /// candidates; PassTurn clears them.
    /// </summary>
    public List<JSONObject> RoboTrack_Balls = new List<JSONObject>();
    /// <summary>
    /// Candidate objects cloned in TakeBallPos, appended in step with ballposDecide so index i
    /// names the same candidate in both lists.
    /// </summary>
    internal List<GameObject> CloneObjectCube = new List<GameObject>();
    public GameObject BallMovementSprite;
    /// <summary>
    /// Group icon prefabs; one is cloned when the groups are decided and its children fill
    /// Solid_list and Stripe_list.
    /// </summary>
    public Transform player1_solid__player2_stripes;
    public Transform player2_solid__player1_stripes;
    internal bool isStartTimer1;
    internal bool isStartTimer2;
    public Transform whiteBall_Child;
    private Vector3 UpOthreBallDir;
    internal bool isWhiteBallTouch_Turn;
    internal bool isWhiteBallTouch_End;
    /// <summary>
    /// AddForce strikes with hitdist * 5, a velocity change of 50.
    /// </summary>
    private float hitdist = 10;
    /// <summary>
    /// Name of the ball DrawLine predicts the cue ball reaches after a cushion; empty when there is
    /// none. While set, OnCollisionEnter gives that ball and the cue ball the predicted directions
    /// instead of its usual split.
    /// </summary>
    internal string AfterBorderColliderName = string.Empty;
    private bool isFirstHitAfterBorder = true;
    public GameObject bigWhiteBall;
    internal bool isRobotTurn;
    internal bool TouchOff;
    public bool IsAnyBallOnGrill;
    internal bool isClickedMoveOff = true;
    /// <summary>
    /// True until the first settled frame, which plays the start sound and announces who breaks.
    /// </summary>
    private bool isFirstTurn = true;
    /// <summary>
    /// True until the cue ball touches anything; while true MouseDrag only accepts placement with x
    /// between -8.6 and -6.
    /// </summary>
    internal bool isFirstHit = true;
    /// <summary>
    /// Tag of what lies under the lifted ball, from the downward sweep in MouseDrag; a value
    /// containing Balls keeps the ball hovering instead of dropping and keeps the stick hidden.
    /// Cleared on moving frames and in newBall.
    /// </summary>
    internal string BallColliderName = string.Empty;
    /// <summary>
    /// Stays false until the first strike; until then every settled frame grants ball in hand.
    /// </summary>
    internal bool isFirstStroke;
    /// <summary>
    /// Set once the first qualifying pot decides the groups; it also turns true when that ball was
    /// the 8, which gives no group.
    /// </summary>
    internal bool isBallDecide;
    private bool isPlayer1 = false, isPlayer2 = false;
    private bool cueBallPoted = false;
    /// <summary>
    /// Ball-in-hand flag: lets the player drag the cue ball and shows the hand indicator; every
    /// strike clears it.
    /// </summary>
    internal bool isBallMoveable;
    internal bool isShowText1 = true;
    public Text Player1_Text;
    public Text Player2_Text;
    /// <summary>
    /// Icons of the balls each group still has on the table; an empty list lets that group's player
    /// go for the 8.
    /// </summary>
    public List<Transform> Solid_list;
    public List<Transform> Stripe_list;
    /// <summary>
    /// Count of PassTurn calls; zero means the break, where potting any ball keeps the turn.
    /// </summary>
    internal int turnCount = 0;
    /// <summary>
    /// Balls whose pot can decide the groups; only entry 0 is used, and a non-empty list also
    /// switches DrawLine to the group ring rules.
    /// </summary>
    public List<Ball> ballDecide_list;
    /// <summary>
    /// Set once a group's icons are all gone; from then the 8 is a legal first ball for that group,
    /// and CheckForWon reads both flags.
    /// </summary>
    internal bool can8BallStrike_solid = false, can8BallStrike_stripes = false;
    /// <summary>
    /// Set when the 8 goes down; the moving branch of Update consumes it and starts CheckForWon.
    /// </summary>
    internal bool is8BallStriked = false;
    private bool isShow8ball_User = false;
    private bool isShow8ball_Opp = false;
    public GameObject Opp8Ball;
    public GameObject User8Ball;
    private float speed = 10;
    private Vector3 lastPos = new Vector3();
    private Vector3 tempPos = new Vector3();
    /// <summary>
    /// Point where the latest mouse ray met the scene, flattened to y = 0 while dragging.
    /// </summary>
    internal Vector3 MouseDrag_RaycastPoint = new Vector3();
    internal bool down = true;
    public Image BottomText_Bg;
    internal bool isShowText_Cue = true;
    /// <summary>
    /// White ring marks a legal first ball, red a foul if hit first; DrawLine keeps exactly one of
    /// them shown.
    /// </summary>
    public Image WhiteRing;
    public Image RedRing;
    /// <summary>
    /// True once the group icons were cloned; CheckForWon uses it to tell a decided game from one
    /// where the 8 fell before any group was given.
    /// </summary>
    internal bool isBallDecieAvailable = false;
    /// <summary>
    /// Balls potted by the last shot for the grill sequence; cleared on every settled frame.
    /// </summary>
    public List<GameObject> PoteBalls;
    public GameObject Robo_BallTracker0;
    public GameObject Robo_BallTracker1;
    public GameObject Robo_BallTracker2;
    public GameObject Robo_BallTracker3;
    public GameObject Robo_BallTracker4;
    public GameObject Robo_BallTracker5;

    internal float boardMin_x = -8.8f;
    internal float boardMax_x = 8.9f;
    internal float boardMin_z = -4.4f;
    internal float boardMax_z = 4.4f;
    public GameObject BallDecider;
    internal Vector3 TargetForWhiteBallMovement = new Vector3();
    /// <summary>
    /// Placement candidates made by TakeBallPos, in the same order as CloneObjectCube.
    /// </summary>
    public List<BallPosDecider> ballposDecide;
    private Vector3 dirTrack;
    internal bool IsBoundObjIntersect;
    internal bool IsXin;
    internal bool IsZin;
    /// <summary>
    /// Reset to zero on every settled frame and lowered by one for each Counter trigger the cue
    /// ball enters.
    /// </summary>
    internal int PotedBallCounter = 0;
    private UnityEngine.AI.NavMeshAgent Agent;
    internal bool IsWhiteBallOnBotttom;
    internal bool isInChangePos;

    private bool isAssign = false;
    public GameObject DummyOtherBall;
    public GameObject finalDummyObject;
    public GameObject finalDummyObject_Left;
    public GameObject finalDummyObject_Right;
    internal RaycastHit finalDummyObject_LeftHitPoint;
    internal RaycastHit finalDummyObject_RightHitPoint;

    public GameObject Dummy_Center;
    public GameObject Dummy_Left;
    public GameObject Dummy_Right;
    internal RaycastHit Dummy_CenterHitPoint;
    internal RaycastHit Target2_CenterHitPoint;
    internal RaycastHit Dummy_LeftHitPoint;
    internal RaycastHit Dummy_RightHitPoint;
    internal RaycastHit Dummy_OtherBallHitPoint;
    internal Vector3 normalPoint;
    internal RaycastHit OtherBallHitPoint;
    internal RaycastHit finalhitPoint;
    internal Vector3 OtherBallNormalPoint;

    public GameObject DummyTargetPointer;
    public List<GameObject> Available_Solidlist;
    public List<GameObject> Available_Stripeslist;
    public GameObject AfterBorderDummmyObject;
    public GameObject AfterBorderDummmyObject_Left;
    public GameObject AfterBorderDummmyObject_Right;
    internal RaycastHit AfterBorderCenterHit;
    internal RaycastHit AfterBorderLeftHit;
    internal RaycastHit AfterBorderRightHit;
    internal RaycastHit AfterBorderHitPoint;
    internal Vector3 AfterBorderNormalPoint;
    public GameObject AfterBallDummyObject;
    public GameObject AfterBallDummyObject_left;
    public GameObject AfterBallDummyObject_right;
    internal RaycastHit AfterBallCenterHit;
    internal RaycastHit AfterBallLeftHit;
    internal RaycastHit AfterBallRightHit;
    
    internal bool isShowText;
    internal bool isHitedWrongBall;
    internal bool IsContinuesDrag = false;
    private bool isWinScreenOpen = false;
    /// <summary>
    /// 0 or 1. In the texts 0 is player one or the local user and 1 is player two, the opponent or
    /// the robot.
    /// </summary>
    internal int current_Turn;
    public Image Player1, Player2;
    /// <summary>
    /// Armed on every moving frame and consumed by the first settled one, so the turn decision runs
    /// once per shot.
    /// </summary>
    public bool isHitCue = false;
    private string lastPotedBallName;
    internal bool isWhiteBallTouch = false;
    /// <summary>
    /// Named objects that the tracker field of each RoboTrack_Balls entry refers to.
    /// </summary>
    public List<GameObject> Tracker;
    private Vector3 CueBAllDir;
    private Vector3 OtherBAllDir;
    private bool isActive;
    private bool isCueBallPot = false;

    internal bool Player1timeOut = false;
    internal bool player2timeOut = false;
    /// <summary>
    /// Makes the moving branch stop both timers only once per shot; the settled branch clears it
    /// again.
    /// </summary>
    internal bool isStopTimer = false;
    /// <summary>
    /// Per pocket: the Corner target toward which a ball is pushed after being moved to the
    /// matching Goal start point.
    /// </summary>
    public Transform Corner0_Target;
    public Transform Corner1_Target;
    public Transform Corner2_Target;
    public Transform Corner3_Target;
    public Transform Corner4_Target;
    public Transform Corner5_Target;

    public Transform Corner0_MoveTarget;
    public Transform Corner1_MoveTarget;
    public Transform Corner2_MoveTarget;
    public Transform Corner3_MoveTarget;
    public Transform Corner4_MoveTarget;
    public Transform Corner5_MoveTarget;

    public Transform Goal0_StartPoint;
    public Transform Goal1_StartPoint;
    public Transform Goal2_StartPoint;
    public Transform Goal3_StartPoint;
    public Transform Goal4_StartPoint;
    public Transform Goal5_StartPoint;
    /// <summary>
    /// isTakeBall lets Update start the robot's placement, and isTakePos makes TakeBallPos build
    /// candidates once; PassTurn clears both.
    /// </summary>
    internal bool isTakeBall;
    internal bool isTakePos;

    internal Vector3 StickDefPos;
    public Image arrowImage;
    public Camera TxtCamera;
    public RectTransform CanvasRect = null;
    private bool isDone0 = false;
    private bool isDone1 = false;
    private bool isDone2 = false;
    private bool isDone3 = false;
    private bool isDone4 = false;
    private bool isDone5 = false;
    /// <summary>
    /// True while the player drags the ball in hand; blocks stick rotation and is cleared by
    /// OnClickUp.
    /// </summary>
    internal bool isDragBall;
    internal RaycastHit mouseHit1;
    internal Vector3 MouseStartPoint;
    internal Quaternion StickForward;
    public Camera cam;
    internal Quaternion StickStart;
    private Transform child;
    /// <summary>
    /// Set in OnCollisionEnter when the cue ball, on the grill, hits a ball that is still dynamic:
    /// that ball is frozen and remembered with the cue ball's position.
    /// </summary>
    private Vector3 whiteBallPosOnGrill;
    private GameObject BallOnGrill;
    internal bool newBalls;
    internal bool haveToMoveBall;
    /// <summary>
    /// Respawn spots for the cue ball; GetPos takes the first one whose IsAnyBallTrigger is false.
    /// </summary>
    public List<NewBallDecider> PosList;
    internal RaycastHit RayHitDown;
    private RaycastHit Hit1;
    internal RaycastHit RayHitDown2;

    private void Awake()
    {
        // Inst and the cached components must be ready before any Update, which reads body, both
        // line renderers and Inst on every frame.
        Inst = this;
        defPos = transform.position;
        prevVelocity = Vector3.zero;
        IsInContact = false;
        IsMoving = false;
        body = cueBall.gameObject.GetComponent<Rigidbody>();
        LRDummyBall = dummyCueBall.gameObject.GetComponent<LineRenderer>();
        LRTargetPoint = targetPoint.gameObject.GetComponent<LineRenderer>();
    }
    /// <summary>
    /// Trim drops 'b' only at the ends, so an icon named b12 gives 12; a name made only of b's
    /// gives an empty string, which TryParse turns into 0.
    /// </summary>
    internal string getTrimed1(string ballname)
    {
        return ballname.Trim(new char[] { 'b' });
    }
    void Start()
    {
        var dt = DateTime.Now.Date;
        // current_Turn is 0 unless something set it earlier, so the first timer started is player
        // one's.
        StartTimer(current_Turn);
    }
    /// <summary>
    /// Starts the 30-second timer fill for player one on turn 0 or player two on turn 1; any other
    /// value starts nothing.
    /// </summary>
    internal void StartTimer(int turn)
    {
        if (turn == 0)
            Playing_Ui.Inst.StartTimerFillImg1(30f, true);
        if (turn == 1)
            Playing_Ui.Inst.StartTimerFillImg2(30f, true);
    }
    /// <summary>
    /// Builds the aiming guide from one shape sweep of the dummy cue ball along the aim. It puts
    /// targetPoint at the contact, colours the ring by whether the hit ball is a legal first ball,
    /// draws the cue-ball and object-ball paths, and stores the predicted directions that
    /// GetValueOfSlider and OnCollisionEnter use. When the sweep finds nothing within 100 units,
    /// nothing is updated and the guide keeps its last shape.
    /// </summary>
    internal void DrawLine()
    {
        if (dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(dummyCueBall.forward, out DummyCueBallHit, 100f))
        {
            // The hit normal turned round and flattened: the direction the hit object is pushed,
            // pointing from the contact away from the cue ball. UpOthreBallDir keeps it for the
            // first-contact case in OnCollisionEnter.
            normalPoint = DummyCueBallHit.normal.normalized * -1;
            normalPoint.y = 0;
            UpOthreBallDir = normalPoint;
            Vector3 NewPos = dummyCueBall.forward * DummyCueBallHit.distance;
            Debug.DrawLine(transform.position, transform.position + NewPos, Color.black);
            // 0 degrees means a full, straight-on hit and values near 90 a graze; the lerp below
            // uses it to size the object-ball line.
            float angle = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, normalPoint);
            targetPoint.forward = normalPoint;
            // NewP1 and NewP2 are the two horizontal directions at right angles to the push,
            // opposite each other; the cue ball leaves along one of them.
            Vector3 NewP1 = Vector3.Cross(targetPoint.forward, targetPoint.up);
            Vector3 NewP2 = Vector3.Cross(targetPoint.up, targetPoint.forward);
            // The sign of dotProduct tells on which side of the push the aim passes, choosing
            // NewP1 when positive and NewP2 when negative. At exactly zero, a dead-centre hit,
            // neither branch below runs and ball2CueballDir keeps its old value.
            Vector3 perpVector = Vector3.Cross(dummyCueBall.forward, normalPoint);
            float dotProduct = Vector3.Dot(perpVector, targetPoint.up);
            Vector3 normal; 
            normal = DummyCueBallHit.normal.normalized * 0.3f;
            normal.y = 0;
            // Object-ball line length runs from about 0.3 at a graze to 1.8 straight on. Example:
            // angle 30 gives t = 1 - 30/90 = 0.667 and a length of 0.3 + 1.5 * 0.667 = 1.3.
            Vector3 pointPos = Vector3.Lerp(targetPoint.forward * 0.3f, normalPoint * 1.8f, 1 - angle / 90);
            Debug.DrawRay(DummyCueBallHit.point, normalPoint * 50, Color.blue);
            Vector3 forwardPos = DummyCueBallHit.point + normal;
            Vector3 ball2CueballForward = DummyCueBallHit.point - transform.position;
            // The hit normal points back toward the incoming ball, so adding 0.3 of it places
            // targetPoint just off the contact on the cue ball's side.
            targetPoint.position = DummyCueBallHit.point + normal;
            int val;
            // Ball colliders are named by their number; any other name, such as a cushion's,
            // leaves val at 0, which the checks below treat like a low number.
            int.TryParse(DummyCueBallHit.collider.name, out val);

            // Ring colour: before groups exist only the 8 shows red. After that, for the solid
            // player balls 9 and up are red, for the stripes player 1 to 7, and the 8 is red until
            // that player's can8BallStrike flag is set; a non-ball hit always shows white.
            if (ballDecide_list.Count >= 1)
            {
                if (DummyCueBallHit.collider.tag.Contains("Balls"))
                {
                    if (current_Turn == solid)
                    {
                        if (val >= 9)
                        {
                            isValidStroke = false;
                            WhiteRing.gameObject.SetActive(false);
                            RedRing.gameObject.SetActive(true);
                        }
                        if (val <= 7)
                        {
                            RedRing.gameObject.SetActive(false);
                            WhiteRing.gameObject.SetActive(true);
                        }
                        if (val == 8)
                        {
                            if (can8BallStrike_solid)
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
                    else if (current_Turn == stripes)
                    {
                        if (val <= 7)
                        {
                            WhiteRing.gameObject.SetActive(false);
                            RedRing.gameObject.SetActive(true);
                            // For a stripes player aiming at a solid, the Target mesh also takes
                            // material[1].
                            Target.GetComponent<MeshRenderer>().material = material[1];
                        }
                        if (val >= 9)
                        {
                            RedRing.gameObject.SetActive(false);
                            WhiteRing.gameObject.SetActive(true);
                        }
                        if (val == 8)
                        {
                            if (can8BallStrike_stripes)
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
                    RedRing.gameObject.SetActive(false);
                    WhiteRing.gameObject.SetActive(true);
                }
            }
            else
            {
                if (val == 8)
                {
                    WhiteRing.gameObject.SetActive(false);
                    RedRing.gameObject.SetActive(true);
                }
                else
                {
                    RedRing.gameObject.SetActive(false);
                    WhiteRing.gameObject.SetActive(true);
                }
            }

            // Cushion first: reflect the aim about the cushion normal and sweep DummyTargetPointer
            // from the bounce point to find what the cue ball would reach next. If it is a ball,
            // its push and the cue ball's tangent are predicted as for a direct hit, and
            // AfterBorderColliderName records it for OnCollisionEnter.
            if (DummyCueBallHit.collider.name.Contains("Border"))
            {
                DummyTargetPointer.gameObject.SetActive(true);
                DummyOtherBall.SetActive(false);
                Vector3 refVector = Vector3.Reflect(dummyCueBall.transform.forward, DummyCueBallHit.normal);
                DummyTargetPointer.transform.position = targetPoint.transform.position;
                Debug.DrawRay(targetPoint.position, refVector * 10, Color.green);
                targetPoint.forward = refVector;
                DummyTargetPointer.transform.forward = refVector;
                // If this sweep hits nothing within 50 units, AfterBorderColliderName and the
                // after-cushion dummy keep whatever they held before.
                if (DummyTargetPointer.gameObject.GetComponent<Rigidbody>().SweepTest(DummyTargetPointer.transform.forward, out AfterBorderHitPoint, 50f))
                {
                    if (AfterBorderHitPoint.collider.tag.Contains("Balls") && DummyCueBallHit.collider.name.Contains("Border"))
                    {
                        AfterBorderColliderName = AfterBorderHitPoint.collider.name;
                        AfterBorderDummmyObject.gameObject.SetActive(true);
                        AfterBorderNormalPoint = AfterBorderHitPoint.normal.normalized * -1;
                        Vector3 normal1;
                        normal1 = AfterBorderHitPoint.normal.normalized * 0.3f;
                        normal1.y = 0;
                        targetPoint2.forward = AfterBorderNormalPoint;
                        targetPoint2.position = AfterBorderHitPoint.point + normal1;
                        Vector3 AfterBorderP1 = Vector3.Cross(targetPoint2.forward, targetPoint2.up);
                        Vector3 AfterBorderP2 = Vector3.Cross(targetPoint2.up, targetPoint2.forward);
                        Vector3 perpVector1 = Vector3.Cross(DummyTargetPointer.transform.forward, AfterBorderNormalPoint);
                        float dotProduct1 = Vector3.Dot(perpVector1, targetPoint2.up);
                        // Same side test as for a direct hit; the chosen perpendicular becomes the
                        // cue ball's predicted direction after reaching the ball.
                        if (dotProduct1 > 0.0f)
                        {
                            float angle1 = Vector3.Angle(DummyTargetPointer.transform.forward * AfterBorderHitPoint.distance, AfterBorderP1);
                            float pointPos1 = 1 - angle1 / 90;
                            Debug.DrawLine(targetPoint2.position, targetPoint2.position + AfterBorderP1, Color.yellow);
                            AfterBorderball2CueballDir = (targetPoint2.position + AfterBorderP1) - targetPoint2.position;
                        }
                        else if (dotProduct1 < 0.0f)
                        {
                            float angle1 = Vector3.Angle(DummyTargetPointer.transform.forward * AfterBorderHitPoint.distance, AfterBorderP2);
                            float pointPos1 = 1 - angle1 / 90;
                            Debug.DrawLine(targetPoint2.position, targetPoint2.position + AfterBorderP2, Color.yellow);
                            AfterBorderball2CueballDir = (targetPoint2.position + AfterBorderP2) - targetPoint2.position;
                        }

                        // The after-cushion dummy sits on the predicted ball facing its push, and
                        // rays from it and its left and right children fill the AfterBorder hit
                        // fields; this method only draws them.
                        AfterBorderDummmyObject.transform.position = AfterBorderHitPoint.collider.gameObject.transform.position;
                        AfterBorderDummmyObject.transform.forward = AfterBorderNormalPoint;
                        Debug.DrawRay(AfterBorderHitPoint.collider.gameObject.transform.position, AfterBorderNormalPoint * 20, Color.red);
                        if (Physics.Raycast(AfterBorderHitPoint.collider.gameObject.transform.position, AfterBorderNormalPoint, out AfterBorderCenterHit, 50f))
                        {                            
                            Debug.DrawRay(AfterBorderHitPoint.collider.gameObject.transform.position, AfterBorderNormalPoint * 10, Color.green);
                        }
                        if (Physics.Raycast(AfterBorderDummmyObject_Left.transform.position, AfterBorderDummmyObject_Left.transform.forward, out AfterBorderLeftHit, 50f))
                        {
                            Debug.DrawRay(AfterBorderDummmyObject_Left.transform.position, AfterBorderDummmyObject_Left.transform.forward * 10, Color.green);
                        }
                        if (Physics.Raycast(AfterBorderDummmyObject_Right.transform.position, AfterBorderDummmyObject_Right.transform.forward, out AfterBorderRightHit, 50f))
                        {
                            Debug.DrawRay(AfterBorderDummmyObject_Right.transform.position, AfterBorderDummmyObject_Right.transform.forward * 10, Color.green);
                        }
                       
                    }
                    else
                    {
                        AfterBorderDummmyObject.gameObject.SetActive(false);
                        AfterBorderColliderName = string.Empty;
                    }
                }
            }
            else
            {
                DummyTargetPointer.gameObject.SetActive(false);
                AfterBorderDummmyObject.gameObject.SetActive(false);
                AfterBorderColliderName = string.Empty;
                DummyOtherBall.SetActive(true);
            }

            // Cushion or pocket: no split is shown. Both renderers collapse to the line from cue
            // ball to targetPoint and back, drawn at height 1.
            if(DummyCueBallHit.collider.name.Contains("Border") || DummyCueBallHit.collider.name.Contains("Goal"))
            {
                Vector3 newCuePos = dummyCueBall.position;
                Vector3 newPos = targetPoint.position;
                newCuePos.y = 1;
                newPos.y = 1;
                LRDummyBall.SetPosition(0, newCuePos);
                LRDummyBall.SetPosition(1, newPos);
                LRDummyBall.SetPosition(2, newCuePos);
                LRTargetPoint.SetPosition(0, newPos);
                LRTargetPoint.SetPosition(1, newCuePos);
            }
            else
            {
               
                // The contact point cancels, leaving normalPoint itself as the object ball's
                // predicted push.
                Cueball2otherballDir = DummyCueBallHit.point + normalPoint - DummyCueBallHit.point;
                DummyOtherBall.transform.position = DummyCueBallHit.collider.gameObject.transform.position;
                DummyOtherBall.transform.forward = normalPoint;
                Vector3 V3 = DummyCueBallHit.collider.gameObject.transform.position;
                // Object-ball line starts at the ball's centre V3 and runs along pointPos, both at
                // height 1.
                Vector3 newPos = pointPos;
                V3.y = 1;
                // On the robot's turn, also predict a combination: turn the hit ball's first child
                // along the push and sweep it to see whether the object ball would strike another
                // ball, filling OtherBallHitPoint and the finalDummyObject rays. Every ball
                // therefore needs a first child with a Rigidbody.
                if (isRobotTurn)
                {
                        if (DummyCueBallHit.collider.name != "Border" && DummyCueBallHit.collider.name != "Goal")
                        {
                            DummyCueBallHit.collider.gameObject.transform.GetChild(0).transform.forward = normalPoint;
                        }
                        if (DummyCueBallHit.collider.gameObject.transform.GetChild(0).GetComponent<Rigidbody>().SweepTest(DummyCueBallHit.collider.gameObject.transform.GetChild(0).transform.forward, out OtherBallHitPoint, 100f))
                        {
                            if (OtherBallHitPoint.collider.tag.Contains("Balls"))
                            {

                                finalDummyObject.gameObject.SetActive(true);
                                OtherBallNormalPoint = OtherBallHitPoint.normal.normalized * -1;
                                finalDummyObject.transform.position = OtherBallHitPoint.collider.gameObject.transform.position;
                                finalDummyObject.transform.forward = OtherBallNormalPoint;

                                Debug.DrawRay(OtherBallHitPoint.collider.gameObject.transform.position, OtherBallNormalPoint * 10, Color.green);
                                if(Physics.Raycast(OtherBallHitPoint.collider.gameObject.transform.position, OtherBallNormalPoint, out finalhitPoint, 50f))
                                {
                                    Debug.DrawRay(OtherBallHitPoint.collider.gameObject.transform.position, OtherBallNormalPoint * 10, Color.grey);

                                }
                                if (Physics.Raycast(finalDummyObject_Left.transform.position, finalDummyObject_Left.transform.forward, out finalDummyObject_LeftHitPoint, 50f))
                                {
                                    Debug.DrawRay(finalDummyObject_Left.transform.position, finalDummyObject_Left.transform.forward * 10, Color.grey);

                                }
                                if (Physics.Raycast(finalDummyObject_Right.transform.position, finalDummyObject_Right.transform.forward, out finalDummyObject_RightHitPoint, 50f))
                                {
                                    Debug.DrawRay(finalDummyObject_Right.transform.position, finalDummyObject_Right.transform.forward * 10, Color.grey);

                                }
                            }
                            else
                            {
                                finalDummyObject.gameObject.SetActive(false);
                            }
                        }
                }
                // Rays from the hit ball's centre and from the left and right dummies along the
                // push fill the Dummy hit fields; Target2_CenterHitPoint follows the first ray on
                // from whatever it met.
                if (Physics.Raycast(DummyCueBallHit.collider.gameObject.transform.position, normalPoint, out Dummy_CenterHitPoint, 50f))
                {
                    Vector3 normal2;
                    normal2 = Dummy_CenterHitPoint.normal.normalized * -1;
                    normal2.y = 0;
                    Debug.DrawRay(DummyCueBallHit.collider.gameObject.transform.position, normalPoint * 10, Color.red);
                    if(Physics.Raycast(Dummy_CenterHitPoint.collider.gameObject.transform.position, normal2, out Target2_CenterHitPoint, 50f))
                    {
                    }
                }
                if (Physics.Raycast(Dummy_Left.transform.position, Dummy_Left.transform.forward, out Dummy_LeftHitPoint, 50f))
                {
                    Debug.DrawRay(Dummy_Left.transform.position, Dummy_Left.transform.forward * 10, Color.red);

                }
                if (Physics.Raycast(Dummy_Right.transform.position, Dummy_Right.transform.forward, out Dummy_RightHitPoint, 50f))
                {
                    Debug.DrawRay(Dummy_Right.transform.position, Dummy_Right.transform.forward * 10, Color.red);

                }
                if (DummyOtherBall.gameObject.GetComponent<Rigidbody>().SweepTest(DummyOtherBall.transform.forward, out Dummy_OtherBallHitPoint, 100f))
                {
                    Vector3 normal1 = Dummy_OtherBallHitPoint.point;
                    normal1.y = 0;
                }

                // Line rules mirror the ring: a legal target gets the split, meaning the
                // object-ball line plus the cue ball turning along its tangent, and an illegal one
                // only the straight line there and back. Before groups every ball except the 8 is
                // legal.
                if (!isBallDecide)
                {
                    if (val == 8)
                    {
                        Vector3 newCuePos = dummyCueBall.position;
                        Vector3 newPos0 = targetPoint.position;
                        newCuePos.y = 1;
                        newPos0.y = 1;
                        LRDummyBall.SetPosition(0, newCuePos);
                        LRDummyBall.SetPosition(1, newPos0);
                        LRDummyBall.SetPosition(2, newCuePos);
                        LRTargetPoint.SetPosition(0, newPos0);
                        LRTargetPoint.SetPosition(1, newCuePos);
                    }
                    else
                    {
               
                        LRTargetPoint.SetPosition(0, V3);
                        LRTargetPoint.SetPosition(1, V3 + newPos);
                        
                        // Cue-ball tangent line: pointPos1 = 1 - angle1/90 scales its length from
                        // 0 to 2. Example: aim 60 degrees off NewP1 gives 0.333 and a line about
                        // 0.67 long; a near-straight hit, angle1 close to 90, gives almost none.
                        if (dotProduct > 0.0f)
                        {
                            
                            float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP1);
                            float pointPos1 = 1 - angle1 / 90;
                            Debug.DrawLine(targetPoint.position, targetPoint.position + NewP1, Color.yellow);
                            Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP1 * 2, pointPos1);

                            Vector3 newCuePos = dummyCueBall.position;
                            Vector3 newPos1 = targetPoint.position;
                            Vector3 newPos2 = NewDir1;
                            newCuePos.y = 1;
                            newPos1.y = 1;
                            newPos2.y = 1;
                            LRDummyBall.SetPosition(0, newCuePos);
                            LRDummyBall.SetPosition(1, newPos1);
                            LRDummyBall.SetPosition(2, newPos2);
                            // Stored tangent, read at stick release and used to orient
                            // AfterBallDummyObject below; the point terms cancel, leaving NewP1.
                            ball2CueballDir = (targetPoint.position + NewP1) - targetPoint.position;
                        }
                        else if (dotProduct < 0.0f)
                        {
                            
                            // Mirror of the branch above for the other side, using NewP2 for both
                            // the line and the stored tangent.
                            float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP2);
                            float pointPos1 = 1 - angle1 / 90;
                            Debug.DrawLine(targetPoint.position, targetPoint.position + NewP2, Color.yellow);
                            Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP2 * 2, pointPos1);

                            Vector3 newCuePos = dummyCueBall.position;
                            Vector3 newPos1 = targetPoint.position;
                            Vector3 newPos2 = NewDir1;
                            newCuePos.y = 1;
                            newPos1.y = 1;
                            newPos2.y = 1;
                            LRDummyBall.SetPosition(0, newCuePos);
                            LRDummyBall.SetPosition(1, newPos1);
                            LRDummyBall.SetPosition(2, newPos2);
                            ball2CueballDir = (targetPoint.position + NewP2) - targetPoint.position;
                        }                  
                    }
                }
                else
                {
                    // After groups: for the solid player a target of 9 or more gets the straight
                    // line, 1 to 7 the split, and the 8 the split only once can8BallStrike_solid
                    // is set.
                    if (current_Turn == solid)
                    {
                        if (val >= 9)
                        {
                            Vector3 newCuePos = dummyCueBall.position;
                            Vector3 newPos0 = targetPoint.position;
                            newCuePos.y = 1;
                            newPos0.y = 1;
                            LRDummyBall.SetPosition(0, newCuePos);
                            LRDummyBall.SetPosition(1, newPos0);
                            LRDummyBall.SetPosition(2, newCuePos);
                            LRTargetPoint.SetPosition(0, newPos0);
                            LRTargetPoint.SetPosition(1, newCuePos);
                        }
                        if (val <= 7)
                        {
                            LRTargetPoint.SetPosition(0, V3);
                            LRTargetPoint.SetPosition(1, V3 + newPos);
                            if (dotProduct > 0.0f)
                            {                            
                                float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP1);
                                float pointPos1 = 1 - angle1 / 90;
                                Debug.DrawLine(targetPoint.position, targetPoint.position + NewP1, Color.yellow);
                                Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP1 * 2, pointPos1);

                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos1 = targetPoint.position;
                                Vector3 newPos2 = NewDir1;
                                newCuePos.y = 1;
                                newPos1.y = 1;
                                newPos2.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos1);
                                LRDummyBall.SetPosition(2, newPos2);
                                ball2CueballDir = (targetPoint.position + NewP1) - targetPoint.position;
                            }
                            else if (dotProduct < 0.0f)
                            {                            
                                float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP2);
                                float pointPos1 = 1 - angle1 / 90;
                                Debug.DrawLine(targetPoint.position, targetPoint.position + NewP2, Color.yellow);
                                Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP2 * 2, pointPos1);

                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos1 = targetPoint.position;
                                Vector3 newPos2 = NewDir1;
                                newCuePos.y = 1;
                                newPos1.y = 1;
                                newPos2.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos1);
                                LRDummyBall.SetPosition(2, newPos2);
                                ball2CueballDir = (targetPoint.position + NewP2) - targetPoint.position;
                            }
                        }
                        if (val == 8)
                        {
                            if (can8BallStrike_solid)
                            {
                                LRTargetPoint.SetPosition(0, V3);
                                LRTargetPoint.SetPosition(1, V3 + newPos);
                                if (dotProduct > 0.0f)
                                {                                
                                    float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP1);
                                    float pointPos1 = 1 - angle1 / 90;
                                    Debug.DrawLine(targetPoint.position, targetPoint.position + NewP1, Color.yellow);
                                    Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP1 * 2, pointPos1);

                                    Vector3 newCuePos = dummyCueBall.position;
                                    Vector3 newPos1 = targetPoint.position;
                                    Vector3 newPos2 = NewDir1;
                                    newCuePos.y = 1;
                                    newPos1.y = 1;
                                    newPos2.y = 1;
                                    LRDummyBall.SetPosition(0, newCuePos);
                                    LRDummyBall.SetPosition(1, newPos1);
                                    LRDummyBall.SetPosition(2, newPos2);
                                    ball2CueballDir = (targetPoint.position + NewP1) - targetPoint.position;
                                }
                                else if (dotProduct < 0.0f)
                                {                               
                                    float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP2);
                                    float pointPos1 = 1 - angle1 / 90;
                                    Debug.DrawLine(targetPoint.position, targetPoint.position + NewP2, Color.yellow);
                                    Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP2 * 2, pointPos1);

                                    Vector3 newCuePos = dummyCueBall.position;
                                    Vector3 newPos1 = targetPoint.position;
                                    Vector3 newPos2 = NewDir1;
                                    newCuePos.y = 1;
                                    newPos1.y = 1;
                                    newPos2.y = 1;
                                    LRDummyBall.SetPosition(0, newCuePos);
                                    LRDummyBall.SetPosition(1, newPos1);
                                    LRDummyBall.SetPosition(2, newPos2);
                                    ball2CueballDir = (targetPoint.position + NewP2) - targetPoint.position;
                                }
                            }
                            else
                            {
                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos0 = targetPoint.position;
                                newCuePos.y = 1;
                                newPos0.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos0);
                                LRDummyBall.SetPosition(2, newCuePos);
                                LRTargetPoint.SetPosition(0, newPos0);
                                LRTargetPoint.SetPosition(1, newCuePos);
                            }
                        }
                    }
                    else if (current_Turn == stripes)
                    {
                        // Stripes mirror of the solid rules: 1 to 7 straight, 9 and up split, and
                        // the 8 split only after can8BallStrike_stripes is set.
                        if (val <= 7)
                        {
                            Vector3 newCuePos = dummyCueBall.position;
                            Vector3 newPos0 = targetPoint.position;
                            newCuePos.y = 1;
                            newPos0.y = 1;
                            LRDummyBall.SetPosition(0, newCuePos);
                            LRDummyBall.SetPosition(1, newPos0);
                            LRDummyBall.SetPosition(2, newCuePos);
                            LRTargetPoint.SetPosition(0, newPos0);
                            LRTargetPoint.SetPosition(1, newCuePos);
                        }
                        if (val >= 9)
                        {
                            LRTargetPoint.SetPosition(0, V3);
                            LRTargetPoint.SetPosition(1, V3 + newPos);
                           
                            if (dotProduct > 0.0f)
                            {
                                
                                float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP1);
                                float pointPos1 = 1 - angle1 / 90;
                                Debug.DrawLine(targetPoint.position, targetPoint.position + NewP1, Color.yellow);
                                Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP1 * 2, pointPos1);

                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos1 = targetPoint.position;
                                Vector3 newPos2 = NewDir1;
                                newCuePos.y = 1;
                                newPos1.y = 1;
                                newPos2.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos1);
                                LRDummyBall.SetPosition(2, newPos2);
                                ball2CueballDir = (targetPoint.position + NewP1) - targetPoint.position;
                            }
                            else if (dotProduct < 0.0f)
                            {
                                
                                float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP2);
                                float pointPos1 = 1 - angle1 / 90;
                                Debug.DrawLine(targetPoint.position, targetPoint.position + NewP2, Color.yellow);
                                Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP2 * 2, pointPos1);

                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos1 = targetPoint.position;
                                Vector3 newPos2 = NewDir1;
                                newCuePos.y = 1;
                                newPos1.y = 1;
                                newPos2.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos1);
                                LRDummyBall.SetPosition(2, newPos2);
                                ball2CueballDir = (targetPoint.position + NewP2) - targetPoint.position;
                            }
                        }
                        if (val == 8)
                        {
                            if (can8BallStrike_stripes)
                            {
                                LRTargetPoint.SetPosition(0, V3);
                                LRTargetPoint.SetPosition(1, V3 + newPos);
                                if (dotProduct > 0.0f)
                                {                               
                                    float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP1);
                                    float pointPos1 = 1 - angle1 / 90;
                                    Debug.DrawLine(targetPoint.position, targetPoint.position + NewP1, Color.yellow);
                                    Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP1 * 2, pointPos1);

                                    Vector3 newCuePos = dummyCueBall.position;
                                    Vector3 newPos1 = targetPoint.position;
                                    Vector3 newPos2 = NewDir1;
                                    newCuePos.y = 1;
                                    newPos1.y = 1;
                                    newPos2.y = 1;
                                    LRDummyBall.SetPosition(0, newCuePos);
                                    LRDummyBall.SetPosition(1, newPos1);
                                    LRDummyBall.SetPosition(2, newPos2);
                                    ball2CueballDir = (targetPoint.position + NewP1) - targetPoint.position;
                                }
                                else if (dotProduct < 0.0f)
                                {                                
                                    float angle1 = Vector3.Angle(dummyCueBall.forward * DummyCueBallHit.distance, NewP2);
                                    float pointPos1 = 1 - angle1 / 90;
                                    Debug.DrawLine(targetPoint.position, targetPoint.position + NewP2, Color.yellow);
                                    Vector3 NewDir1 = Vector3.Lerp(targetPoint.position, targetPoint.position + NewP2 * 2, pointPos1);

                                    Vector3 newCuePos = dummyCueBall.position;
                                    Vector3 newPos1 = targetPoint.position;
                                    Vector3 newPos2 = NewDir1;
                                    newCuePos.y = 1;
                                    newPos1.y = 1;
                                    newPos2.y = 1;
                                    LRDummyBall.SetPosition(0, newCuePos);
                                    LRDummyBall.SetPosition(1, newPos1);
                                    LRDummyBall.SetPosition(2, newPos2);
                                    ball2CueballDir = (targetPoint.position + NewP2) - targetPoint.position;
                                }
                            }
                            else
                            {
                                Vector3 newCuePos = dummyCueBall.position;
                                Vector3 newPos0 = targetPoint.position;
                                newCuePos.y = 1;
                                newPos0.y = 1;
                                LRDummyBall.SetPosition(0, newCuePos);
                                LRDummyBall.SetPosition(1, newPos0);
                                LRDummyBall.SetPosition(2, newCuePos);
                                LRTargetPoint.SetPosition(0, newPos0);
                                LRTargetPoint.SetPosition(1, newCuePos);
                            }
                        }
                    }

                }
                // When a ball was hit, put AfterBallDummyObject at the target facing the cue
                // ball's tangent and cast its left and right rays into AfterBallLeftHit and
                // AfterBallRightHit.
                if (DummyCueBallHit.collider.tag.Contains("Balls"))
                {
                    AfterBallDummyObject.transform.forward = ball2CueballDir;
                    AfterBallDummyObject.transform.position = targetPoint.transform.position;

                    
                    if (Physics.Raycast(AfterBallDummyObject_left.transform.position, AfterBallDummyObject_left.transform.forward, out AfterBallLeftHit, 50f))
                    {
                        Debug.DrawRay(AfterBallDummyObject_left.transform.position, AfterBallDummyObject_left.transform.forward * 10, Color.blue);
                    }
                    if (Physics.Raycast(AfterBallDummyObject_right.transform.position, AfterBallDummyObject_right.transform.forward, out AfterBallRightHit, 50f))
                    {
                        Debug.DrawRay(AfterBallDummyObject_right.transform.position, AfterBallDummyObject_right.transform.forward * 10, Color.blue);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hands a potted ball to PotedBall's grill routine after a 1.5 second wait.
    /// </summary>
    internal IEnumerator GrillBall(GameObject b)
    {
        
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(PotedBall.Inst.BallOnGrill(b));
    }


    /// <summary>
    /// Robot placement of the ball in hand. After TakeBallPos has built the candidates, they are
    /// walked in order: the first whose isBallTracked is false receives the cue ball, and each
    /// tracked one before it has the clone at the same index destroyed. Ball in hand ends either
    /// way.
    /// </summary>
    IEnumerator takeballpos()
    {
        yield return StartCoroutine(TakeBallPos());
        if (ballposDecide.Count >= 1)
        {
            for (int i = 0; i < ballposDecide.Count; i++)
            {
                if (!ballposDecide[i].isBallTracked)
                {
                    StartCoroutine(WhiteBallMoveToDest(ballposDecide[i].gameObject,ballposDecide[i].distance));
                    break;
                }
                else
                {
                    if (CloneObjectCube.Count >= 1)
                    {
                        Destroy(CloneObjectCube[i]);
                    }
                }
            }
            isBallMoveable = false;
        }
        else
        {
            isBallMoveable = false;
        }
    }
    /// <summary>
    /// Sends every ball in PoteBalls to the grill, one every 1.5 s; with GrillBall's own wait, ball
    /// i starts at 1.5 * (i + 1) s, so the third starts at 4.5 s.
    /// </summary>
    private IEnumerator PotedBallOnGrill()
    {
        for (int i = 0; i < PoteBalls.Count; i++)
        {
            StartCoroutine(GrillBall(PoteBalls[i].gameObject));
            yield return new WaitForSeconds(1.5f);
        }
    }

    /// <summary>
    /// true shows the stick, dummy, target and slider unless the cue ball is on the grill; false
    /// hides them, shows the placement sprite and snaps the cue ball onto it upright. isActive
    /// follows the choice.
    /// </summary>
    internal void EnableObj(bool isTrue)
    {
        if (isTrue)
        {
            if (!PotedBall.Inst.isWhiteBallOnGrill)
            {
                stickTrans.gameObject.SetActive(true);
                dummyCueBall.gameObject.SetActive(true);
                targetPoint.gameObject.SetActive(true);
                mySlider.interactable = true;
                isActive = true;
                BallMovementSprite.gameObject.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else
        {
            stickTrans.gameObject.SetActive(false);
            dummyCueBall.gameObject.SetActive(false);
            targetPoint.gameObject.SetActive(false);
            mySlider.interactable = false;
            BallMovementSprite.gameObject.GetComponent<MeshRenderer>().enabled = true;
            cueBall.position = BallMovementSprite.transform.position;
            cueBall.transform.rotation = Quaternion.identity;
            isActive = false;
        }
    }
    /// <summary>
    /// The six robot tracker objects are always shown or hidden together.
    /// </summary>
    void setBallTracker(bool val)
    {
        Robo_BallTracker0.SetActive(val );
        Robo_BallTracker1.SetActive(val );
        Robo_BallTracker2.SetActive(val );
        Robo_BallTracker3.SetActive(val );
        Robo_BallTracker4.SetActive(val );
        Robo_BallTracker5.SetActive(val );
    }
    /// <summary>
    /// Per frame, in this order: respawn check, robot trackers and placement, texts, stick look,
    /// timer images and hand indicator, then the settled or moving branch of the rules, the follow
    /// of the aiming objects, and mouse input.
    /// </summary>
    void Update()
    {
        // Respawn after a scratch only once the whole table is still. The request flag is cleared
        // before newBall starts, so one request starts one respawn.
        if(IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f)
            {
                if(PotedBall.Inst.CanCreateNewBall)
                {
                    PotedBall.Inst.CanCreateNewBall = false;
                    StartCoroutine(newBall());
                }
            }
        }

        // The robot's trackers show only on turn 1 with ball in hand and everything still.
        if (current_Turn == 1 && isBallMoveable)
        {
            if (IsAllBallStable())
            {
                if (body.velocity.magnitude < 0.1f)
                {
                    setBallTracker(true);
                }
                else
                {
                    setBallTracker(false);
                }
            }
            else
            {
                setBallTracker(false);
            }
        }
        else
        {
            setBallTracker(false);
        }
        // One2One robot placement. This test passes on every still frame, so TakeBallPos (through
        // isTakePos) and WhiteBallMoveToDest (through isAssign) each do their work once until
        // PassTurn clears the guards.
        if (GC.Inst.gameMode.Equals(GameMode.One2One))
        {
            if (Inst.isBallMoveable && Inst.current_Turn == 1 && Inst.IsAllBallStable())
            {
                if (Inst.body.velocity.magnitude < 0.1f)
                {
                    if (isTakeBall == true)
                    {
                        StartCoroutine(takeballpos());                        
                    }
                }
            }
        }
      
        if (GameResult.Inst.IsWinScreenOpen == true)
        {
            Playing_Ui.Inst.BottomText.gameObject.SetActive(false);
            Playing_Ui.Inst.BottomText_bg.SetActive(false);
        }
        else
        {
            Playing_Ui.Inst.BottomText.gameObject.SetActive(true);
        }
        // Cue-ball-in-hand message, shown once until a Goal trigger sets isShowText1 again. It
        // names the player who does not hold current_Turn.
        if (cueBall_List.Count >= 1 && isBallMoveable && isShowText1 && !PotedBall.Inst.isWhiteBallOnGrill && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
        {
            isShowText1 = false;
            if (current_Turn == 0)
            {
                if (GC.Inst.gameMode.Equals(GameMode.Offline))
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("Player Two has cueBall in Hand "));
                }
                else
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1(GameData.Inst.OppName+ " has cueBall in Hand "));
                }
            }
            if (current_Turn == 1)
            {
                if (GC.Inst.gameMode.Equals(GameMode.Offline))
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("Player One has cueBall in Hand "));
                }
                else
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1(GameData.Inst.UserName + " has cueBall in Hand "));
                }
            }
        }
        // Caps the stick pull at 1.5; GetValueOfSlider applies the same cap.
        if (mySlider.value >= 1.5f)
        {
            mySlider.value = 1.5f;
        }
        // On the robot's turn only Stick1 is shown, with the first stick material; otherwise the
        // player's own stick setup is applied.
        if(GC.Inst.gameMode.Equals(GameMode.One2One))
        {
            if (isRobotTurn)
            {
                Playing_Ui.Inst.Stick5.gameObject.SetActive(false);
                Playing_Ui.Inst.Stick4.gameObject.SetActive(false);
                Playing_Ui.Inst.Stick3.gameObject.SetActive(false);
                Playing_Ui.Inst.Stick2.gameObject.SetActive(false);
                Playing_Ui.Inst.Stick1.gameObject.SetActive(true);
             
                Playing_Ui.Inst.Stick1.GetComponent<MeshRenderer>().material = PlayerCustomization.Inst.StickMaterial[0];

            }
            else
            {
                Playing_Ui.Inst.setPlaying();
            }
        }
        else
        {
            Playing_Ui.Inst.setPlaying();
        }
        // Child 0 of this object shows only while the whole table, cue ball included, is still.
        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        Debug.DrawRay(this.transform.position, body.velocity.normalized * 10, Color.cyan);
        // Each still period switches the timer image to the current player once; the moving branch
        // clears isStartTimer1 and isStartTimer2 for the next one.
        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f && current_Turn == 0 && isStartTimer1 != true)
            {
                isStartTimer1 = true;
                Playing_Ui.Inst.Filledimg1.gameObject.SetActive(true);
                Playing_Ui.Inst.Filledimg2.gameObject.SetActive(false);
            }
        }

        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f && current_Turn == 1 && isStartTimer2 != true)
            {
                isStartTimer2 = true;
                Playing_Ui.Inst.Filledimg1.gameObject.SetActive(false);
                Playing_Ui.Inst.Filledimg2.gameObject.SetActive(true);
            }
        }
        // Hand indicator and placement sprite show only for ball in hand while the cue ball is on
        // the table and not in a pocket or on the grill.
        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f && isBallMoveable == true && !PotedBall.Inst.isWhiteBallOnGrill && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
            {
                Hand_Indicator.gameObject.SetActive(true);
                BallMovementSprite.gameObject.SetActive(true);
            }
            else
            {
                Hand_Indicator.gameObject.SetActive(false);
                BallMovementSprite.gameObject.SetActive(false);
            }
        }
        else
        {
            Hand_Indicator.gameObject.SetActive(false);
            BallMovementSprite.gameObject.SetActive(false);
        }

        // Once the 8 is down the table never settles again, so the turn that potted it stays for
        // CheckForWon, however late the 8 reaches the end of the rail.
        if (IsAllBallStable() && body.velocity.magnitude < 0.1f && !PotedBall.Inst.isWhiteBallOnGrill && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom && !CollectedBall.Exists(b => b.name.Equals("8")))
        {
            // The stick comes back unless the ball in hand is hovering over another ball.
            if (BallColliderName.Equals(string.Empty) || !BallColliderName.Contains("Balls"))
            {
                EnableObj(true);
            }
            // The grill flag is cleared and isStopTimer re-armed, so the next shot stops the
            // timers again.
            Ball.Inst.IsBallOnGrill = false;
            isStopTimer = false;

            // DrawLine sweeps first; the repeat sweep here only decides which helpers show: the
            // after-ball dummy when a ball is hit, the cushion pointer otherwise, and targetPoint2
            // only when the reflected path reaches a ball.
            DrawLine();
            isFirstHitAfterBorder = true;
            if (dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(dummyCueBall.forward, out DummyCueBallHit, 100f))
            {
                if (DummyCueBallHit.collider.tag.Contains("Balls"))
                {
                    AfterBallDummyObject.SetActive(true);
                    DummyTargetPointer.SetActive(false);

                }
                else
                {
                    AfterBallDummyObject.SetActive(false);
                    DummyTargetPointer.gameObject.SetActive(true);
                }
                if (DummyCueBallHit.collider.tag.Contains("Border") )
                {
                    if (DummyTargetPointer.gameObject.GetComponent<Rigidbody>().SweepTest(DummyTargetPointer.transform.forward, out AfterBorderHitPoint, 50f))
                    {
                        if (AfterBorderHitPoint.collider.tag.Contains("Balls") && DummyCueBallHit.collider.name.Contains("Border"))
                        {
                            targetPoint2.gameObject.SetActive(true);
                        }
                        else
                        {
                            targetPoint2.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    targetPoint2.gameObject.SetActive(false);
                }
            }
            // Until the first strike every still frame grants ball in hand, which is how placement
            // before the break works.
            if (!isFirstStroke)
            {
                isBallMoveable = true;
            }

            // Runs on the first still frame only: start sound, who-breaks message and the isPlayer
            // flags.
            if (isFirstTurn == true)
            {
                isFirstTurn = false;
                SoundManager.Inst.PlayingSound(0);

                if (current_Turn == 0)
                {
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        BottomText_Bg.gameObject.SetActive(true);
                        StartCoroutine(showtext1("Player One is Breaking"));
                    }
                    else
                    {
                        BottomText_Bg.gameObject.SetActive(true);
                        StartCoroutine(showtext1(GameData.Inst.UserName + "  is Breaking"));
                    }
                }
                if (current_Turn == 1)
                {
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        BottomText_Bg.gameObject.SetActive(true);
                        StartCoroutine(showtext1("Player Two is Breaking"));
                    }
                    else
                    {
                        BottomText_Bg.gameObject.SetActive(true);
                        StartCoroutine(showtext1(GameData.Inst.OppName + "  is Breaking"));
                    }
                }
                if (current_Turn == 0)
                {
                    isPlayer1 = true;
                    isPlayer2 = false;
                }
                else if (current_Turn == 1)
                {
                    isPlayer1 = false;
                    isPlayer2 = true;
                }
            }

            // Turn decision, once per shot through isHitCue, or on a timeout. The shooter keeps
            // the turn only with no wrong first ball, no timeout, no scratch and at least one ball
            // collected, and then only if a ball of their group went down or it was the break.
            // Examples: the solid player pots 3 cleanly and keeps it; pots only 12 and passes;
            // pots 3 but scratches and passes.
            if (isHitCue == true || isTimeOut == true)
            {
                isHitCue = false;
                if (isHitedWrongBall == false && isTimeOut == false && isWhiteBallPot() == false && CollectedBall.Count >= 1)
                {
                    if (isSameBallPot(current_Turn) || turnCount == 0)
                    {
                        PassTurn(current_Turn);
                    }
                    else
                    {
                        PassTurn(Next_Turn(current_Turn));
                    }
                }
                else
                {
                    PassTurn(Next_Turn(current_Turn));
                }
            }
            // Per-shot records are cleared on every still frame, after the turn decision above has
            // read them.
            IsAnyBallOnGrill = false;
            LastCollectedBalls.Clear();
            PoteBalls.Clear();
            CueBallColliderName.Clear();
            CueBallColliderName_Ball.Clear();
            cueBall_List.Clear();
            isDone0 = false; isDone1 = false; isDone2 = false; isDone3 = false; isDone4 = false; isDone5 = false;
            PotedBallCounter = 0;
        }
        else
        {
            // Moving branch: arms the turn decision, clears the timer-start flags, stops both
            // timers once and hides every aiming object, so nothing can be struck mid-shot.
            BallColliderName = string.Empty;
            isHitCue = true;
            isStartTimer1 = false;
            isStartTimer2 = false;
            if (!isStopTimer)
            {
                isStopTimer = true;
                Playing_Ui.Inst.StopTimer1();
                Playing_Ui.Inst.StopTimer2();
            }
            stickTrans.gameObject.SetActive(false);
            dummyCueBall.gameObject.SetActive(false);
            targetPoint.gameObject.SetActive(false);
            DummyOtherBall.gameObject.SetActive(false);
            finalDummyObject.gameObject.SetActive(false);
            AfterBorderDummmyObject.gameObject.SetActive(false);
            DummyTargetPointer.gameObject.SetActive(false);
            AfterBallDummyObject.SetActive(false);
            mySlider.interactable = false;
            isActive = false;

            // Take the icon of every collected ball off the group lists; balls already removed
            // simply match nothing on later frames.
            if (CollectedBall.Count >= 1)
            {
                for (int i = 0; i < CollectedBall.Count; i++)
                {
                    RemoveObject(CollectedBall[i].name);
                }
            }

            // When a decided group has no icons left, its player may go for the 8. The bottom
            // message shows only when player one (turn 0) owns that group; the flag makes this
            // happen once.
            if (Solid_list.Count == 0 && ballDecide_list.Count >= 1 && isBallDecide == true && can8BallStrike_solid == false)
            {
                if (solid == 0)
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("You Have Only 8Ball to strike"));;
                }
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "You Have Only 8Ball to strike";
                can8BallStrike_solid = true;
            }
            if (Stripe_list.Count == 0 && ballDecide_list.Count >= 1 && isBallDecide == true && can8BallStrike_stripes == false)
            {
                if (stripes == 0)
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("You Have Only 8Ball to strike"));;
                }
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "You Have Only 8Ball to strike";
                can8BallStrike_stripes = true;
            }
            // Before groups, hitting the 8 first gives the next player ball in hand.
            if (CueBallColliderName_Ball.Count >= 1 && isBallDecide == false)
            {
                int val;
                int.TryParse(CueBallColliderName_Ball[0], out val);
                if (val == 8)
                {
                    isBallMoveable = true;
                }
            }
            // After groups, a first contact with the other group, or with the 8 before it is
            // allowed, is a foul: ball in hand, and isHitedWrongBall makes the turn pass. Example:
            // the solid player first touches ball 11.
            if (CueBallColliderName_Ball.Count >= 1 && isBallDecide == true)
            {
                int val;
                int.TryParse(CueBallColliderName_Ball[0], out val);
                if (current_Turn == solid)
                {
                    if (can8BallStrike_solid == false && val == 8)
                    {
                        isBallMoveable = true;
                        isHitedWrongBall = true;
                    }
                    if (val >= 9)
                    {
                        isBallMoveable = true;
                        isHitedWrongBall = true;
                    }
                }
                if (current_Turn == stripes)
                {
                    if (can8BallStrike_stripes == false && val == 8)
                    {
                        isBallMoveable = true;
                        isHitedWrongBall = true;
                    }
                    if (val <= 7)
                    {
                        isBallMoveable = true;
                        isHitedWrongBall = true;
                    }
                }
            }
            // Groups are decided by the first entry of ballDecide_list, unless the cue ball went
            // down too. 1 to 7 makes the shooter solid and 9 to 15 stripes, the other player
            // taking the other group; an 8 there sets isBallDecide without giving groups.
            if (ballDecide_list.Count >= 1 && isBallDecide == false && !isWhiteBallPot())
            {
                isBallDecide = true;
                int val;
                int.TryParse(ballDecide_list[0].name, out val);
                if (val <= 7)
                {
                    BallDecideText.gameObject.SetActive(true);
                    BallDecideText.text = "You are Solid";
                    // solid and stripes now hold 0 and 1, so the current_Turn tests elsewhere
                    // start to match.
                    solid = current_Turn;
                    stripes = Next_Turn(current_Turn);
                    StartCoroutine(DisableText());
                    if (current_Turn == 0)
                    {
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            StartCoroutine(showtext("Player One is Solid"));
                        }
                        else
                        {
                            StartCoroutine(showtext("You are Solid"));
                        }
                        // The icon prefab is chosen by who holds solids:
                        // player1_solid__player2_stripes when player one is solid. Its children,
                        // named with a b before the number, are sorted into Solid_list (1 to 7)
                        // and Stripe_list (9 and up); the 8 goes to neither.
                        GameObject cloneObject = Instantiate(player1_solid__player2_stripes.gameObject, new Vector3(player1_solid__player2_stripes.transform.position.x,
                        player1_solid__player2_stripes.transform.position.y, player1_solid__player2_stripes.transform.position.z), Quaternion.identity);
                        isBallDecieAvailable = true;
                        foreach (Transform child in cloneObject.transform.transform)
                        {
                            string s = getTrimed1(child.name);
                            int value;
                            int.TryParse(s, out value);
                            if (value <= 7)
                            {
                                Solid_list.Add(child);
                            }
                            if (value >= 9)
                            {
                                Stripe_list.Add(child);
                            }
                        }
                    }
                    else if (current_Turn == 1)
                    {
                        // Online texts speak to the local player, who is turn 0, so turn 1 taking
                        // solids tells them they are stripes.
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            StartCoroutine(showtext("Player Two is Solid"));
                        }
                        else
                        {
                            StartCoroutine(showtext("You are Stripes"));
                        }
                        GameObject cloneObject1 = Instantiate(player2_solid__player1_stripes.gameObject, new Vector3(player2_solid__player1_stripes.transform.position.x,
                       player2_solid__player1_stripes.transform.position.y, player2_solid__player1_stripes.transform.position.z), Quaternion.identity);
                        isBallDecieAvailable = true;
                        foreach (Transform child1 in cloneObject1.transform.transform)
                        {
                            string s = getTrimed1(child1.name);
                            int value;
                            int.TryParse(s, out value);
                            if (value <= 7)
                            {
                                Solid_list.Add(child1);

                            }
                            if (value >= 9)
                            {
                                Stripe_list.Add(child1);
                            }
                        }


                    }
                }
                if (val >= 9)
                {
                    BallDecideText.gameObject.SetActive(true);
                    BallDecideText.text = "You are Stripes";
                    stripes = current_Turn;
                    solid = Next_Turn(current_Turn);
                    StartCoroutine(DisableText());
                    if (current_Turn == 0)
                    {
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            StartCoroutine(showtext("Player One is Stripes"));
                        }
                        else
                        {
                            StartCoroutine(showtext("You are Stripes"));
                        }
                        GameObject cloneObject1 = Instantiate(player2_solid__player1_stripes.gameObject, new Vector3(player2_solid__player1_stripes.transform.position.x,
                        player2_solid__player1_stripes.transform.position.y, player2_solid__player1_stripes.transform.position.z), Quaternion.identity);
                        isBallDecieAvailable = true;
                        foreach (Transform child1 in cloneObject1.transform.transform)
                        {
                            string s = getTrimed1(child1.name);
                            int value;
                            int.TryParse(s, out value);
                            if (value <= 7)
                            {
                                Solid_list.Add(child1);
                            }
                            if (value >= 9)
                            {
                                Stripe_list.Add(child1);
                            }
                        }
                    }
                    else if (current_Turn == 1)
                    {
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            StartCoroutine(showtext("Player Two is Stripes"));
                        }
                        else
                        {
                            StartCoroutine(showtext("You are Solid"));
                        }
                        GameObject cloneObject = Instantiate(player1_solid__player2_stripes.gameObject, new Vector3(player1_solid__player2_stripes.transform.position.x,
                        player1_solid__player2_stripes.transform.position.y, player1_solid__player2_stripes.transform.position.z), Quaternion.identity);
                        isBallDecieAvailable = true;
                        foreach (Transform child in cloneObject.transform.transform)
                        {
                            string s = getTrimed1(child.name);
                            int value;
                            int.TryParse(s, out value);
                            if (value <= 7)
                            {
                                Solid_list.Add(child);
                            }
                            if (value >= 9)
                            {
                                Stripe_list.Add(child);
                            }
                        }
                    }
                }


            }

            // Lock input, stop the timers once and judge the game one second later through
            // CheckForWon for the player whose turn it is.
            if (is8BallStriked)
            {
                TouchOff = true;
                if (!isStopTimer)
                {
                    isStopTimer = true;
                    Playing_Ui.Inst.StopTimer1();
                    Playing_Ui.Inst.StopTimer2();
                }
                is8BallStriked = false;
                StartCoroutine(CheckForWon(current_Turn));

            }
            // Show the 8-ball badge once for the local side (turn 0) and once for the opponent
            // (turn 1) when their group is cleared.
            if (isBallDecide == true)
            {
                if (solid == 0 && can8BallStrike_solid == true && isShow8ball_User == false)
                {
                    isShow8ball_User = true;
                    Instantiate(User8Ball.gameObject, User8Ball.transform.position, User8Ball.transform.rotation);
                }
                if (stripes == 0 && can8BallStrike_stripes == true && isShow8ball_User == false)
                {
                    isShow8ball_User = true;
                    Instantiate(User8Ball.gameObject, User8Ball.transform.position, User8Ball.transform.rotation);
                }
                if (solid == 1 && can8BallStrike_solid == true && isShow8ball_Opp == false)
                {
                    isShow8ball_Opp = true;
                    Instantiate(Opp8Ball.gameObject, Opp8Ball.transform.position, Opp8Ball.transform.rotation);
                }
                if (stripes == 1 && can8BallStrike_stripes == true && isShow8ball_Opp == false)
                {
                    isShow8ball_Opp = true;
                    Instantiate(Opp8Ball.gameObject, Opp8Ball.transform.position, Opp8Ball.transform.rotation);
                }
            }
        }
        // While the stick is not being pulled, every aiming object follows the cue ball, and
        // StickEndPos is set 5 units behind it against the stick's forward.
        if (!isStickRotate)
        {
            dummyCueBall.position = body.position;     
            BallMovementSprite.transform.position = body.position;
            stickTrans.position = body.position;
            Hand_Indicator.transform.position = body.position;
            StickStartPos =  stickTrans.position;
            BoundObj.transform.position = body.position;
            StickEndPos =  StickStartPos + (-stickTrans.forward.normalized * 5);

        }
        

        // Mouse input is ignored on the robot's turn. Down, drag and up can all run in the same
        // frame, in that order.
        if (Input.GetMouseButtonDown(0) && !isRobotTurn)
        {
          
            MouseDown();
        }

        if (Input.GetMouseButton(0) && !isRobotTurn)
        {
           
            MouseDrag();
        }

        if (Input.GetMouseButtonUp(0) && !isRobotTurn)
        {
            down = true;
            IsContinuesDrag = false;
            OnClickUp();
            MouseUp();
        }
        // Any contact of the cue ball ends the break-area limit on placement.
        if (CueBallColliderName.Count >= 1)
        {
            isFirstHit = false;
        }
    }
    /// <summary>
    /// Both wait for the UI text routine, so a caller that yields on them resumes after the text.
    /// </summary>
    private IEnumerator showtext(string msg)
    {
        yield return StartCoroutine(Playing_Ui.Inst.ShowTheGameText(msg));
    }
    private IEnumerator showtext1(string msg)
    {
        yield return StartCoroutine(Playing_Ui.Inst.ShowTheBottomText(msg));
    }
   
    /// <summary>
    /// Robot placement: lift the cue ball to y = 3 and move it onto the chosen candidate, then aim
    /// the player and robot sticks along the candidate's right axis and strike two seconds later
    /// through AddForce. isAssign keeps this to once per turn.
    /// </summary>
    private IEnumerator WhiteBallMoveToDest(GameObject obj,float dist)
    {
        if (!isAssign)
        {
            isAssign = true;
            isInChangePos = true;
            Vector3 tempPos = transform.position;
            tempPos.y = 3;
            transform.position = tempPos;
            // The loop never yields, so the whole move happens within this frame; MoveTowards
            // lands exactly on the target, which ends it.
            while (transform.position != obj.transform.position)
            {
                transform.position = Vector3.MoveTowards(transform.position, obj.transform.position, 20 * Time.deltaTime);
            }
            Robot.Inst.isStickDirDecide = false;
            dummyCueBall.transform.position = transform.position;
            dummyCueBall.transform.forward = obj.transform.right;
            stickTrans.transform.position = transform.position;
            stickTrans.transform.forward = dummyCueBall.transform.forward;
            RoboStick.Inst.DummyCueball_Robot.transform.position = transform.position;
            RoboStick.Inst.DummyCueball_Robot.transform.forward = dummyCueBall.transform.forward;
            RoboStick.Inst.StickTrans_Robot.transform.position = transform.position;
            RoboStick.Inst.StickTrans_Robot.transform.forward = dummyCueBall.transform.forward;
            Invoke("AddForce", 2);
        }
        yield return null;
    }

    /// <summary>
    /// Runs from Invoke in WhiteBallMoveToDest; the stick direction is marked decided before the
    /// strike.
    /// </summary>
    private void AddForce()
    {
        Robot.Inst.isStickDirDecide = true;
        AddForceInDirection(hitdist * 5);
    }
    /// <summary>
    /// true makes every object ball kinematic with continuous detection and locks height and
    /// rotation of the dummy and this object; false makes the balls dynamic with discrete detection
    /// and locks only height. The cue ball's y is set to 0 either way.
    /// </summary>
    internal void FreezzConstrain(bool IsFreez)
    {
        if (IsFreez)
        {
            for (int i = 0; i < Balllist.Count; i++)
            {
                Balllist[i].gameObject.GetComponent<Rigidbody>().isKinematic = true;
                Balllist[i].gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;
                Balllist[i].gameObject.GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
            }
            Vector3 tempPos = body.position;
            tempPos.y = 0;
            body.position = tempPos;

            dummyCueBall.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            dummyCueBall.gameObject.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotation;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            gameObject.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotation;

        }
        else
        {
            Vector3 tempPos = body.position;
            tempPos.y = 0;
            body.position = tempPos;
            for (int i = 0; i < Balllist.Count; i++)
            {
                Balllist[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
                Balllist[i].gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Extrapolate;
                Balllist[i].gameObject.GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Discrete;
            }
            Vector3 tempPos1 = body.position;
            tempPos1.y = 0;
            body.position = tempPos1;
            dummyCueBall.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // The second assignment replaces None, leaving only FreezePositionY; the same holds
            // for this object below.
            dummyCueBall.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        }
    }

    private void DestroyRigidBody(Ball ball)
    {
        Destroy(ball.gameObject.GetComponent<Rigidbody>());
    }
    /// <summary>
    /// Rebuilds a ball's Rigidbody with mass 5, both drags 0.5, extrapolation, discrete detection
    /// and height locked.
    /// </summary>
    private void AddRigidBody(Ball ball)
    {
        ball.gameObject.AddComponent<Rigidbody>();
        ball.gameObject.GetComponent<Rigidbody>().mass = 5f;
        ball.gameObject.GetComponent<Rigidbody>().drag = 0.5f;
        ball.gameObject.GetComponent<Rigidbody>().angularDrag = 0.5f;
        ball.gameObject.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Extrapolate;
        ball.gameObject.GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Discrete;
        ball.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
    
    }
    /// <summary>
    /// Judges the game one second after the 8 went down, for the given turn. With groups decided:
    /// both groups cleared, the shooter wins; one cleared, the shooter wins only if it is their
    /// group; none cleared, the shooter loses. Without groups the shooter loses. The first argument
    /// of OpenWinScreen names the winner, and isWinScreenOpen allows one call.
    /// </summary>
    internal IEnumerator CheckForWon(int Current_Turn)
    {
        
        yield return new WaitForSeconds(1);
        if (isBallDecieAvailable == true)
        {
            if(can8BallStrike_solid == true && can8BallStrike_stripes == true)
            {
                if(Current_Turn == 0)
                {
                    if (!isWinScreenOpen)
                    {
                        isWinScreenOpen = true;
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            GameResult.Inst.OpenWinScreen("Player1", "Player One Poted all Balls");
                        }
                        else
                        {
                            GameResult.Inst.OpenWinScreen("Player1", "You Poted All Balls");
                        }
                    }
                }
                else
                {
                    if (!isWinScreenOpen)
                    {
                        isWinScreenOpen = true;
                        if (GC.Inst.gameMode.Equals(GameMode.Offline))
                        {
                            GameResult.Inst.OpenWinScreen("Player2", "Player Two Poted all Balls");
                        }
                        else
                        {
                            GameResult.Inst.OpenWinScreen("Player2", "Opp Poted All Balls");
                        }
                    }
                }
               
            }
            else if(can8BallStrike_solid == true && can8BallStrike_stripes == false)
            {
                // Example: turn 1 pots the 8 with only solids cleared; solid == 1 makes player two
                // the winner, otherwise player one wins.
                if (Current_Turn == 0)
                {
                    if (solid == 0)
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Player One Poted all Balls");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "You Poted All Balls");
                            }
                        }
                    }
                    else
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Player One Poted 8 Ball BeFore");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "You Poted 8 Ball Before");
                            }
                        }
                    }
                }
                else
                {
                    if (solid == 1)
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Player Two Poted all Balls");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Opp Poted All Balls");
                            }
                        }
                    }
                    else
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Player Two Poted 8 Ball BeFore");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Opp Poted 8 Ball Before");
                            }
                        }
                    }
                }
            }
            else if (can8BallStrike_stripes == true && can8BallStrike_solid == false)
            {
                if (Current_Turn == 0)
                {
                    if (stripes == 0)
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Player One Poted all Balls");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "You Poted All Balls");
                            }
                        }
                    }
                    else
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Player One Poted 8 Ball BeFore");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "You Poted 8 Ball Before");
                            }
                        }
                    }
                }
                else
                {
                    if (stripes == 1)
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Player Two Poted all Balls");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player2", "Opp Poted All Balls");
                            }
                        }
                    }
                    else
                    {
                        if (!isWinScreenOpen)
                        {
                            isWinScreenOpen = true;
                            if (GC.Inst.gameMode.Equals(GameMode.Offline))
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Player Two Poted 8 Ball BeFore");
                            }
                            else
                            {
                                GameResult.Inst.OpenWinScreen("Player1", "Opp Poted 8 Ball Before");
                            }
                        }
                    }
                }
            }
            else if (Current_Turn == 0)
            {
                // No group cleared yet: the 8 went down early and the shooter loses.
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "Player 2 won the Game";
                StartCoroutine(DisableText());
                if (!isWinScreenOpen)
                {
                    isWinScreenOpen = true;
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        GameResult.Inst.OpenWinScreen("Player2", "Player One Poted 8 ball before");
                    }
                    else
                    {
                        GameResult.Inst.OpenWinScreen("Player2", "You Poted 8 Ball Before");
                    }
                }
            }
            else if (Current_Turn == 1)
            {
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "Player 1 won the Game";
                StartCoroutine(DisableText());
                if (!isWinScreenOpen)
                {
                    isWinScreenOpen = true;
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        GameResult.Inst.OpenWinScreen("Player1", "Player Two Poted 8 ball before");
                    }
                    else
                    {
                        GameResult.Inst.OpenWinScreen("Player1", "Opp Poted 8 Ball Before");
                    }
                }
            }
        }

        else
        {
            // Groups were never decided: the shooter loses the same way.
            if (Current_Turn == 0)
            {
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "Player 2 won the Game";
                StartCoroutine(DisableText());
                if (!isWinScreenOpen)
                {
                    isWinScreenOpen = true;
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        GameResult.Inst.OpenWinScreen("Player2", "Player One Poted 8 ball before");
                    }
                    else
                    {
                        GameResult.Inst.OpenWinScreen("Player2", "You Poted 8 Ball Before");
                    }
                }
            }
            else if (Current_Turn == 1)
            {
                BallDecideText.gameObject.SetActive(true);
                BallDecideText.text = "Player 1 won the Game";
                StartCoroutine(DisableText());
                if (!isWinScreenOpen)
                {
                    isWinScreenOpen = true;
                    if (GC.Inst.gameMode.Equals(GameMode.Offline))
                    {
                        GameResult.Inst.OpenWinScreen("Player1", "Player Two Poted 8 ball before");
                    }
                    else
                    {
                        GameResult.Inst.OpenWinScreen("Player1", "Opp Poted 8 Ball Before");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parses the potted ball's name and hides the icon with the same number; Solid_list is
    /// searched for any number, Stripe_list only for 9 and up. Example: a ball named 12 hides icon
    /// b12.
    /// </summary>
    private void RemoveObject(string name)
    {
        int id;
        int.TryParse(name, out id);
        if (Solid_list.Count >= 1)
        {
            for (int i = 0; i < Solid_list.Count; i++)
            {
                string s = getTrimed1(Solid_list[i].name);
                int val;
                int.TryParse(s, out val);
                if (id == val)
                {
                    Solid_list[i].gameObject.SetActive(false);
                    Solid_list.Remove(Solid_list[i]);
                }
            }
        }
        if (id >= 9)
        {
            if (Stripe_list.Count >= 1)
            {
                for (int i = 0; i < Stripe_list.Count; i++)
                {
                    string s = getTrimed1(Stripe_list[i].name);
                    int val;
                    int.TryParse(s, out val);
                    if (id == val)
                    {
                        Stripe_list[i].gameObject.SetActive(false);
                        Stripe_list.Remove(Stripe_list[i]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Hides the group text two seconds after it was shown.
    /// </summary>
    private IEnumerator DisableText()
    {
        yield return new WaitForSeconds(2);
        BallDecideText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Reloads the Pool scene after two seconds.
    /// </summary>
    private IEnumerator NewGame()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Pool");
    }
    /// <summary>
    /// True when any ball of the last shot belongs to the given turn's group. Before groups, solid
    /// and stripes are 2 and 3, which match no turn, so the result is false. Example: balls 12 and
    /// 3 with the turn owning solids returns true at 3.
    /// </summary>
    private bool isSameBallPot(int Current_turn)
    {
        bool value = false;
        if (LastCollectedBalls.Count > 0)
        {
            for (int i = 0; i < LastCollectedBalls.Count; i++)
            {
                int val;
                int.TryParse(LastCollectedBalls[i].name, out val);
                if (solid == Current_turn)
                {
                    if (val <= 7)
                    {
                        value = true;
                        return value;
                    }
                }
                else
                {
                    if (stripes == Current_turn && val >= 9)
                    {
                        value = true;
                        return value;
                    }
                }
            }
        }
        return value;
    }
    /// <summary>
    /// Scratch test with a side effect: it also sets cueBallPoted, which PassTurn turns into ball
    /// in hand for the next player.
    /// </summary>
    private bool isWhiteBallPot()
    {
        bool value = false;
        if (cueBall_List.Count >= 1)
        {
            value = true;
            cueBallPoted = true;
            return value;
        }
        return value;
    }

    /// <summary>
    /// Used when the turn passes while the cue ball is still lifted: ends the drag and drops the
    /// ball on the first free respawn spot. Yielding the Vector3 waits one frame. Unlike
    /// takeNewPos, a zero result from GetPos is applied as it is.
    /// </summary>
    IEnumerator TakeNewPos()
    {
        Inst.down = true;
        Inst.IsContinuesDrag = false;
        Inst.OnClickUp();
        Vector3 WhiteBallPos = new Vector3();
        yield return StartCoroutine(ActiveNewBallPos(true));
        yield return WhiteBallPos = GetPos();
        yield return StartCoroutine(ResetPosList());
        StartCoroutine(ActiveNewBallPos(false));
        Inst.gameObject.transform.position = WhiteBallPos;
        Inst.BallMovementSprite.GetComponent<MeshRenderer>().material.color = Color.white;
        Inst.dummyCueBall.transform.position = Inst.body.position;
        Inst.stickTrans.transform.position = Inst.body.position;
        Inst.EnableObj(true);
        yield return null;
    }
    /// <summary>
    /// Hands the turn to turn_index, which may be the current one. It clears the robot's placement
    /// state and clones, counts the turn, and with the table still either starts TimeUp after a
    /// timeout or restarts the timer, then marks the active player red.
    /// </summary>
    void PassTurn(int turn_index)
    {
        // A y of 2 or more means the cue ball is still lifted for placement.
        if (Inst.gameObject.transform.position.y >= 2)
        {
            StartCoroutine(TakeNewPos());
        }
        isAssign = false;
        isTakeBall = false;
        isTakePos = false;
        // The robot tracker rotation restarts from a full 360 for the next turn.
        RoboBallTracker.Inst.isCompleteRotation = false;
        RoboBallTracker.Inst.rotationleft = 360;
        if (CloneObjectCube.Count >= 1)
        {
            for (int i = 0; i < CloneObjectCube.Count; i++)
            {
                Destroy(CloneObjectCube[i]);
            }
        }
        CloneObjectCube.Clear();
        ballposDecide.Clear();
        RoboTrack_Balls.Clear();
        turnCount++;
        current_Turn = turn_index;
        isHitedWrongBall = false;
        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f)
            {
                if (isTimeOut == true)
                {
                    mySlider.value = 0;
                    stickTrans.position = StickStartPos;
                    isTimeOut = false;
                    TouchOff = true;
                    mySlider.interactable = false;
                    StartCoroutine(TimeUp(current_Turn));
                }
                else
                {
                    isStartTimer1 = false;
                    isStartTimer2 = false;
                    StartTimer(current_Turn);
                }
            }
        }
        if (current_Turn == 0)
        {
            if (IsAllBallStable())
            {
                if (body.velocity.magnitude < 0.1f)
                {
                    isStartTimer1 = false;
                    Player1.color = Color.red;
                    Player2.color = Color.white;
                    isPlayer1 = true;
                    isPlayer2 = false;
                }
            }
          
        }
        if (current_Turn == 1)
        {
            if (IsAllBallStable())
            {
                if (body.velocity.magnitude < 0.1f)
                {
                    isStartTimer2 = false;
                    Player1.color = Color.white;
                    Player2.color = Color.red;
                    isPlayer1 = false;
                    isPlayer2 = true;
                }
            }
          
        }
        // A scratch on the shot just judged gives ball in hand to whoever now holds the turn.
        if (cueBallPoted)
        {
            cueBallPoted = false;
            isBallMoveable = true;
        }
        if (!GameResult.Inst.IsWinScreenOpen)
        {
            SoundManager.Inst.PlayingSound(1);
        }
    }
    /// <summary>
    /// The turn is already passed before this runs. The new player's input stays locked through the
    /// message, and then their 30 s timer starts, unless the computer has played that turn meanwhile.
    /// </summary>
    private IEnumerator TimeUp(int turn)
    {
        yield return StartCoroutine(showtext("Time Up!!"));
        TouchOff = false;
        mySlider.interactable = true;
        if (turn == current_Turn)
            StartTimer(turn);
    }
    /// <summary>
    /// Moves the cue ball to the first free respawn spot if there is one, then releases the mouse
    /// state through MouseUp and OnClickUp.
    /// </summary>
    private IEnumerator takeNewPos()
    {
        Vector3 WhiteBallPos = new Vector3();
        yield return StartCoroutine(ActiveNewBallPos(true));
        yield return WhiteBallPos = GetPos();
        yield return StartCoroutine(ResetPosList());
        StartCoroutine(ActiveNewBallPos(false));
        BallMovementSprite.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
        if (!WhiteBallPos.Equals(Vector3.zero))
        {
            cueBall.transform.position = WhiteBallPos;
        }
      
        MouseUp();
        OnClickUp();
        yield return null;
    }
    /// <summary>
    /// Any value other than 0 gives 0, so the unset group values 2 and 3 map to 0.
    /// </summary>
    int Next_Turn(int turn)
    {
        if (turn == 0)
        {
            turn = 1;
        }
        else
        {
            turn = 0;
        }
        return turn;
    }
    /// <summary>
    /// Checks only the balls in Balllist against 0.2; each caller tests the cue ball's own speed
    /// separately, against 0.1 or, in AddForceInDirection, 0.2.
    /// </summary>
    internal bool IsAllBallStable()
    {
        bool val = true;
        for (int i = 0; i < Balllist.Count; i++)
        {
            Ball ball = Balllist[i];
            // This returns on the first moving ball. An empty Balllist counts as stable. A ball
            // caught by a pocket is still on its way until it leaves the list at the bottom.
            if (ball.body.velocity.magnitude > 0.2 || ball.IsBallOnGrill)
            {
                val = false;              
                return false;
            }
           
        }
        return val;
    }
    /// <summary>
    /// Nudges the aim by the input vector scaled by deltaTime * 0.1 and points the stick the same
    /// way; setting forward normalizes it. Ignored on the robot's turn, while input is locked or
    /// while the ball is dragged.
    /// </summary>
    internal void OnRotateStick(float x, float y)
    {
        if (!Inst.isRobotTurn && !TouchOff && !isDragBall)
        {
            Vector3 tempVector = new Vector3(x, 0, y);
            var dir = dummyCueBall.transform.position - tempVector;
            float angle = -Mathf.Atan2(dir.z, dummyCueBall.transform.position.x - tempVector.x) * Mathf.Rad2Deg;

            dummyCueBall.forward += tempVector * Time.deltaTime * 0.1f;
            stickTrans.forward = dummyCueBall.forward;
        }
    }
    /// <summary>
    /// Ends ball in hand and hides the placement sprite.
    /// </summary>
    public void OnClickMoveOff()
    {
        isClickedMoveOff = true;
        isBallMoveable = false;
        BallMovementSprite.gameObject.GetComponent<MeshRenderer>().enabled = false;
    }
    /// <summary>
    /// Ends any drag and makes the cue ball's collider solid again.
    /// </summary>
    public void OnClickUp()
    {
        isClickedMoveOff = true;
        BallMovementSprite.gameObject.GetComponent<MeshRenderer>().enabled = false;
        isDragBall = false;
        cueBall.gameObject.GetComponent<SphereCollider>().isTrigger = false;
    }
    /// <summary>
    /// Lifts the ball in hand to y = 3 so it can be dragged over the others, and brings the aiming
    /// objects along.
    /// </summary>
    public void OnBallMove()
    {
        if (isBallMoveable)
        {   
            isDragBall = true;
            Vector3 VectorTemp = Inst.gameObject.transform.localPosition;
            VectorTemp.y = 3;
            Inst.gameObject.transform.localPosition = VectorTemp;
            dummyCueBall.position = body.position;
            BallMovementSprite.transform.position = body.position;
            stickTrans.position = body.position;
            Hand_Indicator.transform.position = body.position;
        }
    }
    /// <summary>
    /// Slider events: 0 on press, 1 while moving, 2 on release. Press stops the follow in Update;
    /// move slides the stick from StickStartPos toward StickEndPos by the value, and since
    /// Vector3.Lerp clamps, 0.4 puts it 2 units back and anything from 1 up 5 units. While TouchOff
    /// is set, press and move reset slider and stick.
    /// </summary>
    public void GetValueOfSlider(int num)
    {
        if (mySlider.value > 1.5f)
        {
            mySlider.value = 1.5f;
        }

        switch (num)
        {
            case 0:
                if (!TouchOff)
                {
                    SliderBackGroung.gameObject.SetActive(false);
                    isStickRotate = true;
                }
                else
                {
                    mySlider.value = 0;
                    stickTrans.position = StickStartPos;
                }
                break;
            case 1:
                if (!TouchOff)
                {
                    SliderBackGroung.gameObject.SetActive(false);
                    stickTrans.position = Vector3.Lerp(StickStartPos, StickEndPos, mySlider.value);
                }
                else
                {
                    mySlider.value = 0;
                    stickTrans.position = StickStartPos;
                }
                break;
            case 2:
                SliderBackGroung.gameObject.SetActive(true);

                // Release: the value sets the speed, 40 per unit toward a ball and 27 per unit
                // toward a cushion, so 0.75 gives 30 or 20.25. Below 0.5 the soft cue sound plays.
                sliderUpValue = mySlider.value;
                if (!isRobotTurn)
                {
                    if (sliderUpValue < 0.5f)
                    {
                        SoundManager.Inst.PlayCueSound(1);
                    }
                    else
                    {
                        SoundManager.Inst.PlayCueSound(0);
                    }
                }
                // The predicted directions are copied before the slider resets, and clearing
                // isStickRotate lets the aiming objects follow the ball again.
                UpCueball2otherballDir = Cueball2otherballDir;
                Upball2CueballDir = ball2CueballDir;
                mySlider.value = 0;
                isStickRotate = false;


                // No strike while input is locked or when the aim sweep finds nothing within 100
                // units.
                if (!TouchOff && dummyCueBall.gameObject.GetComponent<Rigidbody>().SweepTest(dummyCueBall.forward, out DummyCueBallHit, 100f))
                {
                    if (DummyCueBallHit.collider.name.Contains("Border"))
                    {
                        AddForceInDirection(27 * sliderUpValue);
                    }
                    else
                    {
                        AddForceInDirection(40 * sliderUpValue);
                    }
                }

                break;
        }
    }
    /// <summary>
    /// Strikes only when the table is still and the cue ball under 0.2. ForceMode.VelocityChange
    /// ignores mass, so force is the added speed along the stick; the strike also ends ball in hand
    /// and the pre-break state.
    /// </summary>
    internal void AddForceInDirection(float force)
    {
        if (IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.2f)
            {
                isFirstStroke = true;
                isBallMoveable = false;
                Vector3 NewPos = stickTrans.forward;
                NewPos.y = 0;
                NewPos.Normalize();
                body.AddForceAtPosition(stickTrans.forward * force, gameObject.transform.position, ForceMode.VelocityChange);
            }
        }
    }
    /// <summary>
    /// Replaces the physics result of cue-ball contacts with the game's own model: cushion
    /// reflection, forced outcomes for predicted cushion-first shots and a speed split for ball
    /// hits. It also handles the pocket bottom, the grill and corner entries.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        CueBallColliderName.Add(col.contacts[0].otherCollider.name);
        // Cushion: leave along the previous direction reflected about the contact normal, at the
        // impact's relative speed and flat on the table; 8 in gives 8 out.
        if (col.collider.name.Contains("Border"))
        {
            Vector3 nextVector3 = Vector3.Reflect(prevVelocity, col.contacts[0].normal);
            nextVector3.y = 0;
            Vector3 nextVector1 = nextVector3 * col.relativeVelocity.magnitude;
            nextVector1.y = 0;
            body.velocity = nextVector1;
        }
        // On the grill, hitting a ball that is already kinematic stops the cue ball too; otherwise
        // that ball is frozen and remembered for moving later.
        if (col.collider.tag.ToLower().Contains("ball") && PotedBall.Inst.isWhiteBallOnGrill)
        {
            isWhiteBallTouch_End = true;
            Rigidbody otherRB = col.gameObject.GetComponent<Rigidbody>();
            
            if (otherRB.isKinematic)
            {
                body.isKinematic = true;
            }
            else
            {
                otherRB.isKinematic = true;
                haveToMoveBall = true;
                whiteBallPosOnGrill = body.position;
                BallOnGrill = col.collider.gameObject;
            }
        }
        if (col.collider.tag.ToLower().Contains("ball") && !col.collider.name.Contains("AfterBallDummyObject"))
        {
            Rigidbody afterrb = col.collider.gameObject.GetComponent<Rigidbody>();

            if (!afterrb.isKinematic && PotedBall.Inst.isWhiteBallOnGrill)
            {
                haveToMoveBall = true;
                whiteBallPosOnGrill = body.position;
                BallOnGrill = col.collider.gameObject;
            }
            CueBallColliderName_Ball.Add(col.contacts[0].otherCollider.name);
            Rigidbody otherObject_rb = col.gameObject.GetComponent<Rigidbody>();

            // Predicted cushion-first hit on this exact ball: stop both, then send the ball along
            // the predicted push and the cue ball along the predicted tangent, each at half the
            // relative speed, so 12 gives 6 each.
            if (Inst.AfterBorderColliderName != string.Empty)
            {
                if (Inst.AfterBorderColliderName.Equals(col.collider.name))
                {
                    SoundManager.Inst.PlayBallsSound(0);
                    float Newballvelocity = col.relativeVelocity.magnitude * 0.5f;
                    float Oldballvelocity = col.relativeVelocity.magnitude * 0.5f;
                    otherObject_rb.velocity = Vector3.zero;
                    otherObject_rb.angularVelocity = Vector3.zero;
                    body.velocity = Vector3.zero;
                    body.angularVelocity = Vector3.zero;
                    Debug.DrawRay(col.contacts[0].point, AfterBorderNormalPoint, Color.black, 10f);
                    otherObject_rb.velocity = AfterBorderNormalPoint * Oldballvelocity;
                    Debug.DrawRay(otherObject_rb.position, otherObject_rb.velocity * 50, Color.cyan, 10f);
                    body.velocity = AfterBorderball2CueballDir  * Newballvelocity;
                }
            }
            else
            {
                SoundManager.Inst.PlayBallsSound(0);
                // Push direction for the object ball. With one entry, the first contact of the
                // shot, DrawLine's prediction is used. With two, this contact is compared with the
                // one before; with more, the two contacts before this one are compared. A
                // difference takes the reversed real contact normal, a match keeps the prediction.
                if (CueBallColliderName.Count < 2)
                {
                    OtherBAllDir = UpOthreBallDir;
                }
                else if (CueBallColliderName.Count > 2)
                {
                    if (CueBallColliderName[CueBallColliderName.Count - 2] != CueBallColliderName[CueBallColliderName.Count - 3])
                    {
                        OtherBAllDir = col.contacts[0].normal.normalized * -1;
                    }
                    else
                        OtherBAllDir = UpOthreBallDir;
                }
                else
                {
                    if (CueBallColliderName[CueBallColliderName.Count - 1] != CueBallColliderName[CueBallColliderName.Count - 2])
                    {
                        OtherBAllDir = col.contacts[0].normal.normalized * -1;
                    }
                    else
                    {
                        OtherBAllDir = UpOthreBallDir;
                    }
                }
                child = body.GetComponentInChildren<Transform>();
                OtherBAllDir.y = 0;
                Vector3 OtherBall = OtherBAllDir;
                // whiteBall_Child faces the push, so NewP1 and NewP2 are its two tangents as in
                // DrawLine; the sign of dotProduct1 picks the side from the cue ball's current
                // velocity.
                whiteBall_Child.forward = OtherBall;
                OtherBAllDir = OtherBall;
                Vector3 newforward1 = whiteBall_Child.up;
                Vector3 NewP1 = Vector3.Cross(whiteBall_Child.forward, whiteBall_Child.up);
                Vector3 NewP2 = Vector3.Cross(whiteBall_Child.up, whiteBall_Child.forward);
                OtherBall = body.velocity;
                Vector3 perpVector1 = Vector3.Cross(OtherBall.normalized, OtherBAllDir);
                float dotProduct1 = Vector3.Dot(perpVector1, whiteBall_Child.up);
                float angle = Vector3.Angle(prevVelocity, OtherBAllDir);
                if (angle > 90)
                {
                    angle = angle - 90;
                }
                Vector3 normal = col.contacts[0].normal.normalized * 0.3f;
                Vector3 forwardPos = col.contacts[0].point + normal;
                float fspeed = body.velocity.magnitude;

                // Speed split: the object ball always gets 0.7 of the relative speed along the
                // push. Near-full hits (angle1 82 to 90) at relative speed up to 10 let the cue
                // ball follow the push at 0.3 of its speed, harder ones send it along the tangent
                // at 0.5, and other hits along the tangent at 0.7. Example: relative 8, cue speed
                // 8, 85 degrees gives ball 5.6 and cue 2.4 along the push.
                if (dotProduct1 > 0.0f)
                {
                    float angle1 = Vector3.Angle(body.velocity.normalized, NewP1);
                    if (angle1 >= 82 && angle1 <= 90)
                    {
                        if (col.relativeVelocity.magnitude <= 10)
                        {
                            CueBAllDir = (col.contacts[0].point + normal + NewP1) - (col.contacts[0].point + normal);
                            float speed = body.velocity.magnitude * 0.3f;
                            float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                            body.velocity = Vector3.zero;
                            body.angularVelocity = Vector3.zero;
                            Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                            cRb.velocity = Vector3.zero;
                            cRb.angularVelocity = Vector3.zero;
                            cRb.velocity = OtherBAllDir * Newspeed;
                            body.velocity = OtherBAllDir * speed;
                            Debug.DrawRay(col.gameObject.transform.position, OtherBAllDir * Newspeed, Color.black, 5f);
                            Debug.DrawRay(body.position, CueBAllDir * fspeed, Color.magenta, 5f);
                        }
                        else
                        {
                            CueBAllDir = (col.contacts[0].point + normal + NewP1) - (col.contacts[0].point + normal);
                            float speed = body.velocity.magnitude * 0.5f;
                            float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                            body.velocity = Vector3.zero;
                            body.angularVelocity = Vector3.zero;
                            Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                            cRb.velocity = Vector3.zero;
                            cRb.angularVelocity = Vector3.zero;
                            cRb.velocity = OtherBAllDir * Newspeed;
                            body.velocity = CueBAllDir * speed;
                            Debug.DrawRay(col.gameObject.transform.position, OtherBAllDir * Newspeed, Color.red, 5f);
                            Debug.DrawRay(body.position, CueBAllDir * fspeed, Color.magenta, 5f);
                        }
                    }
                    else
                    {
                        CueBAllDir = (col.contacts[0].point + normal + NewP1) - (col.contacts[0].point + normal);
                        float speed = body.velocity.magnitude * 0.7f;
                        float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                        body.velocity = Vector3.zero;
                        body.angularVelocity = Vector3.zero;
                        Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                        cRb.velocity = Vector3.zero;
                        cRb.angularVelocity = Vector3.zero;
                        cRb.velocity = OtherBAllDir * Newspeed;
                        body.velocity = CueBAllDir * speed;
                        Debug.DrawRay(body.position, CueBAllDir * speed, Color.magenta, 5f);
                        Debug.DrawRay(col.gameObject.transform.position, OtherBAllDir * Newspeed, Color.blue, 5f);
                    }
                }
                else if (dotProduct1 < 0.0f)
                {
                    float angle1 = Vector3.Angle(body.velocity.normalized, NewP2);
                    if (angle1 >= 82 && angle1 <= 90)
                    {
                        if (col.relativeVelocity.magnitude <= 10)
                        {
                            CueBAllDir = (col.contacts[0].point + normal + NewP1) - (col.contacts[0].point + normal);
                            float speed = body.velocity.magnitude * 0.3f;
                            float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                            body.velocity = Vector3.zero;
                            body.angularVelocity = Vector3.zero;
                            Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                            cRb.velocity = Vector3.zero;
                            cRb.angularVelocity = Vector3.zero;
                            cRb.velocity = OtherBAllDir * Newspeed;
                            body.velocity = OtherBAllDir * speed;
                        }
                        else
                        {
                            CueBAllDir = (col.contacts[0].point + normal + NewP2) - (col.contacts[0].point + normal);
                            float speed = body.velocity.magnitude * 0.5f;
                            float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                            body.velocity = Vector3.zero;
                            body.angularVelocity = Vector3.zero;
                            Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                            cRb.velocity = Vector3.zero;
                            cRb.angularVelocity = Vector3.zero;
                            cRb.velocity = OtherBAllDir * Newspeed;
                            body.velocity = CueBAllDir * speed;
                        }
                    }
                    else
                    {
                        CueBAllDir = (col.contacts[0].point + normal + NewP2) - (col.contacts[0].point + normal);
                        float speed = body.velocity.magnitude * 0.7f;
                        float Newspeed = col.relativeVelocity.magnitude * 0.7f;
                        body.velocity = Vector3.zero;
                        body.angularVelocity = Vector3.zero;
                        Rigidbody cRb = col.gameObject.GetComponent<Rigidbody>();
                        cRb.velocity = Vector3.zero;
                        cRb.angularVelocity = Vector3.zero;
                        cRb.velocity = OtherBAllDir * Newspeed;
                        body.velocity = CueBAllDir * speed;
                    }
                }
            }
            Debug.DrawRay(col.contacts[0].point,body.velocity, Color.yellow, 20f);
        }
        // Pocket bottom means a scratch: the cue ball is stopped with height locked, sent to the
        // grill and added to cueBall_List, and newBalls is set until newBall clears it. The
        // message shows once until newBall re-arms isShowText_Cue.
        if (col.collider.name.Contains("Bottom"))
        {
            SoundManager.Inst.PlayPotSound(0);
            body.constraints = RigidbodyConstraints.FreezePositionY;
            body.useGravity = false;
            IsWhiteBallOnBotttom = true;
            StartCoroutine(PotedBall.Inst.BallOnGrill(this.gameObject));
            cueBall_List.Add(cueBall.gameObject);
            if (current_Turn == 0 && isShowText_Cue == true)
            {
                isShowText_Cue = false;
                if(GC.Inst.gameMode.Equals(GameMode.Offline))
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("Player One Potted the Cue ball "));
                }
                else
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1(GameData.Inst.UserName+" potted the Cue ball "));
                }
                
            }
            if (current_Turn == 1 && isShowText_Cue == true)
            {
                isShowText_Cue = false;
                if (GC.Inst.gameMode.Equals(GameMode.Offline))
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1("Player Two Potted the Cue ball "));
                }
                else
                {
                    BottomText_Bg.gameObject.SetActive(true);
                    StartCoroutine(showtext1(GameData.Inst.OppName + " potted the Cue ball"));
                }
               
            }
            newBalls = true;
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
        }
        // Grill_Turn straightens the ball's rotation; Grill_End makes it kinematic.
        if (col.collider.name.Equals("Grill_Turn"))
        {
            isWhiteBallTouch_Turn = true;
            body.transform.rotation = Quaternion.identity;
        }
        if(col.collider.name.Equals("Grill_End"))
        {
            isWhiteBallTouch_End = true;
            body.isKinematic = true;
        }
        // Corner colliders, chosen by tag 0 to 5: stop the ball, move it to the matching Goal
        // start point, free its constraints, turn gravity on and push it toward the matching
        // Corner target with 1.5 times the vector between them.
        if (col.collider.name.Contains("Corner"))
        {
            if (col.collider.tag.Equals("Corner0"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal0_StartPoint.position;
                Vector3 direction = Corner0_Target.position - Goal0_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.collider.tag.Equals("Corner1"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                Vector3 direction = Corner1_Target.position - Goal1_StartPoint.position;
                body.position = Goal1_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.collider.tag.Equals("Corner2"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                Vector3 direction = Corner2_Target.position - Goal2_StartPoint.position;
                body.position = Goal2_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.collider.tag.Equals("Corner3"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                Vector3 direction = Corner3_Target.position - Goal3_StartPoint.position;
                body.position = Goal3_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.collider.tag.Equals("Corner4"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                Vector3 direction = Corner4_Target.position - Goal4_StartPoint.position;
                body.position = Goal4_StartPoint.position;
                body.useGravity = true;
                body.constraints = RigidbodyConstraints.None;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.collider.tag.Equals("Corner5"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                Vector3 direction = Corner5_Target.position - Goal5_StartPoint.position;
                body.position = Goal5_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(direction * body.velocity.magnitude * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
        }
}
    /// <summary>
    /// Gentle separation while touching a ball at relative speed under 2: the ball gets 0.2 of that
    /// speed along the push and the cue ball the same amount the other way. Acts only while
    /// IsInContact is true.
    /// </summary>
    void OnCollisionStay(Collision col)
    {

        if (col.collider.tag.Contains("Ball") && IsInContact)
        {
            Vector3 otherV = col.contacts[0].normal.normalized * -1;
            float angle = Vector3.Angle(prevVelocity, otherV);
            if (col.relativeVelocity.magnitude < 2)
            {
                col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(otherV * col.relativeVelocity.magnitude * 0.2f, col.gameObject.transform.position, ForceMode.VelocityChange);
                body.AddForceAtPosition(otherV * col.relativeVelocity.magnitude * -0.2f, col.gameObject.transform.position, ForceMode.VelocityChange);
            }
        }
    }
    /// <summary>
    /// Any collider leaving clears IsInContact.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        IsInContact = false;
    }

    /// <summary>
    /// Goal triggers mark a pocket mouth: the cue ball is flagged in goal, the in-hand message is
    /// re-armed, and it is moved to that pocket's start point and pushed toward its Corner target.
    /// The speed is read before zeroing, so faster entries push harder: start and target 2 apart at
    /// speed 4 give a change of 12.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.name.Contains("Goal"))
        {
            isShowText1 = true;
            isWhiteBallInGoal = true;
            float speed1;
            speed1 = body.velocity.magnitude;
            if (col.name.Equals("Goal0"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal0_StartPoint.position;
                Vector3 direction = Corner0_Target.position - Goal0_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.name.Equals("Goal1"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal1_StartPoint.position;
                Vector3 direction = Corner1_Target.position - Goal1_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.name.Equals("Goal2"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal2_StartPoint.position;
                Vector3 direction = Corner2_Target.position - Goal2_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.name.Equals("Goal3"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal3_StartPoint.position;
                Vector3 direction = Corner3_Target.position - Goal3_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
            if (col.name.Equals("Goal4"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal4_StartPoint.position;
                Vector3 direction = Corner4_Target.position - Goal4_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);

                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);

                }

            }
            if (col.name.Equals("Goal5"))
            {
                body.velocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
                body.position = Goal5_StartPoint.position;
                Vector3 direction = Corner5_Target.position - Goal5_StartPoint.position;
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (speed1 > 0.5f)
                {
                    body.AddForceAtPosition(direction * speed1 * 1.5f, body.position, ForceMode.VelocityChange);
                }
                else
                {
                    body.AddForceAtPosition(direction * 1.5f, body.position, ForceMode.VelocityChange);
                }
            }
        }
        // Each Counter trigger crossed lowers the counter that the settled branch resets to zero.
        if (col.name.Contains("Counter"))
        {
            Inst.PotedBallCounter--;
        }
    }
    /// <summary>
    /// Respawns the cue ball after a scratch: show the spots, wait, take the first free one, clear
    /// and hide them, then restore the ball's collider, mesh and physics and clear the pocket and
    /// grill flags. When no spot is free the ball keeps its position.
    /// </summary>
    internal IEnumerator newBall()
    {
        Vector3 WhiteBallPos = new Vector3();
        yield return StartCoroutine(ActiveNewBallPos(true));
        yield return WhiteBallPos = GetPos();
        yield return StartCoroutine(ResetPosList());
        StartCoroutine(ActiveNewBallPos(false));
        BallColliderName = string.Empty;
        BallMovementSprite.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
        Inst.EnableObj(true);
        Inst.gameObject.GetComponent<SphereCollider>().enabled = true;
        Inst.gameObject.GetComponent<MeshRenderer>().enabled = true;
        isShowText_Cue = true;
        body.isKinematic = false;
        body.useGravity = false;
        IsWhiteBallOnBotttom = false;
        body.constraints = RigidbodyConstraints.FreezePositionY;
        newBalls = false;
        body.velocity = Vector3.zero;
        body.angularVelocity = Vector3.zero;
        PotedBall.Inst.isWhiteBallOnGrill = false;
        isWhiteBallInGoal = false;
        isWhiteBallTouch_End = false;
        isWhiteBallTouch_Turn = false;
        if (!WhiteBallPos.Equals(Vector3.zero))
        {
            CueBAll.transform.position = WhiteBallPos;
        }
        yield return null;
    }

    /// <summary>
    /// First spot in list order with no ball inside; Vector3.zero when all are taken, so a spot at
    /// the origin reads the same as none.
    /// </summary>
    Vector3 GetPos()
    {
        if(PosList.Count >=1)
        {
            for (int i = 0; i < PosList.Count; i++)
            {
                if(PosList[i].IsAnyBallTrigger == false)
                {
                    return PosList[i].gameObject.transform.position;

                }
            }
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Clears every spot's trigger flag, then yields.
    /// </summary>
    private IEnumerator ResetPosList()
    {
        if(PosList.Count >= 1)
        {
            for (int i = 0; i < PosList.Count; i++)
            {
                PosList[i].IsAnyBallTrigger = false;
            }

        }        
        yield return new WaitForSeconds(0);
    }
    /// <summary>
    /// Turns every respawn spot on or off, then yields.
    /// </summary>
    internal IEnumerator ActiveNewBallPos(bool canActive)
    {
        if (PosList.Count >= 1)
        {
            for (int i = 0; i < PosList.Count; i++)
            {
                PosList[i].gameObject.SetActive(canActive);
            }

        }
        yield return new WaitForSeconds(0);
    }
    public void OnclickNewGame()
    {
        SceneManager.LoadScene("Pool");
    }
    /// <summary>
    /// prevVelocity keeps only the direction. A ball that was moving and drops under 0.2 is stopped
    /// dead, so 0.15 after a moving frame becomes 0; IsMoving then needs more than 0.1 to be set
    /// again.
    /// </summary>
    void FixedUpdate()
    {
        prevVelocity = body.velocity.normalized;
        if (body.velocity.magnitude < 0.2f && IsMoving)
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            IsMoving = false;
        }
        IsMoving = body.velocity.magnitude > 0.1f;
    }

   
    /// <summary>
    /// Builds the robot's placement candidates once per turn through isTakePos. Each entry's ball
    /// and tracker are found by name; the direction from ball to tracker becomes the clone's right
    /// axis and its length the candidate's distance. If either lookup fails, the direction from the
    /// previous entry is reused.
    /// </summary>
    internal IEnumerator TakeBallPos()
    {
        if (!isTakePos)
        {
            isTakePos = true;
            if (Inst.RoboTrack_Balls.Count >= 1)
            {
                for (int i = 0; i < Inst.RoboTrack_Balls.Count; i++)
                {
                    // GetField(...).ToString() keeps the JSON quotes, which findBall and
                    // FindTracker trim.
                    Vector3 ballPos = findBall(Inst.RoboTrack_Balls[i].GetField("ball").ToString());
                    Vector3 trackerPos = FindTracker(Inst.RoboTrack_Balls[i].GetField("tracker").ToString());

                    if (ballPos != Vector3.zero && trackerPos != Vector3.zero)
                    {
                        dirTrack = trackerPos - ballPos;
                    }
                    Inst.BallDecider.gameObject.transform.position = ballPos;
                    Inst.BallDecider.gameObject.transform.forward = dirTrack;
                    GameObject CloneObj = Instantiate(Inst.BallDecider, ballPos, Quaternion.identity);
                    CloneObjectCube.Add(CloneObj);
                    CloneObj.gameObject.transform.right = dirTrack;
                    CloneObj.gameObject.transform.GetChild(0).gameObject.GetComponent<BallPosDecider>().distance = dirTrack.magnitude;
                    ballposDecide.Add(CloneObj.gameObject.transform.GetChild(0).gameObject.GetComponent<BallPosDecider>());

                }
            }
        }
        yield return null;
    }
    /// <summary>
    /// Position of the object ball with this exact name once quotes are trimmed; Vector3.zero when
    /// none matches.
    /// </summary>
    Vector3 findBall(string ballname)
    {
        string s = ballname.Trim(new char[] { '"' });
        if (Inst.Balllist.Count >= 1)
        {
            for (int i = 0; i < Inst.Balllist.Count; i++)
            {
                string p = Inst.Balllist[i].gameObject.name;

                if (s.Equals(p))
                {
                    return Inst.Balllist[i].gameObject.transform.position;
                }
            }
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Position of the tracker with this exact name once quotes are trimmed; Vector3.zero when none
    /// matches.
    /// </summary>
    Vector3 FindTracker(string trackerName)
    {
        string s = trackerName.Trim(new char[] { '"' });
        if (Inst.Tracker.Count >= 1)
        {
            for (int i = 0; i < Inst.Tracker.Count; i++)
            {
                if (s.Equals(Inst.Tracker[i].gameObject.name))
                {
                    return Inst.Tracker[i].gameObject.transform.position;
                }
            }
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Mouse release on the still table. With ball in hand: if the ball hovers over another ball it
    /// stays at y = 3 with the stick hidden, else it drops to y = 0 and aiming returns, its
    /// velocity zeroed. Without ball in hand aiming is restored if the cue ball is on the table.
    /// </summary>
    internal void MouseUp()
    {
        if (!isStickRotate && Inst.IsAllBallStable())
        {
            if (Inst.body.velocity.magnitude < 0.1 && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
            {
                if (isBallMoveable)
                {
                    Vector3 newPos2 = body.position - Vector3.down;
                    if (BallColliderName.Contains("Balls") && gameObject.transform.position.y >= 1)
                    {
                        Vector3 VectorTemp1 = gameObject.transform.localPosition;
                        VectorTemp1.y = 3;
                        gameObject.transform.localPosition = VectorTemp1;
                        dummyCueBall.transform.position = body.position;
                        stickTrans.transform.position = body.position;
                        EnableObj(false);
                    }
                    else
                    {
                        Vector3 VectorTemp = Inst.gameObject.transform.localPosition;
                        VectorTemp.y = 0;
                        BallMovementSprite.GetComponent<MeshRenderer>().material.color = Color.white;
                        gameObject.transform.localPosition = VectorTemp;
                        dummyCueBall.transform.position = body.position;
                        stickTrans.transform.position = body.position;
                        EnableObj(true);
                    }
                    body.velocity = Vector3.zero;
                    body.angularVelocity = Vector3.zero;
                }
                else if (body.velocity.magnitude < 0.1f && IsAllBallStable() && !PotedBall.Inst.isWhiteBallOnGrill && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
                {
                    EnableObj(true);
                    BallMovementSprite.GetComponent<MeshRenderer>().material.color = Color.white;
                }
                Inst.down = true;
            }

        }
    }
    /// <summary>
    /// Mouse press on the still table: records the hit point and the aim rotation; a press on the
    /// cue ball, matched by tag or name, starts a drag when the ball is in hand and otherwise
    /// brings the stick back.
    /// </summary>
    internal void MouseDown()
    {
        if (!isStickRotate && Inst.IsAllBallStable())
        {
            if (Inst.body.velocity.magnitude < 0.1 && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out mouseHit1, 1000))
                {
                    MouseDrag_RaycastPoint = mouseHit1.point;
                    MouseStartPoint = mouseHit1.point;
                    StickForward = dummyCueBall.transform.rotation;

                    if (mouseHit1.collider.tag.Contains("CueBall") || mouseHit1.collider.name.Contains("DummyCueBall") || Inst.mouseHit1.collider.name.Contains("WhiteBall") || mouseHit1.collider.name.Contains("BigWhiteBall"))
                    {
                        if (isBallMoveable)
                        {
                            OnBallMove();
                            EnableObj(false);
                        }
                        else
                        {
                            EnableObj(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mouse drag. With ball in hand and the pointer on BigWhiteBall, the ball follows the pointer
    /// at y = 3, inside the break area before the first contact and over the whole bed after, and a
    /// sweep straight down records what lies beneath. Dragging elsewhere drops the ball and
    /// restores aiming.
    /// </summary>
    internal void MouseDrag()
    {
        if (!isStickRotate && IsAllBallStable())
        {
            if (body.velocity.magnitude < 0.1f)
            {
                dummyCueBall.gameObject.transform.position = body.position;
                BallMovementSprite.transform.position = body.position;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out mouseHit, 1000))
                {
                    MouseDrag_RaycastPoint = mouseHit.point;
                    MouseDrag_RaycastPoint.y = 0;

                    if (mouseHit.collider.tag.Contains("BigWhiteBall"))
                    {
                        if (isBallMoveable && isDragBall)
                        {
                            OnBallMove();

                            EnableObj(false);
                            // The two positions cancel, so the sweep direction is straight down,
                            // (0, -1, 0).
                            Vector3 newPos2 = body.position - (body.position - Vector3.down);
                            Debug.DrawRay(body.position, newPos2, Color.red, 50f);
                            if (body.SweepTest(newPos2, out RayHitDown2, 200f))
                            {
                                BallColliderName = RayHitDown2.collider.tag;
                              
                            }

                            body.velocity = Vector3.zero;
                            body.angularVelocity = Vector3.zero;


                            Vector3 newPos = Inst.mouseHit.point;
                            newPos.y = 3;
                            // Example: x = -7, z = 0 is accepted before the first contact; x = 0
                            // waits until isFirstHit is cleared. Points outside leave the ball at
                            // its last accepted place.
                            if (Inst.isFirstHit)
                            {
                                if (newPos.x <= -6f && newPos.x >= -8.6f && newPos.z <= 4.25f && newPos.z >= -4.4f)
                                {
                                    EnableObj(false);
                                    dummyCueBall.gameObject.SetActive(false);
                                    stickTrans.gameObject.SetActive(false);
                                    targetPoint.gameObject.SetActive(false);
                                    BallMovementSprite.transform.position = newPos;
                                    cueBall.position = BallMovementSprite.transform.position;
                                    cueBall.transform.rotation = Quaternion.identity;
                                    body.position = newPos;
                                    BoundObj.transform.position = newPos;
                                    Hand_Indicator.transform.position = newPos;
                                    dummyCueBall.transform.position = body.position;
                                    stickTrans.transform.position = body.position;
                                }
                            }
                            else
                            {
                                if (newPos.x <= 8.6f && newPos.x >= -8.6f && newPos.z <= 4.25f && newPos.z >= -4.4f)
                                {
                                    EnableObj(false);
                                    BallMovementSprite.transform.position = newPos;
                                    cueBall.position = BallMovementSprite.transform.position;
                                    cueBall.transform.rotation = Quaternion.identity;
                                    body.position = newPos;
                                    BoundObj.transform.position = newPos;
                                    Hand_Indicator.transform.position = newPos;
                                    dummyCueBall.transform.position = body.position;
                                    stickTrans.transform.position = body.position;
                                }
                            }

                        }
                    }
                    else if (Inst.IsAllBallStable())
                    {
                        if (Inst.body.velocity.magnitude < 0.1 && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom && isBallMoveable && !Inst.BallColliderName.Contains("Balls"))
                        {
                            Vector3 VectorTemp = Inst.gameObject.transform.localPosition;
                            VectorTemp.y = 0;
                            Inst.gameObject.transform.localPosition = VectorTemp;
                            Inst.stickTrans.transform.position = Inst.body.position;
                            Inst.dummyCueBall.gameObject.transform.position = Inst.body.position;
                            Inst.EnableObj(true);
                            Inst.BallMovementSprite.transform.position = Inst.body.position;
                            Inst.Hand_Indicator.transform.position = Inst.body.position;
                            Inst.dummyCueBall.transform.forward = Inst.stickTrans.forward;
                            Inst.IsContinuesDrag = true;

                        }
                    }

                }
            }

        }
        // When mouseHit holds no collider, reading its name throws and the catch path drops the
        // ball to the table and ends the drag, provided it is not over a ball and the table is
        // still.
        try
        {
            if (mouseHit.collider.name.Contains("DummyCueBall") || mouseHit.collider.name.Contains("WhiteBall") || mouseHit.collider.tag.Contains("BigWhiteBall"))
            {
                if (isBallMoveable && isDragBall)
                {
                    Debug.Log("in the Catch");
                    Inst.EnableObj(false);
                    Inst.OnBallMove();
                }
            }
        }
        catch (System.Exception)
        {
            if (!Inst.BallColliderName.Contains("Balls") && Inst.IsAllBallStable())
            {
                if (Inst.body.velocity.magnitude < 0.1 && !Inst.isWhiteBallInGoal && !Inst.IsWhiteBallOnBotttom)
                {
                    Vector3 VectorTemp = gameObject.transform.localPosition;
                    VectorTemp.y = 0;
                    gameObject.transform.localPosition = VectorTemp;
                    dummyCueBall.gameObject.transform.position = Inst.body.position;
                    BallMovementSprite.transform.position = Inst.body.position;
                    Hand_Indicator.transform.position = Inst.body.position;
                    dummyCueBall.transform.forward = Inst.stickTrans.forward;
                    EnableObj(true);
                    OnClickUp();
                }
            }
        }

    }
}
