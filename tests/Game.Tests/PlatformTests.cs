/*
 * Exercises platform code without a device by faking the Android platform, time zone, culture,
 * mouse input and a local HTTP server. Each test drives components through the engine loop and
 * reads back logs, saved preferences, files and transforms. Log captures whatever a callback
 * prints, so several checks assert on text the components write rather than on their state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlatformTests : GameTest
{
    [Fact]
    public void AndroidAlarmStopsOnResumeWithNotificationsOnAndNotWithThemOff()
    {
        Application.platform = RuntimePlatform.Android;
        SceneManager.Build(() =>
        {
            Kept();
            new GameObject("Notification").AddComponent<LocalNotificationControllerAndroid>();
        });
        // One frame lets the controller start before the app resumes, and resuming must log the
        // call that stops the alarm.
        EngineLoop.Frame();
        Assert.Contains("com.macaronics.notification.AlarmReceiver.stopAlarm()", Log(() => EngineLoop.Pause(false)));

        var culture = CultureInfo.CurrentCulture;
        // The offset sets the local hour to 9 whatever the UTC time. At 20 UTC it is 13, giving
        // Etc/GMT-13, which is UTC+13 because Etc names flip the sign. At 12 UTC it is 21, folded
        // to -3, giving Etc/GMT+3. Folding values above 14 keeps the zone within the range Etc
        // names allow.
        int offset = (9 - DateTime.UtcNow.Hour + 24) % 24;
        offset = offset > 14 ? offset - 24 : offset;
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" + offset : offset < 0 ? "+" + -offset : ""));
        // Cached local-zone data would otherwise keep the old zone, so the cache is cleared after
        // TZ changes and again after it is restored.
        TimeZoneInfo.ClearCachedData();
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        try { Assert.Contains("startAlarm", Log(() => EngineLoop.Pause(true))); }
        finally
        {
            CultureInfo.CurrentCulture = culture;
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }

        // With notifications off, neither pausing nor resuming may log any alarm call.
        PlayerPrefs.SetString("NOTI", "OFF");
        Assert.DoesNotContain("Alarm", Log(() => { EngineLoop.Pause(true); EngineLoop.Pause(false); }));
    }

    [Fact]
    public void AndroidPhotoPickedOnTheProfileIsCopiedAndShownInTheHeader()
    {
        Application.platform = RuntimePlatform.Android;
        StartMenu();
        Program.Click("Header", "OnClickButton", "profile");
        EngineLoop.Frame();
        string photo = Path.Combine(Application.persistentDataPath, "picked.png");
        // Writes a small image file whose path is then passed to the pick callback, as a picked
        // photo would be.
        File.WriteAllBytes(photo, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 48 });
        Program.Click("AndroidNativeAccessor", "OnPhotoPick", photo);
        Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "testTexture.png")));
        Assert.Equal("true", PlayerPrefs.GetString("IsPickFromGallery"));
        var header = GameObject.Find("Avatar").GetComponent<Image>().sprite.texture;
        Assert.Equal((64, 48), (header.width, header.height));
    }

    [Fact]
    public void PaymentTestPostsItsFormToTheServerAndLogsTheReply()
    {
        var listener = new HttpListener();
        // The port is drawn from 20000 to 39999, which makes a clash with a port already in use
        // less likely.
        int port = new System.Random().Next(20000, 40000);
        string url = "http://127.0.0.1:" + port + "/testPayment/";
        listener.Prefixes.Add(url);
        listener.Start();
        // Serves exactly one request. It keeps the posted body for later checks and answers with a
        // small JSON status that the game should log.
        Task<string> received = Task.Run(() =>
        {
            var ctx = listener.GetContext();
            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes("{\"status\":\"ok\"}");
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
            return body;
        });
        var test = new GameObject("Test").AddComponent<Test>();
        Kit.Set(test, "url", url);

        string log = Log(() =>
        {
            test.OnClickSetting();
            // Waits up to 10 s for the request, then pumps 200 frames with short sleeps so the
            // game can read the reply and log it inside the capture.
            var until = DateTime.Now.AddSeconds(10);
            while (!received.IsCompleted && DateTime.Now < until) System.Threading.Thread.Sleep(10);
            for (int i = 0; i < 200; i++) { EngineLoop.Frame(); System.Threading.Thread.Sleep(5); }
        });
        // A second one-shot handler catches the POST call and keeps only its content type.
        Task<string> type = Task.Run(() =>
        {
            var ctx = listener.GetContext();
            ctx.Response.Close();
            return ctx.Request.ContentType;
        });
        test.POST("{}");
        Assert.True(type.Wait(10000));
        listener.Stop();

        Assert.Equal("application/json", type.Result);
        // The body is form-encoded, so it is URL-decoded before checking that its data field holds
        // JSON with the package name.
        string form = WebUtility.UrlDecode(received.Result);
        Assert.StartsWith("data={", form);
        Assert.Contains("\"PackageName\":\"com.pelravo.pool\"", form);
        Assert.Contains("{\"status\":\"ok\"}", log);
    }

    [Fact]
    public void RotationObjectTurnsTowardTheMouseOnlyWhileTheButtonIsHeld()
    {
        // The camera looks straight down from y 20, so screen up maps to world +z and screen right
        // to world +x.
        var cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 20, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var stick = new GameObject("Stick").AddComponent<RotationObject>();
        stick.cam = cam;
        stick.transform.rotation = Quaternion.Euler(0, 45, 0);

        // With the mouse at screen center, directly over the stick, the stick has no direction to
        // turn toward and keeps its 45° yaw.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1f);
        Assert.Equal(45f, stick.transform.eulerAngles.y, 1);
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height, 0);
        EngineLoop.Run(2f);
        // Moving the mouse to the top of the screen puts its target on +z, and the stick's left
        // side must point there within 2°.
        Assert.True(Vector3.Angle(-stick.transform.right, Vector3.forward) < 2f);

        Input.SetMouseButton(0, false);
        // A frame after release lets the button-up register before the mouse moves, and the later
        // move to the right edge must leave the stick unturned.
        EngineLoop.Frame();
        Input.mousePosition = new Vector3(Screen.width, Screen.height / 2, 0);
        EngineLoop.Run(1f);
        Assert.True(Vector3.Angle(-stick.transform.right, Vector3.forward) < 2f);
    }

    [Fact]
    public void UiHandleLabelsTheFirstCollectedBallAsStripesOrSolid()
    {
        var shelf = new GameObject("Balls");
        // Balls are parented under this inactive object, so they stay inactive in the scene.
        shelf.SetActive(false);
        var label = new GameObject("BallDecide").AddComponent<Text>();
        var handle = new GameObject("Ui_Handle").AddComponent<Ui_Handle>();
        handle.ball_Decide = label;
        handle.isCount = true;
        // An empty list must get through a frame without anything being logged.
        Assert.Empty(Log(() => EngineLoop.Frame()));
        handle.collected_Ball.Add(Ball("11", shelf));
        EngineLoop.Frame();
        Assert.Equal("You Are Stripes", label.text);

        // Swapping the first entry relabels on the next frame, so the label follows the current
        // first ball, named by its number, rather than being set once.
        handle.collected_Ball[0] = Ball("3", shelf);
        EngineLoop.Frame();
        Assert.Equal("You Are Solid", label.text);
    }

    static Ball Ball(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<Ball>();
    }
}
