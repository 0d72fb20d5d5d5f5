/*
 * Plays whole matches in the Pool scene. Match goes from splash to menu and then to the offline
 * game, or, against the computer, through Stake to the second stake and the versus screen. Aim and
 * Scenes.Slide turn and strike the cue, Put arranges balls, and Until steps frames until a
 * condition holds or a frame budget runs out, so every time limit below is an upper bound. The
 * tests cover the match screen, aiming and striking, cushions, pockets and the rail, turns, fouls
 * and timeouts, the computer's play, results and pay, and pause.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The match jobs, through the Pool scene as the host builds it, reached from the menu.</summary>
public class MatchTests : GameTest
{
    /// <summary>
    /// Shots aimed here send the cue ball into the pocket near its start, which gives a scratch.
    /// </summary>
    static readonly Vector3 CornerPocket = new Vector3(-8.95f, 0, -4.55f);

    /// <summary>Splash, menu, then offline or the second stake against the computer.</summary>
    static WhiteBall Match(bool computer)
    {
        StartMenu();
        Program.Click("DashBoard", "OnClickMenuButtons", computer ? "one2one" : "offline");
        // The one-second run lets the screen opened by the menu button finish opening.
        EngineLoop.Run(1);
        if (computer) Stake();
        return WhiteBall.Inst;
    }

    /// <summary>The second stake on the stake screen, then the versus screen until Pool loads.</summary>
    static void Stake()
    {
        // The "#2" suffix picks the second cell of that name. Pool must become active within six
        // seconds' worth of frames, and one more frame lets it start.
        Program.Click("BetCell(Clone)#2", "OnClickBetCell", null);
        Assert.True(Until(() => SceneManager.ActiveScene == "Pool", 6));
        EngineLoop.Frame();
    }

    /// <summary>A drag on the aim surface that turns the cue toward the point.</summary>
    static void Aim(float x, float z)
    {
        var wb = WhiteBall.Inst;
        // f is the cue's current forward and d is the flat unit direction from the cue ball to the
        // target. The drag is 600 times their difference, which turns the cue from f toward d. For
        // example, a cue ball at (-7, 0, 0) aiming at (4.45, 0, 0.3) gives d along (11.45, 0,
        // 0.3).
        Vector3 f = wb.dummyCueBall.forward, d = new Vector3(x, 0, z) - wb.transform.position;
        d = new Vector3(d.x, 0, d.z).normalized;
        Scenes.Drag(new Vector2(600 * (d.x - f.x), 600 * (d.z - f.z)));
        EngineLoop.Frame();
    }

    /// <summary>Sets a ball down on the cloth (arranging the table).</summary>
    static Ball Put(string name, float x, float z)
    {
        // Only the position is set; the ball's velocity is left untouched.
        var ball = GameObject.Find(name).GetComponent<Ball>();
        ball.transform.position = new Vector3(x, 0, z);
        return ball;
    }

    static bool Until(Func<bool> done, float seconds)
    {
        // Checks the condition before each frame and steps at most seconds * 60 frames, so
        // Until(..., 5) allows 300 frames. The final check still counts a condition met on the
        // last frame.
        for (int i = 0; i < seconds * 60 && !done(); i++) EngineLoop.Frame();
        return done();
    }

    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void J15_MatchScreenShowsNamesAvatarsStakeTimersAndTheSavedTableAndCue()
    {
        // Seeds a saved table and cue so the match screen must load these rather than the
        // defaults.
        PlayerPrefs.SetString("CurrentSaveTable", "{\"index\":3,\"_id\":\"RTable_04\"}");
        PlayerPrefs.SetString("CurrentSaveStick", "{\"index\":12,\"_id\":\"PStick_13\"}");
        Match(true);
        var ui = Playing_Ui.Inst;
        Assert.Equal("Pool", SceneManager.ActiveScene);
        Assert.Equal(new[] { "8P-0001", "Guest_001", "4000" }, new[] { Text("UserName"), Text("OppName"), Text("BatPrize") });
        Assert.Equal("Useravtar/2", ui.UserProfile.GetComponent<Image>().sprite.name);
        Assert.Same(GameData.Inst.OppPic, ui.OppProfile.GetComponent<Image>().sprite);
        Assert.Equal("RTable_04", ui.Table.GetComponent<MeshRenderer>().material.name);
        Assert.True(ui.Stick2.activeSelf && !ui.Stick1.activeSelf);
        Assert.Equal("PStick_13", ui.Stick2.GetComponent<MeshRenderer>().material.name);
        Assert.Equal("8P-0001  is Breaking", ui.BottomText.text);
        // Three seconds of the player's timer use about a tenth of the ring, so a full ring lasts
        // about 30 s. The opponent's ring stays full meanwhile.
        float fill = ui.Filledimg1.fillAmount;
        EngineLoop.Run(3);
        Assert.InRange(fill - ui.Filledimg1.fillAmount, 0.09f, 0.11f);
        Assert.Equal(1f, ui.Filledimg2.fillAmount);
    }

    [Fact]
    public void J16_DragTurnsTheCueAndGuidesAndTheSliderReleaseStrikesAlongTheAim()
    {
        var wb = Match(false);
        Aim(4.45f, 0.3f);
        Vector3 aim = wb.stickTrans.forward;
        Assert.True(Vector3.Angle(aim, new Vector3(11.45f, 0, 0.3f)) < 0.5f);
        Assert.Equal(aim, wb.dummyCueBall.forward);
        Assert.True(wb.WhiteRing.gameObject.activeSelf && !wb.RedRing.gameObject.activeSelf);
        // Point 1 of the guide line must stop between x 3.8 and 4, short of the aim point, at
        // height 1.
        Vector3 ghost = wb.dummyCueBall.GetComponent<LineRenderer>().GetPosition(1);
        Assert.InRange(ghost.x, 3.8f, 4f);
        Assert.Equal(1f, ghost.y);
        // Releasing the power slider at 0.5 must launch the cue ball along the cue at 16 to 20
        // units per second.
        Scenes.Slide(0.5f);
        Assert.True(Vector3.Angle(wb.body.velocity, aim) < 0.1f);
        Assert.InRange(wb.body.velocity.magnitude, 16f, 20f);
    }

    [Fact]
    public void J17_BallsReboundOffCushionsAndAPottedBallFallsOntoItsBottomAndRunsAlongTheRail()
    {
        var wb = Match(false);
        // The 3 is sent toward the pocket at (9.05, 4.55), and the 15 straight at the end cushion.
        // The 15's x velocity turning negative within a second shows the rebound.
        var three = Put("3", 7.5f, 3);
        var fifteen = Put("15", 7, -2);
        three.body.velocity = (new Vector3(9.05f, 0, 4.55f) - three.transform.position).normalized * 6;
        fifteen.body.velocity = new Vector3(8, 0, 0);
        Assert.True(Until(() => fifteen.body.velocity.x < 0, 1));
        // A potted ball first drops below the cloth while it is still in both Balllist and
        // CollectedBall. It then leaves Balllist, runs along the rail with only y frozen, and
        // comes to rest as kinematic at x = 11.44.
        Assert.True(Until(() => three.transform.position.y < -0.1f, 2));
        Assert.Contains(three, wb.Balllist);
        Assert.Contains(three, wb.CollectedBall);
        Assert.True(Until(() => !wb.Balllist.Contains(three), 2));
        Assert.Equal(RigidbodyConstraints.FreezePositionY, three.body.constraints);
        Assert.True(three.transform.position.y < -1 && three.transform.position.x > 10.5f);
        Assert.True(Until(() => three.body.isKinematic, 2));
        Assert.Equal(11.44f, three.transform.position.x);
    }

    [Fact]
    public void J17_TheStrongestBreakLeavesEveryBallOnTheClothInAPocketOrOnTheRail()
    {
        Match(false);
        Scenes.Drag(new Vector2(0, 15));
        Scenes.Slide(1.5f);
        EngineLoop.Run(10);
        foreach (var ball in Enumerable.Range(1, 15).Select(i => GameObject.Find(i.ToString())).Append(GameObject.Find("WhiteBall")))
        {
            Vector3 p = ball.transform.position;
            // On the cloth means inside 9.7 by 5.3 and above y = -1.3. On the rail means within
            // 0.7 of x = 11.44, with y between -2 and -1.3 and z between -16.5 and 3.7. A ball in
            // neither region fails with its name and position.
            bool table = Mathf.Abs(p.x) < 9.7f && Mathf.Abs(p.z) < 5.3f && p.y > -1.3f;
            bool rail = Mathf.Abs(p.x - 11.44f) < 0.7f && p.y < -1.3f && p.y > -2 && p.z > -16.5f && p.z < 3.7f;
            Assert.True(table || rail, ball.name + " at " + p);
        }
    }

    [Fact]
    public void J18_ScratchGivesBallInHandAndPassesTheTurn_APotKeepsItAndDecidesGroups_TimeOutPassesIt()
    {
        var wb = Match(false);
        // Potting the cue ball passes the turn to 1, and the next shot is taken with ball in hand
        // from (-7, 0, 0).
        Aim(CornerPocket.x, CornerPocket.z);
        Scenes.Slide(0.6f);
        EngineLoop.Run(5);
        Assert.Equal(1, wb.current_Turn);
        Assert.True(wb.isBallMoveable);
        Assert.Equal(new Vector3(-7, 0, 0), wb.transform.position);

        // Potting the 9 first gives the shooter stripes (1), with solid at 0. The shooter keeps
        // the turn, and there is no ball in hand.
        Put("9", -7.79f, 1.84f);
        Aim(-7.79f, 1.84f);
        Scenes.Slide(0.7f);
        EngineLoop.Run(5);
        Assert.DoesNotContain(wb.Balllist, b => b.name == "9");
        Assert.Equal(new[] { 1, 1, 0 }, new[] { wb.current_Turn, wb.stripes, wb.solid });
        Assert.False(wb.isBallMoveable);

        // 27 s more with no shot outlast the turn timer, so the turn passes back to 0 with the
        // Time Up text.
        EngineLoop.Run(27);
        Assert.Equal(0, wb.current_Turn);
        Assert.Equal("Time Up!!", Playing_Ui.Inst.GameText.text);
    }

    [Fact]
    public void AfterATimeOutTheComputerPlaysItsTurnAndThePlayersNextTurnRunsItsFullRing()
    {
        var wb = Match(true);
        // The player never shoots, so the turn times out to the computer (1). The computer must
        // strike, and the balls must settle with the turn back at 0. The player's next turn must
        // then run its full ring, over 29.5 s, before it passes again.
        Assert.True(Until(() => wb.current_Turn == 1, 32));
        Assert.True(Until(() => wb.body.velocity.magnitude > 1, 20));
        Assert.True(Until(() => wb.current_Turn == 0 && wb.IsAllBallStable(), 60));
        float start = Time.time;
        Assert.True(Until(() => wb.current_Turn == 1, 32));
        Assert.True(Time.time - start > 29.5f);
    }

    [Fact]
    public void J19_TheEightWinsOnceTheGroupIsClearedAndLosesBefore_AWinAgainstTheComputerIsPaid()
    {
        var wb = Match(true);
        long coins = long.Parse(PlayerPrefs.GetString("UserCoin"));
        // Forces the state in which groups are decided, the striker's group is cleared and the 8
        // may be struck, so potting the 8 wins.
        wb.isBallDecide = wb.isBallDecieAvailable = wb.can8BallStrike_solid = true;
        wb.solid = 0;
        wb.stripes = 1;
        Put("8", -7.79f, 1.84f);
        Aim(-7.79f, 1.84f);
        Scenes.Slide(0.7f);
        Assert.True(Until(() => GameResult.Inst.IsWinScreenOpen, 5));
        Assert.Equal(new[] { "8P-0001", "You Poted All Balls" }, new[] { Text("Winner"), Text("Message") });
        // A win against the computer adds exactly the shown prize of 4000 and sets MatchWon to 1.
        Assert.Equal(coins + 4000, long.Parse(PlayerPrefs.GetString("UserCoin")));
        Assert.Equal("1", PlayerPrefs.GetString("MatchWon"));
        Assert.Equal(0, wb.current_Turn);

        Program.Click("GameResult", "OnClickResultButtons", "NewMatch");
        EngineLoop.Run(1);
        Assert.Equal("Menu", SceneManager.ActiveScene);
        // The second match starts without that forced state, so potting the 8 loses and the
        // computer wins. The balance stays where the stake left it, and MatchWon stays at 1.
        Stake();
        coins = long.Parse(PlayerPrefs.GetString("UserCoin"));
        Put("8", -7.79f, 1.84f);
        Aim(-7.79f, 1.84f);
        Scenes.Slide(0.7f);
        Assert.True(Until(() => GameResult.Inst.IsWinScreenOpen, 5));
        Assert.Equal(new[] { "Guest_001", "You Poted 8 Ball Before" }, new[] { Text("Winner"), Text("Message") });
        Assert.Equal(coins, long.Parse(PlayerPrefs.GetString("UserCoin")));
        Assert.Equal("1", PlayerPrefs.GetString("MatchWon"));

        Program.Click("GameResult", "OnClickResultButtons", "Menu");
        EngineLoop.Run(1);
        Assert.Equal("Menu", SceneManager.ActiveScene);
        Assert.False(GameData.Inst.DashBoardFromGamePlay);
    }

    [Fact]
    public void J20_TheComputerPlacesTheCueBallInHandStrikesAndHandsTheTurnBack()
    {
        var wb = Match(true);
        Put("15", 0, -2);
        Aim(CornerPocket.x, CornerPocket.z);
        Scenes.Slide(0.6f);
        // The scratch gives the computer ball in hand at (-7, 0, 0). It must carry the cue ball
        // past x = -6, never listing a tracked ball twice in RoboTrack_Balls, and then strike.
        Assert.True(Until(() => wb.current_Turn == 1 && wb.isBallMoveable && wb.IsAllBallStable(), 5));
        Assert.Equal(new Vector3(-7, 0, 0), wb.transform.position);
        bool repeated = false;
        Assert.True(Until(() =>
        {
            repeated |= wb.RoboTrack_Balls.GroupBy(b => b.GetField("ball").ToString()).Any(g => g.Count() > 1);
            return wb.transform.position.x > -6;
        }, 20));
        Assert.False(repeated, "a tracked ball is listed once");
        Assert.True(Until(() => wb.body.velocity.magnitude > 1, 5));
        EngineLoop.Run(0.5f);
        // Half a second after the strike, no timer owned by the Robot is left running.
        Assert.DoesNotContain(EngineLoop.timers, t => t.owner is Robot);
        Assert.True(Until(() => wb.current_Turn == 0 && wb.IsAllBallStable(), 60));
        Assert.True(wb.mySlider.interactable && !wb.isRobotTurn);
    }

    /// <summary>The player's full-power break, then the player's time runs out and the computer
    /// plays its own shot.</summary>
    [Fact]
    public void J20_AfterTheBreakTheComputersShotReachesABall()
    {
        var wb = Match(true);
        Scenes.Drag(new Vector2(0, 15));
        Scenes.Slide(1.5f);
        // After the break, the player waits out the turn. The positions of all listed balls are
        // recorded once the computer holds the turn. Within 10 s of the cue ball moving, the
        // computer's shot must move at least one of them by more than 0.3.
        Assert.True(Until(() => wb.current_Turn == 1 && wb.IsAllBallStable(), 45));
        var at = wb.Balllist.ToDictionary(b => b, b => b.transform.position);
        Assert.True(Until(() => wb.body.velocity.magnitude > 1, 20));
        Assert.True(Until(() => at.Any(b => (b.Key.transform.position - b.Value).magnitude > 0.3f), 10));
    }

    [Fact]
    public void J21_PauseStopsTheMatch_SoundToggles_ResumeAndMenuLeaveIt()
    {
        Match(false);
        var ui = Playing_Ui.Inst;
        // HomeButton opens the pause screen, which sets timeScale to 0, so the player's ring stays
        // where it was. Resume restores scale 1 and the ring runs down again, and Menu loads the
        // menu with scale 1.
        Program.Click("Playing_Ui", "HomeButton", null);
        float fill = ui.Filledimg1.fillAmount;
        EngineLoop.Run(1.5f);
        var pause = PauseScreen.Inst;
        Assert.True(pause.gameObject.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, pause.PauseOptionsObj.transform.localScale.x);
        Assert.Equal(fill, ui.Filledimg1.fillAmount);

        Program.Click("PauseScreen", "OnPauseOptionSelect", "sound");
        Assert.Equal("OFF", PlayerPrefs.GetString("SFX"));
        Assert.Same(pause.SoundSprites[1], pause.SoundIcon.sprite);

        Program.Click("PauseScreen", "OnPauseOptionSelect", "Resume");
        EngineLoop.Run(1);
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ui.Filledimg1.fillAmount < fill);

        Program.Click("Playing_Ui", "HomeButton", null);
        EngineLoop.Frame();
        Program.Click("PauseScreen", "OnPauseOptionSelect", "Menu");
        EngineLoop.Frame();
        Assert.Equal("Menu", SceneManager.ActiveScene);
        Assert.Equal(1f, Time.timeScale);
    }
}
