/*
 * Turns a tracker object in place and records which object balls lie straight ahead of it,
 * appending entries to the shared list WhiteBall.Inst.RoboTrack_Balls. Each frame, when WhiteBall
 * reports a movable and stable table on turn 1 and the cue ball is nearly still, the tracker's
 * Rigidbody sweep-tests forward and three parallel rays are cast: one from the tracker and one
 * from each of its first two children. When all three rays hit colliders with the same ball name,
 * and WhiteBall's decided-group and eight-ball flags allow that name, a JSON entry holding the
 * ball name, the tracker name and the tracker's forward direction is added unless that ball is
 * already listed. The tracker then turns about its local y axis, faster when the swept collider's
 * name contains Border or Goal, and schedules TakeBall, which sets WhiteBall.Inst.isTakeBall.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The object this sits on needs a Rigidbody, which Update fetches for SweepTest on every
/// qualifying frame, and at least two child transforms, which Start reads by index. Every
/// qualifying frame also reads state owned by WhiteBall.Inst, so that singleton must exist before
/// the first Update that passes its gate.
/// </summary>
public class RoboBallTracker : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check for an earlier value. If several trackers are in the scene, this
    /// points at whichever ran Awake last.
    /// </summary>
    public static RoboBallTracker Inst;
    /// <summary>
    /// Child 0, assigned in Start. It stays null until Start has run, and Update dereferences it
    /// only after the centre raycast has already hit.
    /// </summary>
    private Transform BallTracker_left;
    /// <summary>
    /// Child 1, assigned in Start. Its ray is cast last in the chained condition, so it is only
    /// evaluated when the centre and left rays both hit.
    /// </summary>
    private Transform BallTracker_right;
    /// <summary>
    /// Filled through the out parameter of the left raycast. It holds valid data only on a frame
    /// where that raycast returned true, and the code reads it only inside that branch.
    /// </summary>
    RaycastHit BallTracker_leftHit;
    /// <summary>
    /// Filled by the right raycast. Since the three casts are chained with &amp;&amp;, a frame
    /// where an earlier cast misses leaves this holding an earlier frame's result, but nothing
    /// reads it then.
    /// </summary>
    RaycastHit BallTracker_rightHit;
    /// <summary>
    /// Result of the ray cast from the tracker's own position. Its collider name is the one stored
    /// as "ball" and the one compared against the list.
    /// </summary>
    RaycastHit BallTracker_centerHit;
    /// <summary>
    /// Public, so Unity serializes it and an inspector value replaces the 360 initializer at load.
    /// </summary>
    public float rotationleft = 360f;
    /// <summary>
    /// Base turning rate. Update multiplies it by Time.deltaTime and a factor of 2.3 or 5.0, giving
    /// 23 or 50 degrees per second with the shown value.
    /// </summary>
    private float rotationspeed = 10f;
    /// <summary>
    /// Per-frame turn angle in degrees. It is recomputed before every use in Update, so its stored
    /// value carries nothing between frames.
    /// </summary>
    private float rotation=0f;
    internal bool isCompleteRotation;
    /// <summary>
    /// Internal, so other classes in the assembly can read what the forward sweep last hit. Update
    /// writes it through SweepTest's out parameter and reads its collider name only after SweepTest
    /// returned true.
    /// </summary>
    internal RaycastHit RoboTrackerHit;
    internal bool isChanged=false;

    private void Awake()
    {
        // Assigning in Awake rather than Start lets other components read Inst from their own
        // Start, because Unity runs every Awake before any Start of objects present at load.
        Inst = this;
    }
    void Start()
    {
        // GetChild(0) is the first child in hierarchy order. Reordering the children swaps which
        // transform acts as the left ray origin. An object with no children makes GetChild throw
        // here, and Update would later fail on the null field.
        BallTracker_left = gameObject.transform.GetChild(0).gameObject.transform;
        // GetChild(1) needs a second child. Nothing checks that the two children are placed left
        // and right of the tracker; the code only needs their forward rays to hit the same
        // collider as the centre ray.
        BallTracker_right = gameObject.transform.GetChild(1).gameObject.transform;
    }
    /// <summary>
    /// Returns true when the name is absent from the list and false when it is present. An empty
    /// list returns true. Each entry's "ball" field is compared without the quotes its ToString()
    /// keeps.
    /// </summary>
    bool isNotListed(string ballName, List<JSONObject> Balllist)
    {
        // A linear scan from the front, stopping at the first match. For a list holding balls 3,
        // 11 and 5 and the name "5", the loop compares against "3", then "11", then "5" and
        // returns false at index 2. The cost grows with the list, and Update can call this once
        // per qualifying frame.
        for(int i = 0; i < Balllist.Count; i++)
        {
            // Equals is ordinal and case-sensitive.
            if (ballName.Equals(GC.Inst.GetTrimmed(Balllist[i].GetField("ball"))))
            {
                // An early return on the first match. Entries after it are not examined, so
                // duplicates further on do not change the result.
                return false;
            }
        }
        // Reached when no entry matched, including when the list is empty and the loop body never
        // runs.
        return true;
    }
    // Update is called once per frame
    void Update()
    {
        // Three gates must all hold: WhiteBall allows the ball to be moved, current_Turn is
        // exactly 1, and IsAllBallStable() is true. If any fails, nothing in this frame touches
        // the list, the rotation or the Invoke, so the tracker stays still on other turns.
        if (WhiteBall.Inst.isBallMoveable && WhiteBall.Inst.current_Turn == 1 && WhiteBall.Inst.IsAllBallStable())
        {
            // Only the cue ball's Rigidbody velocity is read here; the other balls are covered by
            // IsAllBallStable in the gate above.
            Vector3 VectorBallSpeed = WhiteBall.Inst.body.velocity;
            // Vector3.magnitude is the Euclidean length. For example, a velocity of (0.06, 0,
            // 0.08) gives 0.1, which fails the strict < 0.1 test below, so tracking waits until
            // the cue ball is slower than that.
            float magnitude = VectorBallSpeed.magnitude;
            // SweepTest moves this object's Rigidbody colliders along its forward axis up to 50
            // units and reports the first collider hit. If nothing is hit within 50 units, the
            // whole body is skipped, including the rotation, so the tracker does not turn on such
            // frames.
            if (magnitude < 0.1f && gameObject.GetComponent<Rigidbody>().SweepTest(gameObject.transform.forward, out RoboTrackerHit, 50.0f))
            {
                // The three rays run parallel along each origin's own forward axis, each up to 50
                // units. && short-circuits, so the left ray is cast only if the centre ray hits
                // and the right ray only if both hit. Any miss skips all list updates for this
                // frame, though the rotation below still runs.
                if (Physics.Raycast(gameObject.transform.position, gameObject.transform.forward, out BallTracker_centerHit, 50.0f) && Physics.Raycast(BallTracker_left.transform.position, BallTracker_left.transform.forward, out BallTracker_leftHit, 50.0f) && Physics.Raycast(BallTracker_right.transform.position, BallTracker_right.transform.forward, out BallTracker_rightHit, 50.0f))
                {
                    // Debug.DrawRay is visible only in the Scene view, or in the Game view with
                    // gizmos enabled. It draws 10 units even though the casts reach 50, so a hit
                    // beyond 10 units lies past the drawn line.
                    Debug.DrawRay(gameObject.transform.position, gameObject.transform.forward * 10, Color.black);
                    Debug.DrawRay(BallTracker_left.transform.position, BallTracker_left.transform.forward * 10, Color.black);
                    Debug.DrawRay(BallTracker_right.transform.position, BallTracker_right.transform.forward * 10, Color.black);
                    // While isBallDecide is false, every numbered object ball except "8" is
                    // accepted in the blocks below. Once it is true, the else branch restricts
                    // entries by the solid and stripes flags.
                    if (!WhiteBall.Inst.isBallDecide)
                    {
                        // All three rays must report a collider named exactly "1". If one ray
                        // grazes a neighbouring ball, for example the left ray hits "2", this
                        // block is skipped for the frame. Names are matched as whole strings, so a
                        // collider named "1 (Clone)" never qualifies.
                        if (BallTracker_centerHit.collider.name.Equals("1") && BallTracker_leftHit.collider.name.Equals("1") && BallTracker_rightHit.collider.name.Equals("1"))
                        {
                            // Count >= 1 selects the path with duplicate checks. On an empty list
                            // there is nothing to compare against, so the else branch adds the
                            // entry directly.
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                // With a non-empty list, two checks must both pass before adding.
                                // The last entry is tested first, and when it already names this
                                // ball the full scan in isNotListed is skipped. The first check
                                // compares against GetField("ball").ToString(), quotes included.
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    // isNotListed scans every entry, so a ball added earlier with
                                    // other balls added after it is still caught. For example,
                                    // with entries for 1 then 5 and ball 1 seen again, the
                                    // last-entry test passes and the scan rejects it.
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        // A new JSONObject is built for each accepted hit, so
                                        // entries already in the list are never changed later.
                                        JSONObject TrackJson = new JSONObject();
                                        // The centre ray's collider name is stored, and it is the
                                        // same value the duplicate checks compared. The left and
                                        // right hits are used only to confirm alignment and are
                                        // not recorded.
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        // Stores this tracker's GameObject name, so entries from
                                        // several trackers sharing the list can be told apart.
                                        TrackJson.AddField("tracker", gameObject.name);
                                        // forward is a unit vector in world space, so x, y and z
                                        // record the direction the tracker faced on the frame the
                                        // ball was seen. A tracker turned 90 degrees about y from
                                        // world +z stores roughly x = 1, y = 0, z = 0.
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        // Entries are appended at the end, so list order follows
                                        // detection order, and the last-entry check compares
                                        // against the most recent detection.
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                // Empty-list path: the first ball seen is recorded with no
                                // duplicate test, since neither check would find anything in an
                                // empty list.
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // The number blocks are separate ifs, not else-ifs, so each frame tests
                        // every number against the same hits. At most one block can match, because
                        // all three names must equal one specific string.
                        if (BallTracker_centerHit.collider.name.Equals("2") && BallTracker_leftHit.collider.name.Equals("2") && BallTracker_rightHit.collider.name.Equals("2"))
                        {
                            // Count is read again on every frame, so an entry added for ball 1
                            // earlier in the same Update would move this block onto the
                            // duplicate-check path.
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "3" uses the same three-ray agreement, the same two duplicate
                        // checks and the same entry fields as the blocks above.
                        if (BallTracker_centerHit.collider.name.Equals("3") && BallTracker_leftHit.collider.name.Equals("3") && BallTracker_rightHit.collider.name.Equals("3"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // For "4" to qualify, the three parallel rays must all land on that one
                        // ball. A ball seen edge-on may be hit by only the centre ray and is then
                        // not recorded until the tracker turns further.
                        if (BallTracker_centerHit.collider.name.Equals("4") && BallTracker_leftHit.collider.name.Equals("4") && BallTracker_rightHit.collider.name.Equals("4"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "5" follows the same pattern. The collider name is read from
                        // BallTracker_centerHit.collider, which is non-null because
                        // Physics.Raycast returned true.
                        if (BallTracker_centerHit.collider.name.Equals("5") && BallTracker_leftHit.collider.name.Equals("5") && BallTracker_rightHit.collider.name.Equals("5"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "6" is handled like the others. Once it is listed, later frames
                        // that see it again add nothing, because isNotListed returns false.
                        if (BallTracker_centerHit.collider.name.Equals("6") && BallTracker_leftHit.collider.name.Equals("6") && BallTracker_rightHit.collider.name.Equals("6"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "7" is the last of the low numbers in this branch. The next block
                        // skips straight to "9", so a hit on "8" while isBallDecide is false
                        // matches no block and records nothing.
                        if (BallTracker_centerHit.collider.name.Equals("7") && BallTracker_leftHit.collider.name.Equals("7") && BallTracker_rightHit.collider.name.Equals("7"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "9" begins the high numbers. This branch accepts numbers from both
                        // ranges, 1 to 7 and 9 to 15, without looking at solid or stripes.
                        if (BallTracker_centerHit.collider.name.Equals("9") && BallTracker_leftHit.collider.name.Equals("9") && BallTracker_rightHit.collider.name.Equals("9"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Equals is an exact comparison, so a hit on "10" does not also satisfy
                        // the "1" block above, even though "10" starts with "1".
                        if (BallTracker_centerHit.collider.name.Equals("10") && BallTracker_leftHit.collider.name.Equals("10") && BallTracker_rightHit.collider.name.Equals("10"))
                        {
                            // The Count test, the last-entry comparison and isNotListed are
                            // evaluated in that order. isNotListed runs only when the list is
                            // non-empty and the last entry does not match.
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "11" is handled like "10". All three RaycastHit names must be "11";
                        // a mix such as "11", "11" and "12" fails the && chain.
                        if (BallTracker_centerHit.collider.name.Equals("11") && BallTracker_leftHit.collider.name.Equals("11") && BallTracker_rightHit.collider.name.Equals("11"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "12" follows the same pattern. The direction stored is the
                        // tracker's own forward, not the direction from the tracker to the ball's
                        // centre.
                        if (BallTracker_centerHit.collider.name.Equals("12") && BallTracker_leftHit.collider.name.Equals("12") && BallTracker_rightHit.collider.name.Equals("12"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "13" uses the same checks. Because the tracker keeps turning, the
                        // stored forward is whichever orientation first had all three rays on the
                        // ball while it was unlisted.
                        if (BallTracker_centerHit.collider.name.Equals("13") && BallTracker_leftHit.collider.name.Equals("13") && BallTracker_rightHit.collider.name.Equals("13"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "14" is handled identically. The x, y and z values are read
                        // directly from transform.forward at append time.
                        if (BallTracker_centerHit.collider.name.Equals("14") && BallTracker_leftHit.collider.name.Equals("14") && BallTracker_rightHit.collider.name.Equals("14"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                        // Ball "15" is the last number tested. Collider names outside "1" to "15",
                        // such as cushions, match no block and leave the list unchanged.
                        if (BallTracker_centerHit.collider.name.Equals("15") && BallTracker_leftHit.collider.name.Equals("15") && BallTracker_rightHit.collider.name.Equals("15"))
                        {
                            if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                            {
                                if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                {
                                    if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                            else
                            {
                                JSONObject TrackJson = new JSONObject();
                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                TrackJson.AddField("tracker", gameObject.name);
                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                            }
                        }
                    }
                    else
                    {
                        // This branch runs once isBallDecide is true. solid must equal 1 exactly;
                        // any other value skips the whole solid block, leaving only the stripes
                        // test below.
                        if (WhiteBall.Inst.solid == 1)
                        {
                            // When can8BallStrike_solid is true, only "8" can be added on the
                            // solid side, and balls 1 to 7 are not tested at all in that state.
                            if (WhiteBall.Inst.can8BallStrike_solid)
                            {
                                // All three rays must agree on "8", as with the other numbers,
                                // before the log and the list update run.
                                if (BallTracker_centerHit.collider.name.Equals("8") && BallTracker_leftHit.collider.name.Equals("8") && BallTracker_rightHit.collider.name.Equals("8"))
                                {
                                    // This logs on every frame where the three rays agree on "8",
                                    // whether or not an entry ends up being added, so it can
                                    // repeat many times while the ball stays in view.
                                    Debug.Log("in the trak of 8ball");
                                    {
                                        // The nested block that follows uses the same duplicate
                                        // logic as the numbered blocks, applied to "8".
                                        if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                        {
                                            // Once "8" has been added, this test plus isNotListed
                                            // stop it being added again on later frames while the
                                            // ball stays in view.
                                            if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                            {
                                                if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                                {
                                                    JSONObject TrackJson = new JSONObject();
                                                    TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                    TrackJson.AddField("tracker", gameObject.name);
                                                    TrackJson.AddField("x", gameObject.transform.forward.x);
                                                    TrackJson.AddField("y", gameObject.transform.forward.y);
                                                    TrackJson.AddField("z", gameObject.transform.forward.z);
                                                    WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With an empty list, "8" is added at once as the
                                            // first entry.
                                            JSONObject TrackJson = new JSONObject();
                                            TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                            TrackJson.AddField("tracker", gameObject.name);
                                            TrackJson.AddField("x", gameObject.transform.forward.x);
                                            TrackJson.AddField("y", gameObject.transform.forward.y);
                                            TrackJson.AddField("z", gameObject.transform.forward.z);
                                            WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                        }
                                    }
                                }
                            }
                            else
                            { 
                                // When the eight ball is not allowed on the solid side, only "1"
                                // through "7" are tested here, and each must pass the same
                                // three-ray and duplicate checks.
                                if (BallTracker_centerHit.collider.name.Equals("1") && BallTracker_leftHit.collider.name.Equals("1") && BallTracker_rightHit.collider.name.Equals("1"))
                                {
                                    // Count >= 1 again separates the checked append from the
                                    // direct append on an empty list.
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "2" within the solid range uses the same pattern as the
                                // undecided branch.
                                if (BallTracker_centerHit.collider.name.Equals("2") && BallTracker_leftHit.collider.name.Equals("2") && BallTracker_rightHit.collider.name.Equals("2"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "3" within the solid range. Stripe numbers are never
                                // accepted inside this else block.
                                if (BallTracker_centerHit.collider.name.Equals("3") && BallTracker_leftHit.collider.name.Equals("3") && BallTracker_rightHit.collider.name.Equals("3"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "4" within the solid range.
                                if (BallTracker_centerHit.collider.name.Equals("4") && BallTracker_leftHit.collider.name.Equals("4") && BallTracker_rightHit.collider.name.Equals("4"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "5" within the solid range.
                                if (BallTracker_centerHit.collider.name.Equals("5") && BallTracker_leftHit.collider.name.Equals("5") && BallTracker_rightHit.collider.name.Equals("5"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "6" within the solid range.
                                if (BallTracker_centerHit.collider.name.Equals("6") && BallTracker_leftHit.collider.name.Equals("6") && BallTracker_rightHit.collider.name.Equals("6"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "7" ends the solid range. A hit on "8" in this state
                                // matches nothing, because "8" is tested only when
                                // can8BallStrike_solid is true.
                                if (BallTracker_centerHit.collider.name.Equals("7") && BallTracker_leftHit.collider.name.Equals("7") && BallTracker_rightHit.collider.name.Equals("7"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                        }
                        // This is a separate if, not an else of the solid test. If both solid and
                        // stripes equal 1, both blocks run on the same frame, and the first to
                        // append leaves the second to be stopped by the duplicate checks. If
                        // neither equals 1, nothing is recorded while isBallDecide is true.
                        if (WhiteBall.Inst.stripes == 1)
                        {
                            // When can8BallStrike_stripes is true, only "8" can be added on the
                            // stripes side, and balls 9 to 15 are not tested.
                            if (WhiteBall.Inst.can8BallStrike_stripes)
                            {
                                // Ray agreement on "8" is required here just as in the solid
                                // branch.
                                if (BallTracker_centerHit.collider.name.Equals("8") && BallTracker_leftHit.collider.name.Equals("8") && BallTracker_rightHit.collider.name.Equals("8"))
                                {

                                    // Logs on each frame where all three rays agree on "8" under
                                    // this flag, before and independent of the duplicate checks.
                                    Debug.Log("in the last of stripes and track 8ball");
                                    {
                                        // The block below repeats the solid branch's "8" handling.
                                        // An "8" already added by the solid block is rejected here
                                        // by the duplicate checks.
                                        if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                        {
                                            if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                            {
                                                if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                                {
                                                    JSONObject TrackJson = new JSONObject();
                                                    TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                    TrackJson.AddField("tracker", gameObject.name);
                                                    TrackJson.AddField("x", gameObject.transform.forward.x);
                                                    TrackJson.AddField("y", gameObject.transform.forward.y);
                                                    TrackJson.AddField("z", gameObject.transform.forward.z);
                                                    WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The empty-list path adds "8" directly.
                                            JSONObject TrackJson = new JSONObject();
                                            TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                            TrackJson.AddField("tracker", gameObject.name);
                                            TrackJson.AddField("x", gameObject.transform.forward.x);
                                            TrackJson.AddField("y", gameObject.transform.forward.y);
                                            TrackJson.AddField("z", gameObject.transform.forward.z);
                                            WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the eight ball is not allowed on the stripes side, only "9"
                                // through "15" are tested, with the same three-ray and duplicate
                                // rules.
                                if (BallTracker_centerHit.collider.name.Equals("9") && BallTracker_leftHit.collider.name.Equals("9") && BallTracker_rightHit.collider.name.Equals("9"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "10" within the stripes range. Exact matching keeps it
                                // separate from "1", which this branch does not test.
                                if (BallTracker_centerHit.collider.name.Equals("10") && BallTracker_leftHit.collider.name.Equals("10") && BallTracker_rightHit.collider.name.Equals("10"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "11" within the stripes range.
                                if (BallTracker_centerHit.collider.name.Equals("11") && BallTracker_leftHit.collider.name.Equals("11") && BallTracker_rightHit.collider.name.Equals("11"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "12" within the stripes range.
                                if (BallTracker_centerHit.collider.name.Equals("12") && BallTracker_leftHit.collider.name.Equals("12") && BallTracker_rightHit.collider.name.Equals("12"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "13" within the stripes range.
                                if (BallTracker_centerHit.collider.name.Equals("13") && BallTracker_leftHit.collider.name.Equals("13") && BallTracker_rightHit.collider.name.Equals("13"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "14" within the stripes range.
                                if (BallTracker_centerHit.collider.name.Equals("14") && BallTracker_leftHit.collider.name.Equals("14") && BallTracker_rightHit.collider.name.Equals("14"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                                // Ball "15" ends the stripes range. A hit on "8" here matches
                                // nothing, because "8" is tested only when can8BallStrike_stripes
                                // is true.
                                if (BallTracker_centerHit.collider.name.Equals("15") && BallTracker_leftHit.collider.name.Equals("15") && BallTracker_rightHit.collider.name.Equals("15"))
                                {
                                    if (WhiteBall.Inst.RoboTrack_Balls.Count >= 1)
                                    {
                                        if (!WhiteBall.Inst.RoboTrack_Balls[WhiteBall.Inst.RoboTrack_Balls.Count - 1].GetField("ball").ToString().Equals(BallTracker_centerHit.collider.gameObject.name))
                                        {
                                            if (isNotListed(BallTracker_centerHit.collider.gameObject.name, WhiteBall.Inst.RoboTrack_Balls))
                                            {
                                                JSONObject TrackJson = new JSONObject();
                                                TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                                TrackJson.AddField("tracker", gameObject.name);
                                                TrackJson.AddField("x", gameObject.transform.forward.x);
                                                TrackJson.AddField("y", gameObject.transform.forward.y);
                                                TrackJson.AddField("z", gameObject.transform.forward.z);
                                                WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        JSONObject TrackJson = new JSONObject();
                                        TrackJson.AddField("ball", BallTracker_centerHit.collider.name);
                                        TrackJson.AddField("tracker", gameObject.name);
                                        TrackJson.AddField("x", gameObject.transform.forward.x);
                                        TrackJson.AddField("y", gameObject.transform.forward.y);
                                        TrackJson.AddField("z", gameObject.transform.forward.z);
                                        WhiteBall.Inst.RoboTrack_Balls.Add(TrackJson);
                                    }
                                }
                            }
                        }
                    }
                }

                // This runs whenever the sweep hit, even if a ray missed or no ball matched. With
                // rotationspeed 10 at 60 frames per second, deltaTime is about 0.0167 and the
                // angle is about 10 × 0.0167 × 2.3 ≈ 0.38 degrees per frame, which is 23 degrees
                // per second whatever the frame rate.
                rotation = rotationspeed * Time.deltaTime * 2.3f;
                // Contains is an ordinal, case-sensitive substring test on the swept collider's
                // name, so names like "Border_Left" or "GoalTop" match and "border" does not. This
                // uses the sweep hit, not the ray hits, so the tracker's own collider shape
                // decides when the faster rate applies.
                if (RoboTrackerHit.collider.name.Contains("Border") || RoboTrackerHit.collider.name.Contains("Goal"))
                {                    
                    // The factor of 5.0 gives 50 degrees per second, about 0.83 degrees per frame
                    // at 60 frames per second. A full turn takes about 7.2 seconds at this rate,
                    // against about 15.7 seconds at 23 degrees per second.
                    rotation = rotationspeed * Time.deltaTime*5.0f;
                }
                // Rotate with three floats defaults to Space.Self, so the tracker turns about its
                // own y axis. Its children turn with it, which keeps the three rays parallel as
                // the heading changes.
                transform.Rotate(0, rotation, 0);
                // This runs on every frame that reaches it. Invoke does not cancel calls already
                // pending, so each such frame queues another TakeBall 10 seconds later, and
                // isTakeBall is first set 10 seconds after the first qualifying frame.
                Invoke("TakeBall", 10f);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming the method without updating the string in Update
    /// stops it from ever running. Unity only logs an error for the missing method when the invoke
    /// fires.
    /// </summary>
    void TakeBall()
    {
        // Sets a flag on WhiteBall and nothing else. Nothing in this class clears it, and further
        // pending invokes keep setting it to true.
        WhiteBall.Inst.isTakeBall = true;
    }
}
