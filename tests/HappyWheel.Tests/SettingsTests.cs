/*
 * Exercises the settings rows on the menu and the settings buttons in a round, reading PlayerPrefs
 * and AudioSource volumes to see each change. Settings are saved in PlayerPrefs, so a second
 * StartGame after Player.Reset reads them back within the same test. CheatTests runs the menu and
 * round codes through the Hile input, and checks packs, jokers, gems and the wheel slice
 * afterwards.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class SettingsTests : Round
{
    const string Rows = "Game/SubSettings/SatirGrup/";
    PackMenu Menu { get { return Obj("Game/Code").GetComponent<PackMenu>(); } }
    static float Volume(string path) { return Obj(path).GetComponent<AudioSource>().volume; }

    [Fact]
    public void MenuSettingsToggleAndAreAppliedAtTheNextStart()
    {
        StartGame();
        // Satir1 turns music off: SetMusic becomes 0 and the Music volume 0.
        Menu.SubSettings(Obj(Rows + "Satir1"));
        Assert.Equal(0, PlayerPrefs.GetInt("SetMusic"));
        Assert.Equal(0f, Volume("Music"));
        Menu.SubSettings(Obj(Rows + "Satir2"));
        Assert.Equal(0, PlayerPrefs.GetInt("SetSound"));
        Assert.Equal(0f, Volume("Game/Sounds/PopUpGel"));
        // Two presses on Satir5 leave SetInGameNotif at 1.
        Menu.SubSettings(Obj(Rows + "Satir5"));
        Menu.SubSettings(Obj(Rows + "Satir5"));
        Assert.Equal(1, PlayerPrefs.GetInt("SetInGameNotif"));

        // The engine is reset but the prefs file is kept, so the next start applies the saved
        // settings and shows BtnKapat on the rows that are off.
        Player.Reset();
        StartGame();
        Assert.Equal(0f, Volume("Music"));
        Assert.True(Obj(Rows + "Satir1/BtnKapat").activeSelf);
        Assert.True(Obj(Rows + "Satir2/BtnKapat").activeSelf);
        Assert.False(Obj(Rows + "Satir5/BtnKapat").activeSelf);
        Menu.SubSettings(Obj(Rows + "Satir1"));
        // Turning music back on sets its volume to 0.4.
        Assert.Equal(0.4f, Volume("Music"));
    }

    [Fact]
    public void GameSettingsTurnSoundAndMusicOffAndQuit()
    {
        PlayerPrefs.SetInt("SetMusic", 1);
        StartRound();
        // Sound off sets SetSound to 0 and mutes the game's sound sources; sound on sets the
        // button sound back to 1.
        Code.Settings(Obj("Game/GameSettings/BtnSoundOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("SetSound"));
        Assert.Equal(0f, Volume("Game/Sound/Wheel"));
        Assert.Equal(0f, Volume("Sound/Win"));
        Code.Settings(Obj("Game/GameSettings/BtnSoundOff"));
        Assert.Equal(1f, Volume("Sound/Button"));
        Code.Settings(Obj("Game/GameSettings/BtnSoundOn"));
        Code.Settings(Obj("Game/GameSettings/BtnMusicOn"));
        Assert.Equal(0f, Volume("Music"));
        Assert.True(Obj("Game/GameSettings/BtnMusicOff").activeSelf);
        // Quitting returns to the menu; a new round keeps sound off, with the sound off button
        // shown and the joker sound muted.
        Code.Settings(Obj("Game/GameSettings/BtnQuitGame"));
        Player.Frames(1);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
        Menu.SahneYukle("WheelPlay");
        Player.Frames(2);
        Assert.True(Obj("Game/GameSettings/BtnSoundOff").activeSelf);
        Assert.Equal(0f, Volume("Sound/Joker"));
    }

    [Fact]
    public void NotificationsShowOnlyWithInGameNotificationsOn()
    {
        StartGame();
        // While SetInGameNotif is not 1 the notification strip does not animate and its state
        // stays empty.
        Menu.TopBildirimGel("1", "2", 1, "");
        Assert.Equal(string.Empty, State("Game/SeritBildirim"));
        PlayerPrefs.SetInt("SetInGameNotif", 1);
        // Once it is 1 the strip shows, and its text holds the name given after the '|'.
        Menu.TopBildirimGel("1", "2", 0, "x|Player");
        Assert.Equal("SeritBildirimGel", State("Game/SeritBildirim"));
        Assert.Contains("Player", Txt("Game/SeritBildirim/Txt"));
        Menu.YesilSeritBildirimGel("0");
        Assert.Equal(SharedCls.LangStr[185], Txt("Game/SeritBildirim/Txt"));
    }
}

public class CheatTests : Round
{
    const string Items = "Game/GamePack/ItemList/";

    /// <summary>
    /// Same steps as Round.Cheat, but through the menu's PackMenu.
    /// </summary>
    void MenuCheat(string code)
    {
        PackMenu menu = Obj("Game/Code").GetComponent<PackMenu>();
        menu.BtnHileGel();
        Obj("Game/Hile/HileInput").GetComponent<UnityEngine.UI.InputField>().text = code;
        menu.BtnHile();
    }

    [Fact]
    public void MenuCodesFinishOpenOrDoBothToAPack()
    {
        StartGame();
        MenuCheat("paketbitir:3");
        Assert.True(Obj(Items + "PackItem3").GetComponent<PackItem>().Completed);
        // paketbitir marks pack three completed and saves "51|0|", a count past its 50 questions.
        Assert.Equal("51|0|", PlayerPrefs.GetString("PackData3"));
        MenuCheat("paketac:4");
        Assert.True(Obj(Items + "PackItem4").GetComponent<PackItem>().Acik);
        // paketac opens pack four at its first question.
        Assert.Equal("1/50", Txt(Items + "PackItem4/UnLock/QuestTxt"));
        MenuCheat("paketacvebitir:5");
        Assert.True(Obj(Items + "PackItem5").GetComponent<PackItem>().Completed);
        Assert.True(Obj(Items + "PackItem5/Completed").activeSelf);
        MenuCheat("hepsi:6");
        // Pack six is still locked after hepsi:6.
        Assert.False(Obj(Items + "PackItem6").GetComponent<PackItem>().Acik);
    }

    [Fact]
    public void GameCodesGiveJokersWinAndLose()
    {
        StartRound();
        Cheat("jokerver:vowel"); Cheat("jokerver:joker"); Cheat("jokerver:respin"); Cheat("jokerver:random");
        // Each jokerver code sets its counter to 1 from 0.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Code.VowelJoker, Code.UserJoker1, Code.ReSpinJoker, Code.RandomJoker });
        Cheat("joker");
        // After the "joker" code, two respins still leave one respin joker and spend no gems.
        Code.BtnRespin(); Code.BtnRespin();
        Assert.Equal(1, Code.ReSpinJoker);
        Assert.Equal(20, Gem);
        Cheat("bilinmeyen");
        Cheat("puan:4000");
        Player.Seconds(10);
        Assert.Equal("GameEnd", State("GameEnd"));
        // The puan:4000 code ends the round; the 4000 is found between the pack's money and pack
        // one's saved money field.
        Assert.Equal(4000, SharedCls.GetPackMoney() + int.Parse(PlayerPrefs.GetString("PackData1").Split('|')[1]));
    }

    [Fact]
    public void TheWheelStopsOnTheSliceTheCodeAsksFor()
    {
        StartRound();
        foreach (string slice in new[] { "Joker", "800" })
        {
            Spin(slice);
            // For each forced slice, the reported slice and the child nearest the needle must both
            // match it.
            Assert.Equal(slice, Code.WheelTrn.WheelSlice);
            Vector3 needle = Obj("Game/BottomBar/Wheel/Needle").transform.position;
            Assert.Equal(slice, Code.WheelTrn.transform.Cast<Transform>().OrderBy(t => Vector3.Distance(t.position, needle)).First().name);
            // Respin and a 3 second wait let the wheel be spun again on the next pass.
            Code.BtnRespin();
            Player.Seconds(3);
        }
    }
}
