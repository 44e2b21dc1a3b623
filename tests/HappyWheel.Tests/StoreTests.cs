/*
 * Drives the store, Facebook and ads features through the scene the way a player would. Each test
 * calls StartGame, presses buttons on components found by their scene path, and then checks the
 * gem count, the UI state and the stored preferences. The helpers and shared state come from the
 * Game base class. One test starts the game a second time after Player.Reset to check what is
 * remembered across a restart.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Game
{
    /// <summary>
    /// Prefix for entries in the join pop-up list; an item name plus "/Btn" or "/ImgTik" is
    /// appended to it.
    /// </summary>
    const string List = "Game/JoinPopUp/List/ListGrup/";
    /// <summary>
    /// Each access looks the object up again, so these properties find the current scene even after
    /// a second StartGame.
    /// </summary>
    PackMenu Menu { get { return Obj("Game/Code").GetComponent<PackMenu>(); } }
    Store Store { get { return Obj("StoreGrp/Store").GetComponent<Store>(); } }
    StorePop Pop { get { return Obj("Game/Store").GetComponent<StorePop>(); } }

    [Fact]
    public void TheStoreOpensKeepsTheBuyTextAndRefusesUnpaidPurchases()
    {
        StartGame();
        Menu.BtnStoreGel();
        Assert.Equal("Store", State("StoreGrp/Store"));
        Assert.Equal("BUY", Txt("Store/LstVw/Content/Item1/BtnBuy/Txt"));
        // Without OpenIAB.Paid set, none of these purchase buttons may change the starting 20
        // gems.
        Store.BtnItem1(); Store.BtnItem6();
        Pop.BtnItem1(); Pop.BtnItem4();
        Assert.Equal(20, Gem);
        Assert.False(Obj("NAds").GetComponent<NAds>().RemoveAds);
    }

    [Fact]
    public void PaidPurchasesGrantTheirGemsAndRemoveAdsOnlyOnce()
    {
        StartGame();
        // Lets the purchase buttons below complete.
        OnePF.OpenIAB.Paid = true;
        Store.BtnItem1();
        // Item1 adds 10 to the starting 20; Pop Item2 then adds 50, giving 80.
        Assert.Equal(30, Gem);
        Pop.BtnItem2();
        Assert.Equal(80, Gem);
        string consumed = string.Empty;
        // Collects the SKU of each consumed purchase; the remove-ads purchase must consume
        // nothing, so this string stays empty.
        OnePF.OpenIABEventManager.consumePurchaseSucceededEvent += p => consumed += p.Sku;
        Pop.BtnItem1();
        Assert.True(Obj("NAds").GetComponent<NAds>().RemoveAds);
        Assert.True(ObscuredPrefs.GetBool("ReklamKaldir"));
        // Buying remove-ads a second time must change neither the gems nor what is consumed.
        Pop.BtnItem1();
        Assert.Equal(80, Gem);
        Assert.Equal(string.Empty, consumed);
    }

    [Fact]
    public void FreeGemsAreGivenOnceAndRememberedAtTheNextStart()
    {
        StartGame();
        Menu.BtnFacebook(); Menu.BtnTwitter(); Menu.BtnYoutube();
        Menu.BtnVideo();
        Menu.BtnJeopardy();
        Assert.Equal(20 + 6 + 1 + 20, Gem);
        // The store's own Twitter button still adds 2 (47 to 49), even though the menu's Twitter
        // button was already pressed.
        Store.BtnTwitter();
        Assert.Equal(49, Gem);
        Assert.False(Obj(List + "FbLike/Btn").GetComponent<Button>().enabled);

        // After a restart, the gems and the ticked, disabled free-gem entries must remain; FbLogin
        // was never pressed, so it stays enabled.
        Player.Reset();
        StartGame();
        Assert.Equal(49, Gem);
        foreach (string item in new[] { "FbLike", "Twitter", "Youtube" })
        {
            Assert.False(Obj(List + item + "/Btn").GetComponent<Button>().enabled);
            Assert.True(Obj(List + item + "/ImgTik").activeSelf);
        }
        Assert.True(Obj(List + "FbLogin/Btn").GetComponent<Button>().enabled);
        Assert.DoesNotContain("MoreGames", Obj("Game").transform.Cast<Transform>().Select(t => t.name));
    }
}

public class FacebookTests : Game
{
    PackMenu Menu { get { return Obj("Game/Code").GetComponent<PackMenu>(); } }
    const string Pic = "Game/GamePack/Top/UserBar/UserWin/Mask/";

    /// <summary>
    /// Minimal IResult that passes a hand-built invite response to SharedCls.AppHandleResult.
    /// </summary>
    class Invite : Facebook.Unity.IResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    [Fact]
    public void LoginShowsTheProfileGivesTwoGemsTheFirstTimeAndLogoutRestoresThePicture()
    {
        StartGame();
        Menu.BtnFbLogin();
        Assert.True(Facebook.Unity.FB.IsLoggedIn);
        Assert.Equal("Player", SharedCls.FaceName);
        // The first login adds 2 gems to the starting 20.
        Assert.Equal(22, Gem);
        Assert.Equal("22", Txt("Game/JoinPopUp/ImgGemBg/GemTxt"));
        Assert.True(Obj(Pic + "FImg").GetComponent<UnityEngine.UI.Image>().enabled);
        Assert.NotNull(Obj(Pic + "FImg").GetComponent<UnityEngine.UI.Image>().sprite);

        Menu.BtnFaceLogout();
        Assert.False(Facebook.Unity.FB.IsLoggedIn);
        Assert.False(Obj(Pic + "FImg").GetComponent<UnityEngine.UI.Image>().enabled);
        Assert.True(Obj(Pic + "Img").GetComponent<UnityEngine.UI.Image>().enabled);
        // Logging in again gives no second reward, so the gems stay at 22.
        Menu.BtnFbLogin();
        Assert.Equal(22, Gem);

        Store store = Obj("StoreGrp/Store").GetComponent<Store>();
        store.BtnPopUp3Close();
        Player.Seconds(0.2f);
        store.BtnFace();
        Player.Seconds(0.3f);
        Assert.True(Obj("StoreGrp/PopUpBg").activeSelf);
    }

    [Fact]
    public void InvitesComeBackCancelledAndEveryTenGiveTenGems()
    {
        StartGame();
        Menu.BtnFbLogin();
        Obj("StoreGrp/Store").GetComponent<Store>().BtnFbInvite();
        Player.Seconds(1);
        Assert.Equal(22, Gem);
        // A result listing twelve ids must add 10 gems (22 to 32) and leave the invite count at 2,
        // both in memory and in PlayerPrefs.
        SharedCls.AppHandleResult(new Invite { RawResult = "{\"to\":\"1,2,3,4,5,6,7,8,9,10,11,12\"}" });
        Player.Seconds(1);
        Assert.Equal(32, Gem);
        Assert.Equal(2, SharedCls.InviteCount);
        Assert.Equal(2, PlayerPrefs.GetInt("InviteCount"));
    }
}

public class AdsTests : Game
{
    [Fact]
    public void BannerInTheMenuNoneInGameAndAnInterstitialEveryThreeGamesUnlessRemoved()
    {
        StartGame();
        Assert.True(Advertisement.Banner.isShown);
        NAds ads = Obj("NAds").GetComponent<NAds>();
        int shown = Advertisement.ShowCount;
        // Three calls must raise ShowCount by exactly one interstitial.
        for (int i = 0; i < 3; i++) ads.ShowAdsCount();
        Assert.Equal(shown + 1, Advertisement.ShowCount);
        Obj("Game/Code").GetComponent<PackMenu>().BtnPlay();
        Player.Seconds(1);
        Assert.False(Advertisement.Banner.isShown);

        // Once RemoveAds is set, three more calls must show none.
        ads.RemoveAds = true;
        for (int i = 0; i < 3; i++) ads.ShowAdsCount();
        Assert.Equal(shown + 1, Advertisement.ShowCount);
        // RateKontrol is set to 1 before going home; the test then expects the GirisEkran scene
        // with no banner shown.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("RateKontrol", 1);
        Obj("Game/GameCode").GetComponent<GameCode>().BtnHome();
        Player.Seconds(1);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
        Assert.False(Advertisement.Banner.isShown);
    }
}
