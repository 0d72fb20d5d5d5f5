/*
 * Runs scene physics through the engine loop to check how balls behave. Box builds a static wall
 * or trigger, and Body builds a sphere that slides flat on the XZ plane. Each test launches balls,
 * runs for a fixed time, then reads back their velocity and position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PhysicsTests : GameTest
{
    static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    [Fact]
    public void SimpleBallReboundsOffTheBorderAndGoesBackToItsStartInTheGoal()
    {
        Rigidbody body = null;
        SceneManager.Build(() =>
        {
            // The border's inner face sits at x 2.5 and the goal's at x -2.5. Both run from z -4
            // to 6, so the ball's path at z 1 crosses them.
            Box("Border", new Vector3(3, 0, 0), new Vector3(1, 1, 10), false);
            Box("Goal", new Vector3(-3, 0, 0), new Vector3(1, 1, 10), true);
            body = Body("Ball", new Vector3(0, 0, 1));
            body.gameObject.AddComponent<S_Ball>();
        });
        body.AddForce(new Vector3(5, 0, 0), ForceMode.VelocityChange);
        EngineLoop.Run(0.6f);
        // At speed 5, the ball's surface (radius 0.3) meets the border when its center reaches x
        // 2.2, after 0.44 s, so by 0.6 s it must already be heading back with nearly all its
        // speed.
        Assert.True(body.velocity.x < -4.9f && body.position.x < 2.2f, "rebounds at full speed");
        EngineLoop.Run(1f);
        // The ball reaches the goal trigger near x -2.2, about 0.7 s into this run, and S_Ball
        // must then put it back at its start and stop it.
        Assert.Equal(new Vector3(0, 0, 1), body.position);
        Assert.Equal(Vector3.zero, body.velocity);
    }

    /// <summary>A ball caught up from behind gives the one behind it no push back toward itself.</summary>
    [Fact]
    public void SimpleBallHitFromBehindDoesNotPullTheHitter()
    {
        Rigidbody front = null, back = null;
        SceneManager.Build(() =>
        {
            front = Body("Front", Vector3.zero);
            front.gameObject.AddComponent<S_Ball>();
            back = Body("Back", new Vector3(-2, 0, 0));
            back.gameObject.tag = "Ball";
        });
        front.velocity = new Vector3(1, 0, 0);
        // The surfaces are 1.4 apart and close at 5 per second, so the balls touch at about 0.28
        // s, well within the run.
        back.velocity = new Vector3(6, 0, 0);
        EngineLoop.Run(0.5f);
        Assert.True(back.velocity.x < 1.5f, "the hitter keeps no more than the front ball's speed");
    }

    static Rigidbody Body(string name, Vector3 position)
    {
        var ball = new GameObject(name);
        ball.transform.position = position;
        ball.AddComponent<SphereCollider>().radius = 0.3f;
        var body = ball.AddComponent<Rigidbody>();
        body.useGravity = false;
        // Freezing Y keeps every ball on one plane, and with no gravity only collisions change its
        // velocity.
        body.constraints = RigidbodyConstraints.FreezePositionY;
        return body;
    }
}
