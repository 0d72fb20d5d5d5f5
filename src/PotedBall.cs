/*
 * Moves potted balls along a grill from GrillStartPoint through GrillTurn toward GrillEndPoint.
 * BallOnGrill counts each potted ball on WhiteBall and delays later ones. The white ball is then
 * positioned directly by two coroutines until WhiteBall reports touching the turn and end, after
 * which it is hidden and CanCreateNewBall is set. Other balls are marked once and launched by a
 * velocity change. WhiteBallONGrill reactivates a ball at the grill start and launches it harder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PotedBall : MonoBehaviour
{

    public static PotedBall Inst;
    public List<Ball> potedBalls;
    public GameObject whiteBall;
    internal bool isWhiteBallOnGrill;
    public Transform[] target;

    public List<GameObject> PotedOtherBall;

    internal bool isMatch;

    internal bool CanCreateNewBall;

    public Transform GrillStartPoint, GrillTurn, GrillEndPoint;

    void Awake()
    {
        Inst = this;
    }
    internal IEnumerator BallOnGrill(GameObject b)
    {
        WhiteBall.Inst.PotedBallCounter++;
        WhiteBall.Inst.IsAnyBallOnGrill = true;
        if (WhiteBall.Inst.PotedBallCounter > 1)
        {
            // The delay grows with the count: the second potted ball waits 2.2 s and the third 3.2
            // s before being placed; the first goes at once.
            yield return new WaitForSeconds(WhiteBall.Inst.PotedBallCounter + 0.2f);
        }
        // The white ball is recognised by its GameObject name.
        if (b.name.Equals("WhiteBall"))     //// WhiteBall is work like different from other ball because the white ball have the physics of the touching collider
        {
            b.transform.localPosition = GrillStartPoint.localPosition;
            b.GetComponent<Rigidbody>().velocity = Vector3.zero;
            b.transform.rotation = Quaternion.identity;
            // Gravity is turned off because the position is driven directly on each fixed step in
            // the coroutines below.
            b.GetComponent<Rigidbody>().useGravity = false;
            yield return StartCoroutine(BallMovementToGrillTurn(b));
            isWhiteBallOnGrill = true;
            yield return StartCoroutine(BallMovementToGrillEnd(b));
            CanCreateNewBall = true;
            WhiteBall.Inst.gameObject.GetComponent<SphereCollider>().enabled = false;
            WhiteBall.Inst.gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            // IsThisBallOnGrill keeps the same ball from being placed and launched twice if it is
            // reported again.
            if (!b.gameObject.GetComponent<Ball>().IsThisBallOnGrill)
            {
                b.gameObject.GetComponent<Ball>().IsThisBallOnGrill = true;

                b.transform.localPosition = GrillStartPoint.localPosition;
                b.GetComponent<Rigidbody>().velocity = Vector3.zero;
                b.transform.rotation = Quaternion.identity;
                b.GetComponent<Rigidbody>().useGravity = false;
                b.GetComponent<Rigidbody>().velocity = Vector3.zero;
                // VelocityChange ignores mass, so every ball gets a speed of 5 times the
                // start-to-turn vector.
                b.GetComponent<Rigidbody>().AddForce((GrillTurn.position - GrillStartPoint.position) * 5, ForceMode.VelocityChange);
            }
        }
        yield return new WaitForSeconds(1);
    }

    internal IEnumerator BallMovementToGrillTurn(GameObject b)
    {
        // Advances up to 10 units per second after each physics step until WhiteBall flags the
        // turn as touched.
        while (!WhiteBall.Inst.isWhiteBallTouch_Turn)
        {
            b.transform.position = Vector3.MoveTowards(b.transform.position, GrillTurn.position, 10f * Time.deltaTime);
            b.transform.rotation = Quaternion.Euler(180, 0, 0);
            yield return new WaitForFixedUpdate();
        }
        b.transform.rotation = Quaternion.identity;
        b.GetComponent<Rigidbody>().velocity = Vector3.zero;
        b.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    internal IEnumerator BallMovementToGrillEnd(GameObject b)
    {
        // Also stops early if isWhiteBallOnGrill is cleared elsewhere; the random x rotation each
        // step makes the ball spin as it travels.
        while (!WhiteBall.Inst.isWhiteBallTouch_End && isWhiteBallOnGrill)
        {
            b.transform.position = Vector3.MoveTowards(b.transform.position, GrillEndPoint.position, 8.5f * Time.deltaTime);
            Vector3 euler = transform.eulerAngles;
            euler.x = Random.Range(0f, 360f);
            b.transform.eulerAngles = euler;
            yield return new WaitForFixedUpdate();
        }
    }

    internal IEnumerator WhiteBallONGrill(GameObject ball)
    {
        isWhiteBallOnGrill = true;
        ball.gameObject.SetActive(true);
        ball.transform.localPosition = GrillStartPoint.localPosition;
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Uses twice the push of BallOnGrill's launch, and sets isWhiteBallOnGrill first so the
        // flag is already set while the ball travels.
        ball.GetComponent<Rigidbody>().AddForce((GrillTurn.position - GrillStartPoint.position) * 10, ForceMode.VelocityChange);
        yield return new WaitForSeconds(1);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
