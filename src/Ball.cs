/*
 * Drives one pool ball: it tracks the ball's last travel direction every physics step, stops balls
 * that have nearly come to rest, and changes what the physics engine does on contact with rails,
 * other balls, pockets and the grill. Ball-to-ball hits add an impulse along the contact line, or,
 * on the robot's turn, apply the velocities the Robot singleton planned for the matching pair. A
 * pocketed ball is steered to its corner target, recorded in the WhiteBall lists, then slid down
 * the grill and frozen at its end. All shared game state is reached through the static Inst
 * singletons of WhiteBall, Robot, SoundManager and PotedBall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour
{
    /// <summary>
    /// Every Ball assigns itself here in Awake, so this holds whichever ball woke last, not any
    /// particular ball.
    /// </summary>
    public static Ball Inst;
    [HideInInspector]
    internal Rigidbody body;
    Vector3 defPos;
    /// <summary>
    /// Stored as a unit direction in FixedUpdate, not a full velocity, so code that uses it
    /// supplies the speed separately.
    /// </summary>
    Vector3 prevVelocity;
    float _force;

    /// <summary>
    /// Set when this ball first touches another non-white ball and cleared on any collision exit;
    /// OnCollisionStay only pushes while it is true.
    /// </summary>
    bool IsInContact;
    /// <summary>
    /// Means the ball was above 0.1 speed at the previous physics step; FixedUpdate uses it to
    /// decide when to stop the ball.
    /// </summary>
    bool IsMoving;

    /// <summary>
    /// Set when the ball enters a Goal trigger.
    /// </summary>
    [HideInInspector]
    internal bool IsBallOnGrill;
    /// <summary>
    /// Read only when a Counter trigger is entered, where it makes this ball decrement
    /// PotedBallCounter.
    /// </summary>
    public bool IsThisBallOnGrill;
    void Awake()
    {
        defPos = this.transform.position;
        body = GetComponent<Rigidbody>();
        _force = 0;
        prevVelocity = Vector3.zero;
        IsInContact = false;
        IsMoving = false;

        Inst = this;
    }

    /// <summary>
    /// Called after a ball is pocketed. It clears the motion and the flags but leaves the position
    /// where it is.
    /// </summary>
    void Reset()
    {
        IsInContact = false;
        IsMoving = false;
        body.velocity = Vector3.zero;
        body.angularVelocity = Vector3.zero;
        prevVelocity = Vector3.zero;
    }

    void Update()
    {
       
        Debug.DrawRay(transform.position, body.velocity.normalized * 5, Color.cyan);


        // Child 0 has its own Rigidbody, so it is moved onto the ball by hand each frame rather
        // than following the parent on its own.
        transform.GetChild(0).GetComponent<Rigidbody>().position = transform.position;

        // The child is shown only while every ball is stable and the white ball moves slower than
        // 0.1; otherwise it is hidden.
        if (WhiteBall.Inst.IsAllBallStable())
        {
            if (WhiteBall.Inst.gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.1f)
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

        // 8 ball Striked indicator
        if (gameObject.name.Equals("8") && gameObject.GetComponent<Rigidbody>().isKinematic == true)
        {
            // This ball becomes kinematic at Grill_End, or when a kinematic ball touches it, so
            // this marks the 8 ball as having reached the grill.
            WhiteBall.Inst.is8BallStriked = true;
        }
    }

    void OnCollisionEnter(Collision col)
    {

        if (col.collider.name.Contains("Border"))
        {
            // Mirrors the pre-impact direction about the rail normal. For example, a direction of
            // (1,0,0) hitting a normal of (-1,0,0) gives (-1,0,0); y is zeroed to keep the ball
            // flat, and a relative speed of 3 yields a velocity of (-3,0,0).
            Vector3 direction = Vector3.Reflect(prevVelocity, col.contacts[0].normal);
            direction.y = 0;
            body.velocity = direction * col.relativeVelocity.magnitude;
        }

        // Only hits on other object balls count here; the white ball and the dummy object are
        // excluded by name.
        if (col.collider.tag.Contains("Ball") && !col.collider.name.ToLower().Contains("whiteball") && !col.collider.name.Contains("AfterBallDummyObject"))
        {

            IsInContact = true;

            // The negated contact normal is the line along which the struck ball is pushed below.
            Vector3 R = col.contacts[0].normal.normalized * -1;
            Vector3 left = Vector3.Cross(R, Vector3.up);
            Vector3 right = Vector3.Cross(Vector3.up, R);

            Vector3 check = Vector3.Cross(body.velocity.normalized, R);
            float isRight = Vector3.Dot(check, Vector3.up);

            Debug.DrawRay(body.position, R, Color.red, 5);

            // Angle between incoming direction and contact line. Values over 90 are folded back
            // further down, so 120 becomes 60.
            float angle = Vector3.Angle(prevVelocity, R);

            Rigidbody otherbody = col.gameObject.GetComponent<Rigidbody>();

            // Once this ball is frozen on the grill, any ball that touches it is frozen too and
            // moved to the same fixed x used at Grill_End, so potted balls queue up behind each
            // other.
            if (body.isKinematic == true)
            {
                otherbody.isKinematic = true;

                Vector3 otherbodyPosition = new Vector3(11.44f,otherbody.gameObject.transform.position.y,otherbody.gameObject.transform.position.z);
                otherbody.gameObject.transform.position = otherbodyPosition;
                // Only real balls get their child 0 frozen; the white ball and the dummy helper
                // objects are skipped by name.
                if (!otherbody.gameObject.name.ToLower().Contains("whiteball") && !otherbody.gameObject.name.ToLower().Contains("afterborderdummyobject")
                    && !otherbody.gameObject.name.ToLower().Contains("dummytargetpointer") && !otherbody.gameObject.name.ToLower().Contains("dummyfinalobject"))
                {
                    otherbody.gameObject.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
                }
            }

            if (WhiteBall.Inst.isRobotTurn == true)
            {
                // Robot records the planned pair before its shot; with both set, the planned
                // velocities replace the physics result.
                if (Robot.Inst.whiteBallCollider != null && Robot.Inst.OtherBallCollider != null)
                {

                    // Only the exact pair the robot planned for gets the override; any other
                    // contact on the robot's turn falls through to nothing in this branch.
                    if (Robot.Inst.whiteBallCollider.Equals(this.name) && col.collider.name.Equals(Robot.Inst.OtherBallCollider))
                    {
                        SoundManager.Inst.PlayBallsSound(0);
                        // For example, a relative speed of 4 gives m2 = 2 for the struck ball
                        // along otherballnormalpoint and m1 = -0.8 for this ball, which moves back
                        // against that line.
                        float m1 = col.relativeVelocity.magnitude * -0.2f;
                        float m2 = col.relativeVelocity.magnitude * 0.5f;


                        // Spin is cleared on both balls, so only the planned linear velocities
                        // carry the result.
                        otherbody.velocity = Vector3.zero;
                        otherbody.angularVelocity = Vector3.zero;
                        this.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        this.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

                        Debug.DrawRay(col.contacts[0].point, Robot.Inst.otherballnormalpoint, Color.black, 10);
                        otherbody.velocity = Robot.Inst.otherballnormalpoint * m2;
                        this.gameObject.GetComponent<Rigidbody>().velocity = Robot.Inst.otherballnormalpoint * m1;

                        // Clearing the pair makes the override fire once, on the first matching
                        // contact.
                        Robot.Inst.whiteBallCollider = null;
                        Robot.Inst.OtherBallCollider = null;
                    }
                }
                else
                {
                    if (angle > 90)
                    {
                        angle = 180 - angle;
                    }

                    // Soft touches with a relative speed of 2 or less get no extra impulse here;
                    // OnCollisionStay nudges those instead.
                    if (col.relativeVelocity.magnitude > 2f)
                    {
                        // An angle near 90 is a glancing hit. The struck ball is then pushed
                        // against its own current velocity at half strength, which damps it rather
                        // than driving it forward.
                        if (angle > 82 && angle <= 90)
                        {
                            SoundManager.Inst.PlayBallsSound(0);
                            otherbody.AddForceAtPosition(col.gameObject.GetComponent<Rigidbody>().velocity * -0.5f, col.contacts[0].point, ForceMode.Impulse);
                        }
                        else
                        {
                            // For a fuller hit, the impulse runs along R at half the relative
                            // speed, so a speed of 4 gives an impulse of 2. The (1 - angle/90)
                            // factor only scales the debug ray, not the force.
                            SoundManager.Inst.PlayBallsSound(0);
                            otherbody.AddForceAtPosition(R * col.relativeVelocity.magnitude * 0.5f, col.contacts[0].point, ForceMode.Impulse);
                            Debug.DrawRay(col.contacts[0].point, R * col.relativeVelocity.magnitude * 0.5f * (1 - angle / 90), Color.yellow, 5);
                        }
                    }
                }
            }
            else
            {
                // On the player's turn, the same folding, threshold and impulse rules apply as in
                // the robot's non-planned case.
                if (angle > 90)
                {
                    angle = 180 - angle;
                }

                if (col.relativeVelocity.magnitude > 2f)
                {
                    if (angle > 82 && angle <= 90)
                    {
                        SoundManager.Inst.PlayBallsSound(0);
                        otherbody.AddForceAtPosition(col.gameObject.GetComponent<Rigidbody>().velocity * -0.5f, col.contacts[0].point, ForceMode.Impulse);
                    }
                    else
                    {
                        SoundManager.Inst.PlayBallsSound(0);
                        otherbody.AddForceAtPosition(R * col.relativeVelocity.magnitude * 0.5f, col.contacts[0].point, ForceMode.Impulse);
                        Debug.DrawRay(col.contacts[0].point, R * col.relativeVelocity.magnitude * 0.5f * (1 - angle / 90), Color.yellow, 5);
                    }
                }

            }
        }


        // The pocket floor locks vertical motion and turns off gravity before the ball is handed
        // to the grill routine.
        if (col.collider.name.Contains("Bottom"))
        {
            SoundManager.Inst.PlayPotSound(0);
            body.constraints = RigidbodyConstraints.FreezePositionY;
            body.useGravity = false;
            StartCoroutine(HideBallToGrill(this));
        }

        if (col.collider.name.Equals("Grill_Turn"))
        {
            float d = 10 * Time.deltaTime;
            // The ball is sent along the vector from the grill turn to the grill end, scaled by
            // 1.5; a difference of (0,0,-4) gives a velocity of (0,0,-6).
            body.velocity = (PotedBall.Inst.GrillEndPoint.localPosition - PotedBall.Inst.GrillTurn.localPosition) * 1.5f;
        }


        if (col.collider.name.Equals("Grill_End"))
        {
            body.isKinematic = true;
            Vector3 bodyposition = new Vector3(11.44f, body.gameObject.transform.position.y, body.gameObject.transform.position.z);
            body.gameObject.transform.position = bodyposition;
            this.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    IEnumerator HideBallToGrill(Ball ball)
    {
        // Takes the ball out of WhiteBall's ball list before PotedBall animates it; the coroutine
        // then ends after one frame.
        WhiteBall.Inst.Balllist.Remove(ball);
        StartCoroutine(PotedBall.Inst.BallOnGrill(ball.gameObject));
        yield return null;
    }

    void OnCollisionStay(Collision col)
    {
        if (col.collider.tag.Contains("Ball") && IsInContact && !col.collider.name.ToLower().Contains("whiteball"))
        {// Stay collison
            Vector3 R = (col.contacts[0].normal.normalized * -1);
            float angle = Vector3.Angle(prevVelocity, R);

            // Complements OnCollisionEnter: while two balls stay in slow contact, each physics
            // step adds a small push of 0.2 times the relative speed, so a speed of 1.5 gives an
            // impulse of 0.3.
            if (col.relativeVelocity.magnitude < 2)
            {
                // Apply force -> Apply impact
                col.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(R * col.relativeVelocity.magnitude * 0.2f, col.contacts[0].point, ForceMode.Impulse);


            }
        }
    }

    void OnCollisionExit(Collision col)
    {
        // Any exit clears the flag, including exits from rails or other non-ball colliders.
        IsInContact = false;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.name.Contains("Goal"))
        {
            IsBallOnGrill = true;
            // Motion is cleared on entry, so the push below starts the ball from rest toward its
            // pocket.
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            if (col.name.Equals ("Goal0"))
            {
                // Each Goal0 to Goal5 trigger picks the matching corner target. dir is not
                // normalised, so a target 2 units away gives an impulse of 3 in the slow case.
                Vector3 dir = (WhiteBall.Inst.Corner0_Target.position - body.position);
                // Unfreezes the ball and restores gravity so it can drop toward the pocket floor.
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }
            if (col.name.Equals("Goal1"))
            {
                Vector3 dir = (WhiteBall.Inst.Corner1_Target.position - body.position);
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }
            if (col.name.Equals("Goal2"))
            {
                Vector3 dir = (WhiteBall.Inst.Corner2_Target.position - body.position);
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }
            if (col.name.Equals("Goal3"))
            {
                Vector3 dir = (WhiteBall.Inst.Corner3_Target.position - body.position);
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }
            if (col.name.Equals("Goal4"))
            {
                Vector3 dir = (WhiteBall.Inst.Corner4_Target.position - body.position);
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }
            if (col.name.Equals("Goal5"))
            {
                Vector3 dir = (WhiteBall.Inst.Corner5_Target.position - body.position);
                body.constraints = RigidbodyConstraints.None;
                body.useGravity = true;
                if (body.velocity.magnitude > 0.5f)
                {
                    body.AddForceAtPosition(dir * body.velocity.magnitude * 1.5f, body.position, ForceMode.Impulse);
                }
                else
                {
                    body.AddForceAtPosition(dir * 1.5f, body.position, ForceMode.Impulse);
                }
            }

            if (!this.name.Equals("8"))
            {
                // Non-8 balls go into ballDecide_list only after the first turn; the 8 ball never
                // does.
                if (WhiteBall.Inst.turnCount >= 1)
                {
                    WhiteBall.Inst.ballDecide_list.Add(this);
                }
            }
            // Every pocketed ball, including the 8, is recorded in both collected lists.
            WhiteBall.Inst.CollectedBall.Add(this);
            WhiteBall.Inst.LastCollectedBalls.Add(this);


            Reset();
        }

        if (col.name.Contains("Counter"))
        {

            if (IsThisBallOnGrill)
            {
                // Only balls flagged in the inspector as on the grill count down the potted-ball
                // counter.
                WhiteBall.Inst.PotedBallCounter--;
            }
        }
    }

    

    void FixedUpdate()
    {
        // Recorded every physics step, so the collision callbacks see the direction from before
        // the impact.
        prevVelocity = body.velocity.normalized;
        // A ball that was moving and drops below 0.2 is stopped outright, so it does not creep
        // along forever.
        if (body.velocity.magnitude < 0.2f && IsMoving)
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            IsMoving = false;
        }
        // Uses a lower 0.1 threshold. For example, a ball at 0.15 coming from rest is marked
        // moving here, and it is stopped on the next step if it stays below 0.2.
        IsMoving = body.velocity.magnitude > 0.1f ? true : false;
    }
}
