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
            Box("Border", new Vector3(3, 0, 0), new Vector3(1, 1, 10), false);
            Box("Goal", new Vector3(-3, 0, 0), new Vector3(1, 1, 10), true);
            var ball = new GameObject("Ball");
            ball.transform.position = new Vector3(0, 0, 1);
            ball.AddComponent<SphereCollider>().radius = 0.3f;
            body = ball.AddComponent<Rigidbody>();
            body.useGravity = false;
            body.constraints = RigidbodyConstraints.FreezePositionY;
            ball.AddComponent<S_Ball>();
        });
        body.AddForce(new Vector3(5, 0, 0), ForceMode.VelocityChange);
        EngineLoop.Run(0.6f);
        Assert.True(body.velocity.x < -4.9f && body.position.x < 2.2f, "rebounds at full speed");
        EngineLoop.Run(1f);
        Assert.Equal(new Vector3(0, 0, 1), body.position);
        Assert.Equal(Vector3.zero, body.velocity);
    }
}
