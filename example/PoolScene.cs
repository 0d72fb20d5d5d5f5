// The Pool scene, as the engine's scene file would hold it: the table as the scripts measure it
// (cloth x -8.8..8.9, z -4.4..4.4, balls of radius 0.3 on y 0), six cushions, six pockets with
// their bottoms and corner walls, the return rail ending at x 11.44, the cue ball with its aiming
// helpers, fifteen balls, the match's screens and the computer player. Helper colliders that the
// scripts only sweep with, and the parts under the table, lie on layer 2 (Ignore Raycast). Art and
// sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static partial class Scenes
{
    const int IgnoreRaycast = 2;
    const float R = 0.3f;
    static readonly Vector3[] Pockets =
    {
        new Vector3(-8.95f, 0, 4.55f), new Vector3(0.05f, 0, 4.8f), new Vector3(9.05f, 0, 4.55f),
        new Vector3(9.05f, 0, -4.55f), new Vector3(0.05f, 0, -4.8f), new Vector3(-8.95f, 0, -4.55f),
    };
    /// <summary>The rack, apex first: the 8 in the middle of the third row.</summary>
    static readonly int[][] Rack = { new[] { 1 }, new[] { 9, 2 }, new[] { 10, 8, 3 }, new[] { 11, 4, 12, 5 }, new[] { 6, 13, 7, 14, 15 } };
    /// <summary>The names on the match screen, Player One's first (ShowMatch reads them).</summary>
    static Text[] playerNames;

    static void Pool()
    {
        Kit.NewScene();
        var cam = Kit.Go("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        // High and narrow, so a ball lifted for placement stays under the pointer.
        cam.transform.position = new Vector3(1.3f, 100, 0);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        cam.GetComponent<Camera>().fieldOfView = 7.7f;

        var table = Kit.Go("Table", null, typeof(MeshRenderer));
        Table(table.transform);
        var grill = Kit.Go("Grill", null);
        var start = Kit.Go("GrillStartPoint", grill.transform).transform;
        var turn = Kit.Go("GrillTurn", grill.transform).transform;
        var end = Kit.Go("GrillEndPoint", grill.transform).transform;
        start.position = new Vector3(10.8f, -1.5f, 3.6f);
        turn.position = new Vector3(11.44f, -1.5f, 3.6f);
        end.position = new Vector3(11.44f, -1.5f, -16.4f);
        // Under the table, out of the aim's way: the rail's stops and counter.
        Box("Grill_Turn", grill.transform, new Vector3(12f, -1.5f, 3.6f), new Vector3(0.6f, 1, 1.2f), false).layer = IgnoreRaycast;
        Box("Grill_End", grill.transform, new Vector3(11.44f, -1.5f, -5.6f), Vector3.one, false).layer = IgnoreRaycast;
        Box("Counter", grill.transform, new Vector3(11.44f, -1.5f, 1.5f), new Vector3(1, 1, 0.2f), true).layer = IgnoreRaycast;

        var balls = new List<Ball>();
        for (int row = 0; row < Rack.Length; row++)
            for (int i = 0; i < Rack[row].Length; i++)
            {
                var b = Sphere(Rack[row][i].ToString(), null, new Vector3(4.45f + row * 0.53f, 0, (i - row / 2f) * 0.61f), R, false, false);
                b.tag = "Balls";
                b.AddComponent<MeshRenderer>();
                b.AddComponent<Ball>();
                // The child the scripts pin to the ball and sweep from for the next ball in line.
                Sphere("Sweep", b.transform, b.transform.position, R, true, true).layer = IgnoreRaycast;
                balls.Add(b.GetComponent<Ball>());
            }
        balls.Sort((a, b) => int.Parse(a.name).CompareTo(int.Parse(b.name)));

        var canvas = Kit.Rect("Canvas", null);
        var white = CueBall(balls);
        var ui = PlayingUi(canvas, white);
        var wb = white.GetComponent<WhiteBall>();

        var poted = Kit.Go("PotedBall", null, typeof(PotedBall)).GetComponent<PotedBall>();
        poted.whiteBall = white;
        poted.potedBalls = new List<Ball>();
        poted.PotedOtherBall = new List<GameObject>();
        poted.target = new Transform[0];
        poted.GrillStartPoint = start;
        poted.GrillTurn = turn;
        poted.GrillEndPoint = end;

        Computer(white, wb);

        var custom = Kit.Go("PlayerCustomization", null, typeof(PlayerCustomization)).GetComponent<PlayerCustomization>();
        custom.TableMaterial = Enumerable.Range(1, 30).Select(i => Resources.Load<Material>("RTable_" + i.ToString("00"))).ToList();
        custom.StickMaterial = Enumerable.Range(1, 21).Select(i => Resources.Load<Material>("PStick_" + i.ToString("00"))).ToList();
        custom.SaveBtn = Kit.Button("SaveBtn", Kit.Prefabs);
        custom.BuyBtn = Kit.Button("BuyBtn", Kit.Prefabs);
        Kit.Set(ui, "Table", table);
    }

    /// <summary>Cushions, pockets (trigger, bottom, corner wall, the cue ball's start and target
    /// points), the floor and the room's walls.</summary>
    static void Table(Transform table)
    {
        // The floor: what the cue ball's drop test sweeps down to, and a bottom for a falling ball
        // that another ball knocks out of its pocket.
        Box("Bottom", table, new Vector3(0.05f, -3.5f, 0), new Vector3(40, 1, 30), false);
        // The room's walls, so that a scan from a pocket outward still meets something.
        foreach (var w in new[] { (new Vector3(0.05f, 0, 10), new Vector3(32, 1, 1)), (new Vector3(0.05f, 0, -10), new Vector3(32, 1, 1)), (new Vector3(-15.5f, 0, 0), new Vector3(1, 1, 20)), (new Vector3(15.6f, 0, 0), new Vector3(1, 1, 20)) })
            Box("Wall", table, w.Item1, w.Item2, false).AddComponent<Rigidbody>().isKinematic = true;
        var cushions = new[]
        {
            (new Vector3(-4.4f, 0, 5.9f), new Vector3(7.5f, 1, 3)), (new Vector3(4.5f, 0, 5.9f), new Vector3(7.5f, 1, 3)),
            (new Vector3(10.4f, 0, 0), new Vector3(3, 1, 7.5f)), (new Vector3(4.5f, 0, -5.9f), new Vector3(7.5f, 1, 3)),
            (new Vector3(-4.4f, 0, -5.9f), new Vector3(7.5f, 1, 3)), (new Vector3(-10.3f, 0, 0), new Vector3(3, 1, 7.5f)),
        };
        for (int i = 0; i < 6; i++)
        {
            var c = Box("Border" + i, table, cushions[i].Item1, cushions[i].Item2, false);
            c.tag = "Border";
            c.AddComponent<Rigidbody>().isKinematic = true;
        }
        for (int i = 0; i < 6; i++)
        {
            Vector3 p = Pockets[i], outward = new Vector3(Math.Sign(p.x) * (Math.Abs(p.x) > 1 ? 1 : 0), 0, Math.Sign(p.z));
            var goal = Sphere("Goal" + i, table, p, 0.6f, true, true);
            goal.tag = "Goal";
            Box("Bottom" + i, table, p + new Vector3(0, -1, 0), new Vector3(2.2f, 0.4f, 2.2f), false).layer = IgnoreRaycast;
            var corner = Box("Corner" + i, table, p + outward * 1.4f + new Vector3(0, 0.25f, 0), new Vector3(2, 0.7f, 2), false);
            corner.tag = "Corner" + i;
            corner.AddComponent<Rigidbody>().isKinematic = true;
            Kit.Go("Goal" + i + "_StartPoint", table).transform.position = p + new Vector3(0, -0.3f, 0);
            Kit.Go("Corner" + i + "_Target", table).transform.position = p + new Vector3(0, -1.2f, 0);
        }
    }

    /// <summary>A box; those the aim's sweeps can meet get a kinematic body, as the computer's aim
    /// reads the body of whatever it meets.</summary>
    static GameObject Box(string name, Transform parent, Vector3 center, Vector3 size, bool trigger)
    {
        var go = Kit.Go(name, parent, typeof(BoxCollider));
        go.transform.position = center;
        var box = go.GetComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>A sphere with a body: a ball (free, held on the cloth) or a kinematic helper.</summary>
    static GameObject Sphere(string name, Transform parent, Vector3 pos, float radius, bool trigger, bool kinematic)
    {
        var go = Kit.Go(name, parent, typeof(SphereCollider), typeof(Rigidbody));
        go.transform.position = pos;
        var s = go.GetComponent<SphereCollider>();
        s.radius = radius;
        s.isTrigger = trigger;
        var rb = go.GetComponent<Rigidbody>();
        rb.isKinematic = kinematic;
        if (kinematic) rb.useGravity = false;
        else
        {
            // Matched to the values WhiteBall.AddRigidBody gives a ball body (that method adds a
            // body of its own and nothing calls it, so they are not read from it).
            rb.mass = 5;
            rb.drag = 0.5f;
            rb.angularDrag = 0.5f;
            rb.constraints = RigidbodyConstraints.FreezePositionY;
        }
        return go;
    }

    static Transform Child(Transform parent, string name)
    {
        foreach (Transform t in parent) if (t.name == name) return t;
        return null;
    }

    static Transform Mark(string name, Transform parent, Vector3 local)
    {
        var t = Kit.Go(name, parent).transform;
        t.localPosition = local;
        return t;
    }

    /// <summary>A helper that casts rays from its two children, a ball's width apart.</summary>
    static GameObject RayPair(string name, string left, string right)
    {
        var go = Kit.Go(name, null);
        Mark(left, go.transform, new Vector3(-0.25f, 0, 0));
        Mark(right, go.transform, new Vector3(0.25f, 0, 0));
        return go;
    }

    static LineRenderer Line(GameObject go, int points)
    {
        var lr = go.AddComponent<LineRenderer>();
        lr.positionCount = points;
        return lr;
    }

    /// <summary>The cue ball, the stick and every aiming helper WhiteBall reads.</summary>
    static GameObject CueBall(List<Ball> balls)
    {
        var white = Sphere("WhiteBall", null, new Vector3(-7, 0, 0), R, false, false);
        white.tag = "CueBall";
        white.GetComponent<Rigidbody>().useGravity = false;
        white.AddComponent<MeshRenderer>();
        var child = Kit.Go("WhiteBall_Child", white.transform);
        var big = Kit.Go("BigWhiteBall", white.transform, typeof(SphereCollider));
        big.tag = "BigWhiteBall";
        big.GetComponent<SphereCollider>().radius = 0.8f;
        big.GetComponent<SphereCollider>().isTrigger = true;
        var wb = white.AddComponent<WhiteBall>();
        wb.CueBAll = white;
        wb.cueBall = white.transform;
        wb.whiteBall_Child = child.transform;
        wb.bigWhiteBall = big;
        wb.cam = Camera.main;
        wb.Balllist = balls;
        wb.CollectedBall = new List<Ball>();
        wb.LastCollectedBalls = new List<Ball>();
        wb.ballDecide_list = new List<Ball>();
        wb.cueBall_List = new List<GameObject>();
        wb.PoteBalls = new List<GameObject>();
        wb.Solid_list = new List<Transform>();
        wb.Stripe_list = new List<Transform>();
        wb.ballposDecide = new List<BallPosDecider>();

        var aim = Quaternion.Euler(0, 90, 0);
        var dummy = Sphere("DummyCueBall", null, white.transform.position, R, true, true);
        dummy.layer = IgnoreRaycast;
        dummy.transform.rotation = aim;
        Line(dummy, 3);
        wb.dummyCueBall = dummy.transform;
        var target = Kit.Go("TargetPoint", null);
        Line(target, 2);
        wb.targetPoint = target.transform;
        wb.Target = Kit.Go("Target", target.transform, typeof(MeshRenderer));
        wb.material = new[] { Resources.Load<Material>("TargetWhite"), Resources.Load<Material>("TargetRed") };
        wb.targetPoint2 = Kit.Go("TargetPoint2", null).transform;
        var stick = Kit.Go("Stick", null);
        stick.transform.rotation = aim;
        for (int i = 1; i <= 5; i++)
        {
            var s = Kit.Go("Stick" + i, stick.transform, typeof(MeshRenderer));
            s.SetActive(i == 1);
        }
        wb.stickTrans = stick.transform;
        wb.Hand_Indicator = Kit.Go("Hand_Indicator", null);
        wb.BoundObj = Kit.Go("BoundObj", null);
        wb.BallMovementSprite = Kit.Go("BallMovementSprite", null, typeof(MeshRenderer));
        wb.BallMovementSprite.GetComponent<MeshRenderer>().material = new Material();

        wb.DummyOtherBall = Sphere("DummyOtherBall", null, Vector3.zero, 0.25f, true, true);
        wb.DummyOtherBall.layer = IgnoreRaycast;
        wb.Dummy_Center = Mark("Dummy_Center", wb.DummyOtherBall.transform, Vector3.zero).gameObject;
        wb.Dummy_Left = Mark("Dummy_Left", wb.DummyOtherBall.transform, new Vector3(-0.25f, 0, 0)).gameObject;
        wb.Dummy_Right = Mark("Dummy_Right", wb.DummyOtherBall.transform, new Vector3(0.25f, 0, 0)).gameObject;
        wb.finalDummyObject = RayPair("finalDummyObject", "finalDummyObject_Left", "finalDummyObject_Right");
        wb.finalDummyObject_Left = wb.finalDummyObject.transform.GetChild(0).gameObject;
        wb.finalDummyObject_Right = wb.finalDummyObject.transform.GetChild(1).gameObject;
        wb.DummyTargetPointer = Sphere("DummyTargetPointer", null, Vector3.zero, R, true, true);
        wb.DummyTargetPointer.layer = IgnoreRaycast;
        wb.AfterBorderDummmyObject = RayPair("AfterBorderDummmyObject", "AfterBorderDummmyObject_Left", "AfterBorderDummmyObject_Right");
        wb.AfterBorderDummmyObject_Left = wb.AfterBorderDummmyObject.transform.GetChild(0).gameObject;
        wb.AfterBorderDummmyObject_Right = wb.AfterBorderDummmyObject.transform.GetChild(1).gameObject;
        wb.AfterBallDummyObject = RayPair("AfterBallDummyObject", "AfterBallDummyObject_left", "AfterBallDummyObject_right");
        wb.AfterBallDummyObject_left = wb.AfterBallDummyObject.transform.GetChild(0).gameObject;
        wb.AfterBallDummyObject_right = wb.AfterBallDummyObject.transform.GetChild(1).gameObject;

        var table = GameObject.Find("Table").transform;
        for (int i = 0; i < 6; i++)
        {
            Kit.Set(wb, "Corner" + i + "_Target", Child(table, "Corner" + i + "_Target"));
            Kit.Set(wb, "Goal" + i + "_StartPoint", Child(table, "Goal" + i + "_StartPoint"));
        }

        // The computer's ball-in-hand scanners, one at each pocket, facing the table; active in the
        // scene so that RoboBallTracker.Inst is set (WhiteBall shows them only when needed).
        wb.Tracker = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            var t = Sphere("Robo_BallTracker" + i, null, Pockets[i], 0.1f, true, true);
            t.layer = IgnoreRaycast;
            t.transform.rotation = Quaternion.LookRotation(new Vector3(0.05f, 0, 0) - Pockets[i]);
            Mark("Left", t.transform, new Vector3(-0.15f, 0, 0));
            Mark("Right", t.transform, new Vector3(0.15f, 0, 0));
            t.AddComponent<RoboBallTracker>();
            Kit.Set(wb, "Robo_BallTracker" + i, t);
            wb.Tracker.Add(t);
        }
        // The computer's cue ball spot, behind the tracked ball as seen from its pocket.
        wb.BallDecider = Kit.Go("BallDecider", Kit.Prefabs);
        var spot = Sphere("BallPosDecider", wb.BallDecider.transform, new Vector3(-1.2f, 0, 0), R, true, true);
        spot.layer = IgnoreRaycast;
        spot.AddComponent<BallPosDecider>();
        // Where the cue ball comes back after a scratch: the first spot with no ball on it.
        wb.PosList = new List<NewBallDecider>();
        foreach (float z in new[] { 0f, 1.2f, -1.2f, 2.4f, -2.4f })
        {
            var p = Sphere("NewBallPos", null, new Vector3(-7, 0, z), R, true, true);
            p.layer = IgnoreRaycast;
            wb.PosList.Add(p.AddComponent<NewBallDecider>());
            p.SetActive(false);
        }
        return white;
    }

    /// <summary>The match screen: names, avatars, stake, timers, messages, the power slider, the
    /// group markers, the pause screen, the result screen and the aim surface.</summary>
    static Playing_Ui PlayingUi(RectTransform canvas, GameObject white)
    {
        var wb = white.GetComponent<WhiteBall>();
        var ui = Kit.Ui("Playing_Ui", canvas, typeof(Playing_Ui)).GetComponent<Playing_Ui>();
        var header = Kit.Rect("Header", ui.transform);
        ui.UserProfile = Kit.Ui("UserProfile", header, typeof(Image), typeof(IMGLoader)).GetComponent<IMGLoader>();
        ui.OppProfile = Kit.Ui("OppProfile", header, typeof(Image), typeof(IMGLoader)).GetComponent<IMGLoader>();
        playerNames = new[] { Kit.Text("UserName", header), Kit.Text("OppName", header) };
        Kit.Set(ui, "UserName_txt", playerNames[0]);
        Kit.Set(ui, "OppName_txt", playerNames[1]);
        Kit.Set(ui, "BatPrize_txt", Kit.Text("BatPrize", header));
        ui.Filledimg1 = Kit.Image("Timer1", header);
        ui.Filledimg2 = Kit.Image("Timer2", header);
        wb.Player1 = Kit.Image("Player1", header);
        wb.Player2 = Kit.Image("Player2", header);
        ui.GameText = Kit.Go("GameText", null, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        ui.BottomText = Kit.Go("BottomText", null, typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        wb.BottomText_Bg = Kit.Image("BottomText_Bg", ui.transform);
        wb.BottomText_Bg.gameObject.SetActive(false);
        ui.BottomText_bg = wb.BottomText_Bg.gameObject;
        wb.BallDecideText = Kit.Text("BallDecideText", ui.transform);
        wb.BallDecideText.gameObject.SetActive(false);
        wb.WhiteRing = Kit.Image("WhiteRing", ui.transform);
        wb.RedRing = Kit.Image("RedRing", ui.transform);
        wb.RedRing.gameObject.SetActive(false);
        Kit.Button("HomeButton", ui.transform);

        var slider = Kit.Ui("PowerSlider", ui.transform, typeof(Slider)).GetComponent<Slider>();
        slider.maxValue = 1.5f;
        wb.mySlider = slider;
        wb.SliderBackGroung = Kit.Image("SliderBackground", slider.transform);

        // Group markers: children b1..b7 and b9..b15, the numbers WhiteBall reads from their names.
        wb.player1_solid__player2_stripes = Markers("Player1Solid_Player2Stripes");
        wb.player2_solid__player1_stripes = Markers("Player2Solid_Player1Stripes");
        wb.User8Ball = Kit.Ui("User8Ball", Kit.Prefabs, typeof(Image));
        wb.Opp8Ball = Kit.Ui("Opp8Ball", Kit.Prefabs, typeof(Image));

        var stick = wb.stickTrans;
        for (int i = 1; i <= 5; i++) Kit.Set(ui, "Stick" + i, stick.GetChild(i - 1).gameObject);

        // The pause screen comes in over the match; its Awake runs when HomeButton shows it.
        var pause = Kit.Ui("PauseScreen", canvas, typeof(PauseScreen));
        var ps = pause.GetComponent<PauseScreen>();
        ps.PauseOptionsObj = Kit.Ui("PauseOptions", pause.transform);
        ps.PauseOptionsObj.transform.localScale = Vector3.zero;
        foreach (var b in new[] { "Resume", "Sound", "Menu" }) Kit.Text(b + "Label", Kit.Button(b, ps.PauseOptionsObj.transform).transform, b);
        ps.SoundIcon = Child(ps.PauseOptionsObj.transform, "Sound").GetComponent<Image>();
        ps.SoundSprites = new[] { Kit.Sprite("SoundOn"), Kit.Sprite("SoundOff") };
        Kit.Set(ps, "ResumeBtn", Kit.Ui("ResumeBtn", pause.transform));
        Kit.Set(ps, "BackBtn", Kit.Ui("BackBtn", pause.transform));
        Kit.Set(ps, "PlayingUi_Header", header);
        Kit.Set(ps, "PlayingUi_Slider", (RectTransform)slider.transform);
        var strips = Kit.Ui("UITransition", pause.transform, typeof(UITransition)).GetComponent<UITransition>();
        Kit.Set(strips, "BlueStrip", Kit.Rect("BlueStrip", strips.transform, typeof(Image)));
        Kit.Set(strips, "YellowStrip", Kit.Rect("YellowStrip", strips.transform, typeof(Image)));
        pause.SetActive(false);
        Kit.Set(ui, "PauseScreenRect", (RectTransform)pause.transform);

        var result = Kit.Ui("GameResult", canvas, typeof(GameResult)).GetComponent<GameResult>();
        var screen = Kit.Ui("ResultScreen", result.transform);
        Kit.Set(result, "ResultScreen", screen);
        Kit.Set(result, "WinnerName_txt", Kit.Text("Winner", screen.transform));
        Kit.Set(result, "Msg_txt", Kit.Text("Message", screen.transform));
        Kit.Set(result, "PlayerName_txt", playerNames);
        Kit.Text("MenuLabel", Kit.Button("MenuButton", screen.transform).transform, "Menu");
        Kit.Text("NewMatchLabel", Kit.Button("NewMatchButton", screen.transform).transform, "New Match");
        screen.SetActive(false);

        Kit.Ui("Playing_Controller", canvas, typeof(Image), typeof(Playing_Controller));
        return ui;
    }

    static Transform Markers(string name)
    {
        var m = Kit.Rect(name, Kit.Prefabs);
        for (int i = 1; i <= 15; i++) if (i != 8) Kit.Image("b" + i, m);
        return m;
    }

    /// <summary>The computer player: its search (Robot), its own cue and guides (RoboStick) and
    /// the opening-shot waypoints, read as directions from the origin.</summary>
    static void Computer(GameObject white, WhiteBall wb)
    {
        var robot = Kit.Go("Robot", null, typeof(Robot)).GetComponent<Robot>();
        robot.Stick = wb.stickTrans.gameObject;
        robot.StickTrans = wb.stickTrans;
        robot.DummyCueBall = wb.dummyCueBall.gameObject;
        robot.DummyOtherBall = wb.DummyOtherBall;
        // Robot reads a waypoint's position as a direction from the origin, so each is the cue
        // ball's centre where the break meets the 1 (full, or 0.2 to a side), seen from its spot.
        robot.First_RoboHitDirectionList = new[] { 0f, 0.2f, -0.2f }.Select(z => Mark("RoboHitDirection", robot.transform, new Vector3(4.45f - Mathf.Sqrt(4 * R * R - z * z), 0, z) - white.transform.position)).ToList();
        robot.StickToHide = wb.stickTrans.GetChild(0).gameObject;
        robot.CueBallToHide = wb.dummyCueBall.gameObject;
        robot.TargetPointToHide = wb.targetPoint.gameObject;

        var rs = Kit.Go("RoboStick", null, typeof(RoboStick)).GetComponent<RoboStick>();
        rs.WhiteBall1 = white;
        rs.DummyCueball_Robot = Sphere("DummyCueball_Robot", null, white.transform.position, R, true, true);
        rs.DummyCueball_Robot.layer = IgnoreRaycast;
        Line(rs.DummyCueball_Robot, 3);
        rs.StickTrans_Robot = Kit.Go("StickTrans_Robot", null);
        rs.RoboStick_Mesh = Kit.Go("RoboStick_Mesh", rs.StickTrans_Robot.transform, typeof(MeshRenderer));
        rs.TargetPoint_Robot = Kit.Go("TargetPoint_Robot", null);
        Line(rs.TargetPoint_Robot, 2);
        rs.WhiteRing = wb.WhiteRing;
        rs.RedRing = wb.RedRing;
        robot.DummyCueBall_Robot = rs.DummyCueball_Robot;
        robot.roboStick = rs.StickTrans_Robot;
        robot.Internal_roboStick = rs.RoboStick_Mesh;
        robot.RoboStickTrans = rs.StickTrans_Robot;
    }

    /// <summary>A drag on the aim surface: begin, one move of the whole delta, end.</summary>
    internal static void Drag(Vector2 delta)
    {
        var c = Playing_Controller.Inst;
        if (c == null || !c.isActiveAndEnabled) { Console.WriteLine("no aim surface"); return; }
        var start = new PointerEventData { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
        c.OnBeginDrag(start);
        c.OnDrag(new PointerEventData { position = start.position + delta, delta = delta });
        c.OnEndDrag(new PointerEventData { position = start.position + delta });
    }

    /// <summary>The power slider's pointer events as its event trigger sends them to
    /// WhiteBall.GetValueOfSlider: press (0), drag to the value (1), release (2), a frame each.</summary>
    internal static void Slide(float value)
    {
        var wb = WhiteBall.Inst;
        if (wb == null || !wb.isActiveAndEnabled) { Console.WriteLine("no power slider"); return; }
        if (!wb.mySlider.interactable) { Console.WriteLine("the power slider is locked"); EngineLoop.Frame(); return; }
        wb.GetValueOfSlider(0);
        EngineLoop.Frame();
        wb.mySlider.value = value;
        wb.GetValueOfSlider(1);
        EngineLoop.Frame();
        wb.GetValueOfSlider(2);
        EngineLoop.Frame();
    }

    static string P(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", v.x, v.z); }

    /// <summary>What the player reads off the table: whose turn, groups, ball in hand, timers,
    /// the aim, and where the balls are (on the cloth, falling, on the rail).</summary>
    internal static void ShowMatch()
    {
        var wb = WhiteBall.Inst;
        if (wb == null || !wb.gameObject.activeInHierarchy) return;
        Func<int, string> who = t => t == 0 || t == 1 ? playerNames[t].text : "nobody";
        var ui = Playing_Ui.Inst;
        var cue = new[] { ui.Stick1, ui.Stick2, ui.Stick3, ui.Stick4, ui.Stick5 }.FirstOrDefault(g => g.activeSelf);
        Console.WriteLine("  table " + ui.Table.GetComponent<MeshRenderer>().material?.name + ", cue " + cue?.name + " " + cue?.GetComponent<MeshRenderer>().material?.name);
        Console.WriteLine("  turn " + who(wb.current_Turn) + (wb.isBallMoveable ? ", ball in hand" : "") + (wb.IsAllBallStable() && wb.body.velocity.magnitude < 0.1f ? "" : ", balls rolling"));
        if (wb.isBallDecide) Console.WriteLine("  solids " + who(wb.solid) + ", stripes " + who(wb.stripes));
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  timers {0} {1:0.00}, {2} {3:0.00}", who(0), Playing_Ui.Inst.Filledimg1.fillAmount, who(1), Playing_Ui.Inst.Filledimg2.fillAmount));
        if (PauseScreen.Inst != null && PauseScreen.Inst.gameObject.activeInHierarchy)
            Console.WriteLine("  paused, sound " + (PauseScreen.Inst.SoundIcon.sprite == PauseScreen.Inst.SoundSprites[0] ? "on" : "off"));
        var cam = Camera.main;
        Vector3 s = cam.WorldToScreenPoint(wb.transform.position);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  cue ball {0} at screen ({1:0}, {2:0}){3}", P(wb.transform.position), s.x, s.y, wb.transform.position.y > 1 ? " lifted" : wb.transform.position.y < -1 ? " on the rail" : ""));
        if (wb.stickTrans.gameObject.activeInHierarchy)
            Console.WriteLine("  aim " + P(wb.stickTrans.forward) + (wb.RedRing.gameObject.activeInHierarchy ? " red ring" : wb.WhiteRing.gameObject.activeInHierarchy ? " white ring" : ""));
        var onTable = wb.Balllist.Select(b => b.name + P(b.transform.position));
        Console.WriteLine("  on the table: " + string.Join(" ", onTable));
        var off = EngineLoop.AllObjects().Where(g => g.GetComponent<Ball>() != null && !wb.Balllist.Contains(g.GetComponent<Ball>())).OrderBy(g => int.Parse(g.name)).Select(g => g.name + (g.transform.position.y < -1 ? " rail " : " falling ") + P(g.transform.position));
        if (off.Any()) Console.WriteLine("  potted: " + string.Join(" ", off));
    }
}
