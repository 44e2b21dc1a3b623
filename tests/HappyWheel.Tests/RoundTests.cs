/*
 * Plays single turns of a wheel round through the Round helpers and checks money, open boxes and
 * whose turn it is. UserOrder 1 means the player still holds the turn and 2 that it has passed to
 * the robot. Each class covers one area: wheel slices, the robot, paid jokers, solving, the turn
 * timer, and the end of a round with its saved records. Most tests force a slice with the cheat
 * code, move the bottom bar with JokerMove2, press keys, then wait seconds for animations before
 * asserting.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class RoundTests : Round
{
    [Fact]
    public void SpinTurnsTheWheelAndTheNeedleReadsTheSliceUnderIt()
    {
        StartRound();
        // The rotation before the spin, to prove the wheel really turned.
        Quaternion before = Code.WheelTrn.transform.rotation;
        Spin(null);
        Assert.NotEqual(before.eulerAngles.z, Code.WheelTrn.transform.rotation.eulerAngles.z);
        Vector3 needle = Obj("Game/BottomBar/Wheel/Needle").transform.position;
        // The slice under the needle is taken as the wheel's child nearest to the needle's
        // position, and must match the slice the wheel reports.
        Transform under = Code.WheelTrn.transform.Cast<Transform>().OrderBy(t => Vector3.Distance(t.position, needle)).First();
        Assert.Equal(under.name, Code.WheelTrn.WheelSlice);
    }

    [Fact]
    public void AConsonantInThePhraseOpensItsBoxesAndPaysEachOne()
    {
        StartRound();
        Spin("500");
        Assert.Equal("$500", Txt("Game/TextBoard/AlertTxt"));
        Assert.Equal("JokerMove1", State("Game/BottomBar"));
        // JokerMove2(0) switches to the consonant keyboard ("Cons"); Type uses JokerMove2(1) to
        // get the full keyboard.
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        Assert.Equal("Cons", Code.KeyB.KeyboardStatus);
        // Consonant(true) picks the first consonant in alphabet order that occurs in the phrase,
        // so the choice is fixed for a given phrase.
        string letter = Consonant(true);
        Press(letter);
        // Boxes open one after another, so 8 seconds are allowed before money and boxes are read.
        Player.Seconds(8);
        int count = Phrase.Count(c => c.ToString() == letter);
        // Each matching box pays the slice value: a letter found 3 times on a 500 slice gives
        // 1500.
        Assert.Equal(500 * count, Money);
        Assert.Equal(count, Enumerable.Range(1, 40).Count(i => Obj("Game/TopQTable/LBox" + i).GetComponent<LBox>().OpenBox && Phrase[i - 1].ToString() == letter));
        // A correct consonant keeps the turn with the player.
        Assert.Equal(1, Code.UserOrder);
    }

    [Fact]
    public void AConsonantNotInThePhrasePassesTheTurnToTheRobot()
    {
        StartRound();
        Spin("500");
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        Press(Consonant(false));
        Player.Seconds(3);
        // A missing consonant pays nothing and hands the turn on.
        Assert.Equal(0, Money);
        Assert.Equal(2, Code.UserOrder);
    }
}

public class SliceTests : Round
{
    [Fact]
    public void BankruptThenSkipLosesThePlayersMoney()
    {
        StartRound();
        Spin("500");
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        // The player first earns money from a correct consonant, so the bankrupt slice has
        // something to take.
        Press(Consonant(true));
        Player.Seconds(8);
        Assert.True(Money > 0);
        Spin("Bankrupt");
        Assert.Equal("BANKRUPT", Txt("Game/TextBoard/AlertTxt"));
        Assert.Equal("JokerMove1", State("Game/BottomBar"));
        // BtnSkip ends the bankrupt turn: money drops to 0 and the robot plays.
        Code.BtnSkip();
        Assert.Equal(0, Money);
        Assert.Equal(2, Code.UserOrder);
    }

    [Fact]
    public void PassJokerAndFiveThousand()
    {
        StartRound();
        Spin("Pass");
        Assert.Equal("PASS", Txt("Game/TextBoard/AlertTxt"));
        // Pass keeps the turn with the player and leaves the wheel unlocked, so BtnRespin can spin
        // again.
        Assert.Equal(1, Code.UserOrder);
        Assert.False(Code.WheelTrn.WheelLock);
        Code.BtnRespin();
        Player.Frames(2);
        Spin("Joker");
        // A Joker slice adds one to UserJoker1, starting from 0.
        Assert.Equal(1, Code.UserJoker1);
        // The joker's animation must finish before the next spin.
        Player.Seconds(3);
        Spin("5000");
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        string letter = Consonant(true);
        Press(letter);
        Player.Seconds(8);
        // The 5000 slice pays 5000 per box of the letter.
        Assert.Equal(5000 * Phrase.Count(c => c.ToString() == letter), Money);
    }

    [Fact]
    public void LuckyOpensTheSlotAndWinsAJoker()
    {
        StartRound();
        Spin("Lucky");
        Assert.Equal("PopUpGel", State("Game/LuckyPopUp"));
        Code.BtnLucky();
        Player.Seconds(3.5f);
        // The four joker counters all start at 0, so a sum of 1 means the slot gave exactly one
        // joker of some kind.
        Assert.Equal(1, Code.VowelJoker + Code.UserJoker1 + Code.ReSpinJoker + Code.RandomJoker);
        Code.BtnCollect();
        Assert.Equal("PopUpGit", State("Game/LuckyPopUp"));
        // After Collect the popup closes and the wheel stays locked.
        Assert.True(Code.WheelTrn.WheelLock);
    }
}

public class RobotTests : Round
{
    [Fact]
    public void RobotSpinsPicksConsonantsAndSolvesWhenAllAreOpen()
    {
        StartRound();
        // Marking every consonant absent from the phrase as pressed leaves the robot only
        // consonants that are in it, so it can open every box and solve.
        foreach (char c in "BCDFGHJKLMNPQRSTVWXYZ")
            if (!Phrase.Contains(c)) Obj("Game/BottomBar/Keyboard/Grd/" + c).GetComponent<KeyBox>().Pressed = true;
        Code.BtnSkip();
        int robotMoney = 0;
        // Seconds are stepped, at most 900, until the end board reads "YOU LOST!"; on each step
        // the robot's money is read from its bar, without the leading '$', and the highest value
        // kept.
        for (int s = 0; s < 900 && !Obj("GameEnd/Top/Board/Txt").GetComponent<UnityEngine.UI.Text>().text.Equals("YOU LOST!"); s++)
        {
            Player.Seconds(1);
            robotMoney = System.Math.Max(robotMoney, int.Parse(Txt("P2MoneyBar/Txt").Substring(1)));
        }
        Assert.Equal("YOU LOST!", Txt("GameEnd/Top/Board/Txt"));
        Assert.Equal("GameEnd", State("GameEnd"));
        Assert.True(robotMoney > 0);
        Assert.True(Code.KeyB.CheckPressedConsAll());
        // The loss is counted once in KaybetmeOrani.
        Assert.Equal(1, ObscuredPrefs.GetInt("KaybetmeOrani"));
    }
}

public class JokerTests : Round
{
    [Fact]
    public void VowelCostsTwoGemsOrAFreeJokerElseTheDiamondPopup()
    {
        StartRound();
        Spin("500");
        Code.BtnVowel();
        Player.Frames(3);
        // With no vowel joker, a vowel costs 2 of the 20 starting gems, leaving 18.
        Assert.Equal(18, Gem);
        Assert.Equal("Vowel", Code.KeyB.KeyboardStatus);
        string vowel = "AEIOU".Select(c => c.ToString()).First(c => Phrase.Contains(c));
        Press(vowel);
        Player.Seconds(8);
        // Opening a vowel pays no money.
        Assert.Equal(0, Money);
        Assert.Contains(Enumerable.Range(1, 40), i => Obj("Game/TopQTable/LBox" + i).GetComponent<LBox>().OpenBox && Phrase[i - 1].ToString() == vowel);

        // A vowel joker is used before gems: the counter drops to 0 and the gems stay 18.
        Code.VowelJoker = 1;
        Code.BtnVowel();
        Assert.Equal(0, Code.VowelJoker);
        Assert.Equal(18, Gem);

        // With 1 gem, fewer than the 2 a vowel costs, the diamond popup opens; BtnStoreGel closes
        // it and opens the store.
        SharedCls.Gem = 1;
        Code.BtnVowel();
        Assert.Equal("PopUpGel", State("Game/DiamondPopUp"));
        Code.BtnStoreGel();
        Assert.Equal("PopUpGit", State("Game/DiamondPopUp"));
        Assert.Equal("PopUpGel", State("Game/Store"));
    }

    [Fact]
    public void JokerRespinRandomAndSkip()
    {
        StartRound();
        Spin("500");
        Code.BtnRandom();
        Player.Seconds(8);
        // Random costs 3 gems, 20 to 17; it opens a box and the player keeps the turn.
        Assert.Equal(17, Gem);
        Assert.Contains(Enumerable.Range(1, 40), i => Obj("Game/TopQTable/LBox" + i).GetComponent<LBox>().OpenBox);
        Assert.Equal(1, Code.UserOrder);

        Spin("Bankrupt");
        Code.BtnRespin();
        // Respin after bankrupt costs 2 more, 17 to 15, and locks the wheel for the new spin.
        Assert.Equal(15, Gem);
        Assert.True(Code.WheelTrn.WheelLock);
        Player.Frames(3);

        Spin("Bankrupt");
        Code.BtnJoker();
        // BtnJoker after bankrupt costs 1 gem, 15 to 14, and the turn still passes to the robot.
        Assert.Equal(14, Gem);
        Assert.Equal(2, Code.UserOrder);
    }
}

public class SolveTests : Round
{
    [Fact]
    public void TypingTheWholePhraseWins()
    {
        StartRound();
        Spin("500");
        // Missing gives the letters of every closed box in order, so typing it is the right
        // solution.
        Type(Missing);
        Player.Seconds(11);
        Assert.Equal("GameEnd", State("GameEnd"));
        // The win is counted once in GalibiyetOrani.
        Assert.Equal(1, ObscuredPrefs.GetInt("GalibiyetOrani"));
    }

    [Fact]
    public void AWrongSolveGivesTheRobotItsTurn()
    {
        StartRound();
        Spin("500");
        // One letter short of the closed boxes, all 'Z', then Enter submits a wrong guess.
        Type(new string('Z', Missing.Length - 1));
        Press("Enter");
        Assert.Equal(2, Code.UserOrder);
        // After a wrong guess no box shows a typed letter in Txt2 any longer.
        Assert.Equal(0, Enumerable.Range(1, 40).Count(i => Obj("Game/TopQTable/LBox" + i + "/Txt2").GetComponent<UnityEngine.UI.Text>().enabled));
    }
}

public class TimerTests : Round
{
    [Fact]
    public void ATurnLastsTwentySecondsThenTheRobotPlays()
    {
        StartRound();
        Spin("500");
        int robot = 0;
        // The handler counts every TimeEvent, whatever its parameter, and is added after the spin
        // so only this turn's timer is counted.
        Code.TimeB.TimeEvent += (p, o) => robot++;
        // At 19 seconds the 20 second turn is still running.
        Player.Seconds(19);
        Assert.Equal(1, Code.UserOrder);
        // Two more seconds pass the limit: the event fires once and the turn goes to the robot.
        Player.Seconds(2);
        Assert.Equal(1, robot);
        Assert.Equal(2, Code.UserOrder);
        Assert.Equal("TIME IS UP!", Txt("Game/TextBoard/AlertTxt"));
    }
}

public class EndTests : Round
{
    [Fact]
    public void AWinTurnsEachThreeThousandIntoAGemAndSavesThePack()
    {
        // 1000 saved plus 3500 won is 4500: one 3000 becomes a gem, 20 to 21, and 1500 stays in
        // GemMoney.
        ObscuredPrefs.SetInt("GemMoney", 1000);
        StartRound();
        Win(3500);
        Player.Seconds(25);
        Assert.Equal(21, Gem);
        Assert.Equal(1500, ObscuredPrefs.GetInt("GemMoney"));
        // Pack one's record after a first win: count 2, money 3500, the played question's index, 1
        // win and 0 losses.
        Assert.Equal("2|3500|" + SharedCls.PlayPackQuestIndex + "|1:0", PlayerPrefs.GetString("PackData1"));
        Assert.Equal(2, PlayerPrefs.GetInt("RobotLevel"));
        Assert.Equal("1/ 600", Txt("GameEnd/Middle/Item1/Title"));
    }

    [Fact]
    public void AWonRoundReportsTheTotalMoneyToTheGooglePlayLeaderboard()
    {
        // 700 saved plus the 1200 won gives the 1900 reported; RateKontrol 1 lets Home go back to
        // the menu without the rate popup.
        ObscuredPrefs.SetInt("ToplamPara", 700);
        ObscuredPrefs.SetInt("RateKontrol", 1);
        StartRound();
        Win(1200);
        Player.Seconds(12);
        Code.BtnHome();
        Player.Frames(1);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
        TextWriter output = Console.Out;
        StringWriter board = new StringWriter();
        // The leaderboard report is written to the console, so Console.Out is captured and
        // restored in the finally block.
        Console.SetOut(board);
        try { Obj("Game/Code").GetComponent<PackMenu>().BtnSiralama(); }
        finally { Console.SetOut(output); }
        Assert.Contains("LEADERBOARD_ID_PLACEHOLDER: 1900", board.ToString());
    }

    [Fact]
    public void ALossSavesThePackAndLowersTheRobot()
    {
        // RobotLevel starts at 3 and pack one already has a record with one win.
        PlayerPrefs.SetInt("RobotLevel", 3);
        PlayerPrefs.SetString("PackData1", "2|800|0|1:0");
        ObscuredPrefs.SetInt("OynanmaSayisi", 700);
        StartRound();
        int quest = SharedCls.PlayPackQuestIndex;
        Cheat("kaybet");
        Player.Seconds(2);
        Assert.Equal("YOU LOST!", Txt("GameEnd/Top/Board/Txt"));
        // A loss raises the count from 2 to 3, keeps the money 800, adds the question after ':'
        // and raises losses to 1.
        Assert.Equal("3|800|0:" + quest + "|1:1", PlayerPrefs.GetString("PackData1"));
        // The loss lowers the robot from level 3 to 2, in memory and in PlayerPrefs.
        Assert.Equal(2, Code.Robot.RobotLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("RobotLevel"));
        // OynanmaSayisi goes from 700 to 701.
        Assert.Equal("701/ 600", Txt("GameEnd/Middle/Item1/Title"));
        Player.Seconds(5);
        Assert.Equal("$00", Txt("GameEnd/Middle/Item2/Value"));
    }

    [Fact]
    public void NextAsksForARatingOnceThenGoesStraightIntoTheNextRound()
    {
        // RateGirisKontrol 3 makes the first Next open the rate popup; after BtnOyla sets
        // RateKontrol, Next goes straight to the next round.
        ObscuredPrefs.SetInt("RateGirisKontrol", 3);
        StartRound();
        Cheat("kaybet");
        Player.Seconds(2);
        Code.BtnNext();
        Assert.Equal("PopUpGel", State("Game/RatePopUp"));
        Code.BtnOyla();
        Assert.Equal(1, ObscuredPrefs.GetInt("RateKontrol"));
        Code.BtnNext();
        Player.Frames(3);
        Assert.Equal("WheelPlay", Application.loadedLevelName);
        Assert.Equal(0, SharedCls.PackageScreenState);
        Assert.Equal(5, ObscuredPrefs.GetInt("RateIstenilen"));
        Obj("Game/GameCode").GetComponent<GameCode>().BtnHome();
        Player.Frames(1);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
    }

    [Fact]
    public void HomeAfterTheRatePopupIsClosedLeavesTheEndScreen()
    {
        // With both counters at 5 the first Home opens the rate popup; closing it lets the second
        // Home leave.
        ObscuredPrefs.SetInt("RateGirisKontrol", 5);
        ObscuredPrefs.SetInt("RateIstenilen", 5);
        StartRound();
        Cheat("kaybet");
        Player.Seconds(2);
        Code.BtnHome();
        Assert.Equal("PopUpGel", State("Game/RatePopUp"));
        Code.BtnPopUp2Close();
        Code.BtnHome();
        Player.Frames(1);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
    }

    [Fact]
    public void OpenRatesCountTheOpenedConsonantsAndVowels()
    {
        StartRound();
        Spin("500");
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        string letter = Consonant(true);
        Press(letter);
        Player.Seconds(8);
        // Spaces are not boxes, so they are dropped before counting.
        string boxes = Phrase.Replace(" ", "");
        int vowels = boxes.Count(c => "AEIOU".IndexOf(c) >= 0);
        // Apostrophes and hyphens are counted as opened along with the pressed letter.
        int opened = boxes.Count(c => c.ToString() == letter || c == '\'' || c == '-');
        // WordOpenRate is opened boxes times 100 over the non-vowel boxes, in integer division: 3
        // opened of 12 gives 25.
        Assert.Equal(opened * 100 / (boxes.Length - vowels), Code.TopQT.WordOpenRate);
        Assert.Equal(0, Code.TopQT.VowelOpenRate);
    }
}
