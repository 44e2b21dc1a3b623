/*
 * Checks parts that run on their own: avatar animation states on turns, the confetti and gem pop
 * after a win, and components that work on a bare object with no level loaded. The first two build
 * on a round started through Round; the last creates GameObjects directly and lets the player run
 * frames over them.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.Examples;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PartsTests : Round
{
    [Fact]
    public void AvatarsPlayTheirStatesOnTurns()
    {
        StartRound();
        // A Joker spin should put the player's avatar in "AvCool" and the robot's in one of three
        // states.
        Spin("Joker");
        Assert.Equal("AvCool", State("P1Monitor/Avatar"));
        Assert.Contains(State("P2Monitor/Avatar"), new[] { "AvUzgun", "AvSomurtkan", "AvSikilma" });
        Player.Seconds(3);
        Code.BtnJoker();
        // After the joker the robot's avatar reaches "AvZorlama" only in its own time, so the
        // state is polled for up to 30 seconds.
        for (int i = 0; i < 30 && State("P2Monitor/Avatar") != "AvZorlama"; i++) Player.Seconds(1);
        Assert.Equal("AvZorlama", State("P2Monitor/Avatar"));
    }

    [Fact]
    public void ConfettiFallsOnAWinAndIsRemovedAndTheGemPopFadesOut()
    {
        // 2900 saved plus the 600 won is 3500, which crosses 3000, so the win is expected to show
        // the gem pop on the end screen.
        ObscuredPrefs.SetInt("GemMoney", 2900);
        StartRound();
        Win(600);
        Player.Seconds(6);
        Transform[] pieces = Obj("Confetti").transform.Cast<Transform>().ToArray();
        Assert.NotEmpty(pieces);
        Assert.True(pieces[0].localPosition.y < 857);
        Player.Seconds(6);
        // Six seconds later the confetti object must be gone from the scene entirely.
        Assert.DoesNotContain(Player.Objects, o => o.name == "Confetti");

        GameObject gem = Obj("GameEnd/Middle/GemBar/Gem2");
        // The gem only appears after the end screen's animation, so frames are stepped one at a
        // time, at most 300.
        for (int i = 0; i < 300 && !gem.activeSelf; i++) Player.Frames(1);
        Assert.True(gem.activeSelf);
        Player.Seconds(2.5f);
        Assert.False(gem.activeSelf);
    }

    [Fact]
    public void PartsNoLevelPlacesWorkWhenAttached()
    {
        GameObject go = new GameObject("Part");
        ScrollRec scroll = go.AddComponent<ScrollRec>();
        // Ending a drag clears Drag even when no drag began, and beginning one sets it.
        scroll.OnEndDrag(new PointerEventData());
        Assert.False(scroll.Drag);
        scroll.OnBeginDrag(new PointerEventData());
        Assert.True(scroll.Drag);

        go.AddComponent<Test>();
        go.AddComponent<ActRotatorExample>().speed = 30;
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        go.AddComponent<testpoint>();
        // Console.Error is swapped for a StringWriter to capture what the components write, and
        // the finally block puts the old writer back even if the run throws.
        TextWriter err = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try { new GameObject("Other").AddComponent<CircleCollider2D>(); Player.Seconds(1); }
        finally { Console.SetError(err); }
        Vector3 e = go.transform.eulerAngles;
        // After one second the object's rotation must have moved; the y range fits speed 30 over
        // that second.
        Assert.InRange(e.z, 19f, 21f);
        Assert.InRange(e.y, 29f, 31f);
        Assert.Contains("1453", log.ToString());
    }
}
