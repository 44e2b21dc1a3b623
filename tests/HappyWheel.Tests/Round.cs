using System.Linq;
using UnityEngine;
using Xunit;

// A wheel round loaded from the pack menu, as a returning player (no tutorial).
public abstract class Round : Game
{
    protected GameCode Code;
    protected string Phrase;

    protected void StartRound()
    {
        // GameTutorial 1 marks a returning player, so no tutorial runs.
        PlayerPrefs.SetInt("GameTutorial", 1);
        StartGame();
        PlayPackOne();
    }

    protected void PlayPackOne()
    {
        Obj("Game/GamePack/ItemList/PackItem1").GetComponent<PackItem>().BtnPack();
        Obj("Game/Code").GetComponent<PackMenu>().SahneYukle("WheelPlay");
        // Six seconds let WheelPlay load and the round set up.
        Player.Seconds(6);
        Code = Obj("Game/GameCode").GetComponent<GameCode>();
        Phrase = SharedCls.PlayPackQuest.Split('|')[1];
    }

    protected void Cheat(string code)
    {
        Code.BtnHileGel();
        Obj("Game/Hile/HileInput").GetComponent<UnityEngine.UI.InputField>().text = code;
        Code.BtnHile();
    }

    // Press on the wheel, move fast, release; the wheel stops on SLICE (cheat) and the turn goes on.
    protected void Spin(string slice)
    {
        if (slice != null) Cheat("cark:" + slice);
        Player.MouseDown(100, 0);
        Player.MouseMove(10, 0);
        Player.MouseUp();
        // The wheel must still be turning right after release.
        Assert.False(Code.WheelTrn.WheelStatus);
        // Wait up to 1000 frames, about 33 s at 30 fps, for the wheel to stop. The two extra
        // frames let the slice take effect.
        for (int i = 0; i < 1000 && !Code.WheelTrn.WheelStatus; i++) Player.Frames(1);
        Player.Frames(2);
    }

    protected void Press(string letter)
    {
        Obj("Game/BottomBar/Keyboard/Grd/" + letter).GetComponent<KeyBox>().ClickPress();
    }

    // The letters of the boxes still closed.
    protected string Missing { get { return new string(Enumerable.Range(1, 40).Select(i => Obj("Game/TopQTable/LBox" + i).GetComponent<LBox>()).Where(b => b.YellowBox && !b.OpenBox).Select(b => b.Text[0]).ToArray()); } }

    // Solve, the full keyboard, then the letters.
    protected void Type(string letters)
    {
        Code.BtnSolve();
        // JokerMove2(1) brings the full keyboard; JokerMove2(0) gives consonants only.
        Code.BottomBr.JokerMove2(1);
        Player.Frames(3);
        Assert.Equal("All", Code.KeyB.KeyboardStatus);
        foreach (char c in letters) Press(c.ToString());
    }

    // After a spin, solve the round holding MONEY.
    protected void Win(int money)
    {
        Spin("500");
        Code.UserMoney1 = money;
        Type(Missing);
    }

    protected string Consonant(bool inPhrase)
    {
        // First throws if no consonant matches.
        return "BCDFGHJKLMNPQRSTVWXYZ".Select(c => c.ToString()).First(c => Phrase.Contains(c) == inPhrase);
    }

    protected int Money { get { return Code.UserMoney1; } }
}
