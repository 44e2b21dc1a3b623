/*
 * Drives the pack menu the way a player does: starting the game, reading the pack list, unlocking
 * packs with gems, and entering a round. The tests seed PlayerPrefs before StartGame when they
 * need saved packs, then read UI text and animator states by object path. A pack's saved record is
 * a '|' separated string whose first field shows as the "n/50" counter.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Path prefix shared by every pack row; rows are named PackItem1 to PackItem12.
    /// </summary>
    const string Items = "Game/GamePack/ItemList/";

    [Fact]
    public void StartReachesThePackMenuInEnglishWithTwentyGems()
    {
        StartGame();
        Assert.Equal(20, Gem);
        Assert.Equal("SETTINGS", Txt("Game/Settings/BaslikTxt"));
        Assert.Equal("PACK 1", Txt(Items + "PackItem1/UnLock/Title"));
        Assert.NotNull(SharedCls.googleAnalytics);
    }

    [Fact]
    public void PackListOpensPackOneAndSavedPacksAndLocksTheRest()
    {
        // Saved record for pack three; its first field, 5, is expected to show as "5/50", and
        // having a record at all makes the pack open.
        PlayerPrefs.SetString("PackData3", "5|700|0:2|2:0");
        StartGame();
        Assert.Equal("1/50", Txt(Items + "PackItem1/UnLock/QuestTxt"));
        Assert.Equal("5/50", Txt(Items + "PackItem3/UnLock/QuestTxt"));
        Assert.True(Obj(Items + "PackItem3").GetComponent<PackItem>().Acik);
        // Packs 4 to 12 have no record here, so each must stay locked and show the 20 gem price.
        for (int i = 4; i <= 12; i++)
        {
            Assert.False(Obj(Items + "PackItem" + i).GetComponent<PackItem>().Acik);
            Assert.Equal("20", Txt(Items + "PackItem" + i + "/Lock/GemTxt"));
        }
    }

    [Fact]
    public void UnlockingAPackCostsTwentyGemsAndTooFewOpenTheDiamondPopup()
    {
        StartGame();
        Obj(Items + "PackItem2").GetComponent<PackItem>().BtnPack();
        Assert.Equal("PopUpGel", State("Game/PackagePopUp"));
        Obj("Game/Code").GetComponent<PackMenu>().BtnConfirm();
        // The 20 starting gems minus the 20 gem price leave 0.
        Assert.Equal(0, Gem);
        // Unlocking writes a new record for pack two: count 1, money 0, no questions played, 0
        // wins and 0 losses.
        Assert.Equal("1|0|0|0:0", PlayerPrefs.GetString("PackData2"));
        Assert.True(Obj(Items + "PackItem2").GetComponent<PackItem>().Acik);

        // With 0 gems left, pressing another locked pack opens the diamond popup instead and the
        // pack stays locked.
        Obj(Items + "PackItem3").GetComponent<PackItem>().BtnPack();
        Assert.Equal("PopUpGel", State("Game/DiamondPopUp"));
        Assert.False(Obj(Items + "PackItem3").GetComponent<PackItem>().Acik);
    }

    [Fact]
    public void ChoosingAPackShowsGameEnterAndPlayBuildsTheBoardFromItsQuestion()
    {
        StartGame();
        Obj(Items + "PackItem1").GetComponent<PackItem>().BtnPack();
        // The chosen question has its title before the first '|' and the 40 character board after
        // it.
        string[] quest = SharedCls.PlayPackQuest.Split('|');
        Assert.Equal("GameEnter", State("GameEnter"));
        Assert.Equal("PACK 1", Txt("GameEnter/Middle/Item1/Title"));
        Assert.Equal("1/50", Txt("GameEnter/Middle/Item1/Value"));
        Assert.Equal(quest[0], Txt("GameEnter/Top/Board/TitleTxt"));

        Obj("Game/Code").GetComponent<PackMenu>().SahneYukle("WheelPlay");
        Player.Seconds(5);
        Assert.Equal("WheelPlay", Application.loadedLevelName);
        Assert.Equal(quest[0], Txt("Game/TextBoard/TitleTxt"));
        // The board has 40 boxes; box i holds character i of the board string, and only non-space
        // characters give a yellow box.
        for (int i = 0; i < 40; i++)
        {
            LBox box = Obj("Game/TopQTable/LBox" + (i + 1)).GetComponent<LBox>();
            Assert.Equal(quest[1].Substring(i, 1), box.Text);
            Assert.Equal(quest[1][i] != ' ', box.YellowBox);
        }
    }

    [Fact]
    public void QuickPlayLoadsARoundOfARandomPack()
    {
        StartGame();
        Obj("Game/Code").GetComponent<PackMenu>().BtnPlay();
        Player.Frames(1);
        Assert.Equal("WheelPlay", Application.loadedLevelName);
        // Quick play picks a random pack, so only the range 1 to 12 and a non-empty question can
        // be checked.
        Assert.InRange((int)SharedCls.PlayPackIndex, 1, 12);
        Assert.NotEqual(string.Empty, SharedCls.PlayPackQuest);
    }
}
