/*
 * Checks single rules without starting a level: reading fields of a pack record, running out of
 * questions, the keyboard's modes and its all-consonants check, and the turn timer. Pack records
 * are '|' separated: count, money, played questions joined by ':', and wins:losses.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
    [Fact]
    public void PackDataFieldsReadFromFullAndShortData()
    {
        // Money is the second field, 1500; wins and losses come from "4:1" in the fourth.
        SharedCls.PlayPackData = "3|1500|0:2|4:1";
        Assert.Equal(1500, SharedCls.GetPackMoney());
        Assert.Equal(4, SharedCls.GetPackGalibiyet());
        Assert.Equal(1, SharedCls.GetPackMalubiyet());
        // A record with no wins:losses field, as a finished pack saves it, reads 0 for each; so
        // does an empty record.
        SharedCls.PlayPackData = "51|0|";
        Assert.Equal(0, SharedCls.GetPackMoney());
        Assert.Equal(0, SharedCls.GetPackGalibiyet());
        Assert.Equal(0, SharedCls.GetPackMalubiyet());
        SharedCls.PlayPackData = string.Empty;
        Assert.Equal(0, SharedCls.GetPackMoney());
    }

    [Fact]
    public void NoQuestionOnceEveryQuestionOfThePackIsPlayed()
    {
        const int MaxQuest = 50; // PackMenu.SetPackItem gives each pack 50 questions
        for (int pack = 1; pack <= 12; pack++)
        {
            SharedCls.PlayPackIndex = pack;
            List<string> played = new List<string>();
            for (int i = 0; i < MaxQuest - 1; i++) played.Add(i.ToString());
            // 49 questions played, 0 to 48: one is still left, so the question string holds a '|'.
            SharedCls.PlayPackData = (MaxQuest - 1) + "|0|" + string.Join(":", played) + "|0:0";
            SharedCls.GetPackOneQuest();
            Assert.Contains("|", SharedCls.PlayPackQuest);
            played.Add((MaxQuest - 1).ToString());
            // With all 50 played GetPackOneQuest gives an empty string, for each of the 12 packs.
            SharedCls.PlayPackData = MaxQuest + "|0|" + string.Join(":", played) + "|0:0";
            SharedCls.GetPackOneQuest();
            Assert.Equal(string.Empty, SharedCls.PlayPackQuest);
        }
    }

    [Fact]
    public void KeyboardShowsEachKindAndKnowsWhenConsonantsRunOut()
    {
        Keyboard keys = new GameObject("Keyboard").AddComponent<Keyboard>();
        // Setup is called before any key mode is used.
        keys.Setup();
        List<string> heard = new List<string>();
        keys.KeysEvent += (letter, obj) => heard.Add(letter);

        keys.VowelKey();
        Assert.Equal("Vowel", keys.KeyboardStatus);
        // Vowel mode hides consonant keys, All shows Enter, and Cons hides vowel keys.
        Assert.False(keys.transform.FindChild("Grd/B").gameObject.activeSelf);
        keys.AllKey();
        Assert.Equal("All", keys.KeyboardStatus);
        Assert.True(keys.transform.FindChild("Grd/Enter").gameObject.activeSelf);
        keys.ConsKey();
        Assert.Equal("Cons", keys.KeyboardStatus);
        Assert.False(keys.transform.FindChild("Grd/A").gameObject.activeSelf);
        Assert.True(keys.VowelCheck("E"));
        Assert.False(keys.VowelCheck("T"));

        string consonants = "B,C,D,F,G,H,J,K,L,M,N,P,Q,R,S,T,V,W,X,Y,Z";
        foreach (string c in consonants.Split(','))
        {
            // Before each press at least one consonant is still unpressed, so the check stays
            // false until the 21st press.
            Assert.False(keys.CheckPressedConsAll());
            keys.transform.FindChild("Grd/" + c).GetComponent<KeyBox>().ClickPress();
        }
        Assert.True(keys.CheckPressedConsAll());
        Assert.False(keys.CheckPressedVowelAll());
        // A second press on B raises no event, so the heard list holds each consonant once, in
        // press order.
        keys.transform.FindChild("Grd/B").GetComponent<KeyBox>().ClickPress();
        Assert.Equal(consonants.Split(','), heard.ToArray());
    }

    [Fact]
    public void TimeBarRaisesTimeUpOnceAndNotWhenStopped()
    {
        TimeBar bar = new GameObject("TimeBar").AddComponent<TimeBar>();
        int up = 0;
        bar.TimeEvent += (param, obj) => { if (param == "TimeUp") up++; };
        // A 2 second timer: nothing at 1 second, one TimeUp by 4 seconds, and none later once it
        // is stopped.
        bar.TimeSecond = 2;
        bar.PlayTime();
        Player.Seconds(1);
        Assert.Equal(0, up);
        Player.Seconds(3);
        Assert.Equal(1, up);
        bar.PlayTime();
        Player.Seconds(1);
        bar.StopTime();
        Player.Seconds(3);
        Assert.Equal(1, up);
    }
}
