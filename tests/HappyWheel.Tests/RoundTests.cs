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
        Quaternion before = Code.WheelTrn.transform.rotation;
        Spin(null);
        Assert.NotEqual(before.eulerAngles.z, Code.WheelTrn.transform.rotation.eulerAngles.z);
        Vector3 needle = Obj("Game/BottomBar/Wheel/Needle").transform.position;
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
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        Assert.Equal("Cons", Code.KeyB.KeyboardStatus);
        string letter = Consonant(true);
        Press(letter);
        Player.Seconds(8);
        int count = Phrase.Count(c => c.ToString() == letter);
        Assert.Equal(500 * count, Money);
        Assert.Equal(count, Enumerable.Range(1, 40).Count(i => Obj("Game/TopQTable/LBox" + i).GetComponent<LBox>().OpenBox && Phrase[i - 1].ToString() == letter));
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
        Press(Consonant(true));
        Player.Seconds(8);
        Assert.True(Money > 0);
        Spin("Bankrupt");
        Assert.Equal("BANKRUPT", Txt("Game/TextBoard/AlertTxt"));
        Assert.Equal("JokerMove1", State("Game/BottomBar"));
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
        Assert.Equal(1, Code.UserOrder);
        Assert.False(Code.WheelTrn.WheelLock);
        Code.BtnRespin();
        Player.Frames(2);
        Spin("Joker");
        Assert.Equal(1, Code.UserJoker1);
        Player.Seconds(3);
        Spin("5000");
        Code.BottomBr.JokerMove2(0);
        Player.Frames(2);
        string letter = Consonant(true);
        Press(letter);
        Player.Seconds(8);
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
        Assert.Equal(1, Code.VowelJoker + Code.UserJoker1 + Code.ReSpinJoker + Code.RandomJoker);
        Code.BtnCollect();
        Assert.Equal("PopUpGit", State("Game/LuckyPopUp"));
        Assert.True(Code.WheelTrn.WheelLock);
    }
}

public class RobotTests : Round
{
    [Fact]
    public void RobotSpinsPicksConsonantsAndSolvesWhenAllAreOpen()
    {
        StartRound();
        foreach (char c in "BCDFGHJKLMNPQRSTVWXYZ")
            if (!Phrase.Contains(c)) Obj("Game/BottomBar/Keyboard/Grd/" + c).GetComponent<KeyBox>().Pressed = true;
        Code.BtnSkip();
        int robotMoney = 0;
        for (int s = 0; s < 900 && !Obj("GameEnd/Top/Board/Txt").GetComponent<UnityEngine.UI.Text>().text.Equals("YOU LOST!"); s++)
        {
            Player.Seconds(1);
            robotMoney = System.Math.Max(robotMoney, int.Parse(Txt("P2MoneyBar/Txt").Substring(1)));
        }
        Assert.Equal("YOU LOST!", Txt("GameEnd/Top/Board/Txt"));
        Assert.Equal("GameEnd", State("GameEnd"));
        Assert.True(robotMoney > 0);
        Assert.True(Code.KeyB.CheckPressedConsAll());
        Assert.Equal(1, ObscuredPrefs.GetInt("KaybetmeOrani"));
    }
}
