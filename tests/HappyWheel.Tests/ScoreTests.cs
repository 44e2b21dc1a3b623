/*
 * Runs the score service in process on a free loopback port and drives the game's login, round end
 * and leaderboard against it. The constructor starts the server and sets WWW_HOST before the base
 * runs StartGame in a test; Post sends form fields straight to the service so tests can seed
 * scores or read them. Save writes one value per call, with PuanTip 0 for money, 1 for wins and 2
 * for losses; Top returns rows as "id:money:wins:losses" joined by '|'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The score stand-in in-process on a free loopback port; the game's WWW reaches it through WWW_HOST.
public class ScoreTests : Round, IDisposable
{
    readonly ScoreServer server;
    readonly string host;
    const string Me = "1000000000001";

    public ScoreTests()
    {
        // Port 0 lets the OS pick a free port; the listener is stopped at once so the score server
        // can bind it.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = new ScoreServer(port);
        server.Start();
        host = "127.0.0.1:" + port;
        Environment.SetEnvironmentVariable("WWW_HOST", host);
    }

    /// <summary>
    /// xUnit disposes through IDisposable, so this runs: it stops the server and then calls the
    /// base Dispose, which checks errors and deletes the prefs file.
    /// </summary>
    void IDisposable.Dispose()
    {
        server.Stop();
        Dispose();
    }

    string Post(params string[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // Fields come in name, value pairs; a repeated name keeps its last value.
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        using (HttpClient client = new HttpClient())
            return client.PostAsync("http://" + host + "/Service/GameScore/GameScore.aspx", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    void Save(string faceId, int score, int tip)
    {
        Post("Tip", "KayitHappy", "Oyun", "HappyWheelENG", "Email", "", "FaceId", faceId, "Score", score.ToString(), "Level", "1", "PuanTip", tip.ToString(), "Name", "");
    }

    string Top() { return Post("Tip", "GetTopHappyScore", "Oyun", "HappyWheelENG", "Level", "1"); }

    void Login()
    {
        Obj("Game/Code").GetComponent<PackMenu>().BtnFbLogin();
        Player.Seconds(3);
    }

    [Fact]
    public void AWonRoundPostsItsMoneyAndWins()
    {
        StartGame();
        Login();
        PlayPackOne();
        Code.UserMoney1 = 1200;
        Type(Missing);
        Player.Seconds(12);
        // One won round posts money 1200, 1 win and 0 losses for the logged in user.
        Assert.Equal(Me + ":1200:1:0", Top());
    }

    [Fact]
    public void TheRobotsWinPostsTheLoss()
    {
        StartGame();
        Login();
        PlayPackOne();
        foreach (char c in "BCDFGHJKLMNPQRSTVWXYZ")
            if (!Phrase.Contains(c)) Obj("Game/BottomBar/Keyboard/Grd/" + c).GetComponent<KeyBox>().Pressed = true;
        Code.BtnSkip();
        // The robot's win arrives only after its turns, so Top is polled each second, at most 300
        // times, until it returns a row.
        for (int s = 0; s < 300 && Top() == string.Empty; s++) Player.Seconds(1);
        Assert.Equal(Me + ":0:0:1", Top());
    }

    const string List = "StoreGrp/List/ListVw/List/";

    [Fact]
    public void TheLeaderboardListsTheTopRowsWithNamesAndTheUsersRank()
    {
        // User 77 has 900 money and 3 wins; the logged in user has 500, 2 wins and 1 loss, so
        // ranks second.
        Save("77", 900, 0); Save("77", 3, 1);
        Save(Me, 500, 0); Save(Me, 2, 1); Save(Me, 1, 2);
        StartGame();
        Login();
        Obj("Game/GamePack/ItemList/PackItem1").GetComponent<PackItem>().BtnCup();
        Player.Seconds(1);
        Assert.Equal("900", Txt(List + "77/Info/Money/Txt"));
        Assert.Equal("3", Txt(List + "77/WL/W"));
        Assert.Equal("500", Txt(List + Me + "/Info/Money/Txt"));
        Assert.Equal("1", Txt(List + Me + "/WL/G"));
        Assert.Equal("Player One", Txt(List + Me + "/Info/Name"));
        Assert.Equal("Player, RANK #2", Txt("StoreGrp/List/UserBar/TitleTxt"));
        Assert.Equal("500", Txt("StoreGrp/List/UserBar/Money/Txt"));
        // Only two users are saved, so a third row stays hidden.
        Assert.False(Obj(List + "Item3").activeSelf);

        ScoreCode code = Obj("StoreGrp/List/Code").GetComponent<ScoreCode>();
        code.BtnClose();
        Assert.False(Obj("StoreGrp/List/Loading").activeSelf);
        code.BtnBack();
        Assert.Equal(8203, Obj("StoreGrp/List").transform.localPosition.x);
    }

    [Fact]
    public void AfterLoginEachOpenPackAsksItsRankAndShowsItsCup()
    {
        Save(Me, 500, 0);
        StartGame();
        Login();
        // Login asks the rank of each open pack; the only saved user is ranked 1 and pack one
        // shows its cup.
        Assert.True(Obj("Game/GamePack/ItemList/PackItem1/CupImg").activeSelf);
        Assert.Equal(1, (int)Obj("Game/GamePack/ItemList/PackItem1").GetComponent<PackItem>().Siram);
    }

    [Fact]
    public void NeverLoggedInTheLeaderboardOpensTheLoginPopup()
    {
        StartGame();
        Obj("Game/Code").GetComponent<PackMenu>().SiralamaGetir();
        Assert.Equal("PopUpAnimasyon", State("StoreGrp/PopUp3"));
        // Without a login the leaderboard opens the login popup instead of the list.
        Assert.False(Facebook.Unity.FB.IsLoggedIn);
    }

    [Fact]
    public void WithoutTheScoreServiceTheErrorBranchesRun()
    {
        // Requests go to port 1, where the test expects no service, so each score request fails
        // and the list shows just the name with no rows.
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:1");
        StartGame();
        Login();
        Obj("Game/Code").GetComponent<PackMenu>().SiralamaGetir();
        Player.Seconds(1);
        Assert.Equal("Player", Txt("StoreGrp/List/UserBar/TitleTxt"));
        Assert.False(Obj(List + "Item1").activeSelf);
    }

    [Fact]
    public void TheServerOrdersByMoneyThenWinsAndRanksTheUser()
    {
        Save("a", 700, 0); Save("a", 3, 1);
        Save("b", 900, 0);
        Save("c", 700, 0); Save("c", 5, 1);
        // Rows go by money first and then by wins, both descending: a and c both have 700, and c's
        // 5 wins put it ahead of a's 3.
        Assert.Equal("b:900:0:0|c:700:5:0|a:700:3:0", Top());
        // The user query returns "id:money:wins" for one user.
        Assert.Equal("a:700:3", Post("Tip", "GetUserHappyScore", "Oyun", "HappyWheelENG", "FaceId", "a", "Level", "1"));
    }
}
