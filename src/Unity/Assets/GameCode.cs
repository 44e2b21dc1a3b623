/*
 * Runs one round of a word-puzzle game played against a robot opponent around a prize wheel. Start
 * subscribes to events from the wheel, the keyboard, the time bar and the puzzle table, and those
 * handlers pass the turn between PlayerStart and RobotStart through UserOrder. Each handler also
 * adds slice money and restarts the 20-second timer. The player solves by typing into highlighted
 * boxes, and CheckWord compares the typed text with each box's answer. GameEnd then records the
 * result in prefs and in the pack data string, adjusts the robot level, converts money to gems and
 * posts scores to the web. UI objects are found by scene name on each use, so the hierarchy names
 * form a contract with this class.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Scene objects are looked up by name on every use instead of being cached, so renaming any object
/// under Game, GameEnd, BottomBar or TopQTable makes these lookups return null at runtime.
/// </summary>
public class GameCode : MonoBehaviour
{
    #region Değişkenler

    /// <summary>
    /// Sprites for the slot bars in the Lucky popup. LuckyAnim indexes them with the same roll that
    /// picks the reward, so the order must match its switch (0 vowel, 1 joker, 2 respin, 3 random)
    /// and the array needs at least four entries.
    /// </summary>
    public Sprite[] jokerler;
    //Dönen Çark
    public WheelTurns WheelTrn;
    //Alt Çubuk
    public BottomBar BottomBr;
    //Klavye
    public Keyboard KeyB;
    //Zaman çubuğu
    public TimeBar TimeB;
    //Tahmin Tablosu
    public TopQTable TopQT;
    //Robot
    public Robotic Robot;
    //Metin Tahtası
    public TextBoard TextB;

    /// <summary>
    /// Whose turn it is: 1 for the player, 2 for the robot. Only PlayerStart and RobotStart change
    /// it, and almost every handler branches on it.
    /// </summary>
    public int UserOrder = 1;
    /// <summary>
    /// Player's money for this round, kept scrambled in memory by the obscured type. Update shows
    /// it every frame, and GameEnd adds it to the totals and to the gem conversion.
    /// </summary>
    public ObscuredInt UserMoney1 = 0;
    /// <summary>
    /// Robot's money for this round. A Bankrupt slice sets it to zero unless the robot has a joker
    /// to spend.
    /// </summary>
    private int UserMoney2;
    /// <summary>
    /// Player's joker stock. The Joker slice adds one, and BtnJoker spends one to hand the turn
    /// over; when the stock is empty, BtnJoker charges one gem instead.
    /// </summary>
    public int UserJoker1;
    public int VowelJoker;
    public int ReSpinJoker;
    public int RandomJoker;
    /// <summary>
    /// Robot's joker stock. The robot gains one on a Joker slice and spends one to keep its money
    /// on Bankrupt.
    /// </summary>
    private int UserJoker2;
    /// <summary>
    /// Set when Enter is pressed in solve mode. A GameEnd(0) that was scheduled for an
    /// auto-completed answer skips its evaluation while this is true.
    /// </summary>
    private bool enterbasildi;
    /// <summary>
    /// Puzzle box that is waiting for input, the one showing "?" with its light loop running.
    /// </summary>
    public LBox secilen;
    /// <summary>
    /// The selection seen in the previous frame. Update compares it with secilen to clear a "?"
    /// left behind on a box that is no longer selected.
    /// </summary>
    public LBox syedek;
    /// <summary>
    /// Tutorial hint objects. Both are destroyed on the first turn change.
    /// </summary>
    public GameObject KlavyeTut;
    public GameObject SkipTut;
    private GameObject StoreGrp;
    /// <summary>
    /// The "Game" root, found in Start. SetLang, SettingsSet and the popup helpers read it, so
    /// Start must assign it before they run.
    /// </summary>
    private GameObject Canvas;
    /// <summary>
    /// True once the Lucky green button has started the slots. LuckySay checks it after 4 seconds
    /// so the slots are not started twice.
    /// </summary>
    private bool BtnYesil;
    /// <summary>
    /// Set by the "joker" command in the cheat panel. While it is true, every joker button works
    /// without spending stock or gems.
    /// </summary>
    private bool SinirsizJoker;
    /// <summary>
    /// Wheel slice named by the "cark" cheat command. Update watches for it while CarkHileBekleme
    /// is true.
    /// </summary>
    private string IstenilenDilim = string.Empty;
    /// <summary>
    /// Becomes true when the cheat panel is opened. After that, KayitWeb sends no scores for the
    /// rest of the scene.
    /// </summary>
    private bool HileVar;
    private bool CarkHileBekleme;
    /// <summary>
    /// True while a Lucky round is running. The wait alerts then reset the timer to 20 but do not
    /// start it, and BtnCollect clears the flag.
    /// </summary>
    private bool LuckyDurum;
    /// <summary>
    /// Marks that the Random joker produced the last letter. KeyEvents consumes the flag on the
    /// next non-solve key event and skips the keyboard slide and sound that time.
    /// </summary>
    private bool RandomKullandim;
    private string StatusWeb = string.Empty;
    private string AdsAdi = string.Empty;
    private string AdsImg = string.Empty;
    private string AdsLink = string.Empty;

    private Color Renk;

    public GameObject[] Sounds;
    #endregion
    // Use this for initialization
    void Start()
    {
        // Cached first because SetLang and SettingsSet, called below, read Canvas.
        Canvas = GameObject.Find("Game");
        // Seeds the rating-prompt threshold at 3 on first launch. BtnHome and BtnNext compare the
        // RateGirisKontrol visit counter with it.
        if (ObscuredPrefs.HasKey("RateIstenilen") == false)
        {
            ObscuredPrefs.SetInt("RateIstenilen", 3);
        }

        SharedCls.GetPackMoney();

        // Keeps the device screen awake during play and caps rendering at 30 frames per second.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;

        if (PlayerPrefs.HasKey("GameTutorial") == true)
        {
            // Copied into shared state. The "Turn" wheel event reads it to decide whether to hide
            // the spin tutorial animation.
            SharedCls.GameTutorial = PlayerPrefs.GetInt("GameTutorial");
        }

        // The keyboard and skip tutorial hints appear on the first four scene starts. The counter
        // reads 0 at first, is stored as 1 to 4 over those starts, and on the fifth start 4 > 3,
        // so the hint objects are destroyed.
        if (PlayerPrefs.GetInt("KlavyeTutorial") > 3)
        {
            
            Debug.Log(PlayerPrefs.GetInt("KlavyeTutorial"));
            Destroy(GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Joker").FindChild("TopJoker").FindChild("Keyboard").FindChild("Tutorial").gameObject);
            Destroy(GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Joker").FindChild("TopJoker").FindChild("Skip").FindChild("Tutorial").gameObject);
        }
        else
        {
            PlayerPrefs.SetInt("KlavyeTutorial", PlayerPrefs.GetInt("KlavyeTutorial") + 1);
        }

        // These four handlers drive the whole round. Each wheel stop, key press, time-out and
        // letter result arrives through one of them.
        WheelTrn.WheelEvent += new WheelTurns.EventHandler(WheelEvents);
        KeyB.KeysEvent += new Keyboard.EventHandler(KeyEvents);
        TimeB.TimeEvent += new TimeBar.EventHandler(TimeEvents);
        TopQT.WordStateEvent += new TopQTable.EventHandler(WordStateEvents);
        TopQT.GameLang = SharedCls.Lang;
        KeyB.Lang = SharedCls.Lang;

        KeyB.Setup();
        KeyB.ConsKey();
        KeyB.AllKey();
        SetLang();
        // Same state that PlayerStart sets: the player moves first, with the P1 money bar lit and
        // the P2 bar dark.
        UserOrder = 1;
        //Wheeli durduruyoruz
        WheelTrn.WheelLock = true;
        GameObject.Find("P1MoneyBar").GetComponent<Animator>().SetBool("Light", true);
        GameObject.Find("P2MoneyBar").GetComponent<Animator>().SetBool("Light", false);

        SettingsSet();

        // Shows the saved gem count. The joker buttons refresh this label after they spend gems.
        GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");

        // Removes the banner ad for the length of the game scene.
        GameObject.Find("NAds").GetComponent<NAds>().BannerDestroy();
    }

    // Update is called once per frame
    void Update()
    {
        // Money labels are rewritten every frame, so code that changes UserMoney1 or UserMoney2
        // never has to update the UI itself.
        GameObject.Find("P1MoneyBar").transform.FindChild("Txt").GetComponent<Text>().text = "$" + UserMoney1;
        GameObject.Find("P2MoneyBar").transform.FindChild("Txt").GetComponent<Text>().text = "$" + UserMoney2;

        // When the selection moves, the old box loses a leftover "?" placeholder, so only the
        // current box shows one. Letters already typed in the old box stay.
        if (syedek != secilen)
        {
            if (syedek != null)
            {
                if (syedek.transform.FindChild("Txt2").GetComponent<Text>().text == "?")
                {
                    syedek.transform.FindChild("Txt2").GetComponent<Text>().text = "";
                    syedek.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
                }
            }
            syedek = secilen;
        }

        // Cheat-wheel wait: once the spinning wheel reports the requested slice, its MouseAcclX is
        // set to 0 and the watch ends.
        if (CarkHileBekleme == true)
        {
            if (WheelTrn.WheelSlice == IstenilenDilim)
            {
                CarkHileBekleme = false;
                WheelTrn.MouseAcclX = 0f;
            }
        }
    }

    public void BtnGemBarAnim()
    {
    }

    /// <summary>
    /// Opens the score list when logged in to Facebook. Otherwise it shows the login popup, or
    /// starts the login directly when GirisKontrolFB is non-zero, and initializes the SDK first if
    /// it is not ready.
    /// </summary>
    public void SkoraGit()
    {
        if (Facebook.Unity.FB.IsLoggedIn == true)
        {
            GameObject Grp = GameObject.Find("StoreGrp");
            // Turning the group off and on again makes Unity call OnDisable and OnEnable on it and
            // its children before the list is positioned and filled.
            Grp.SetActive(false);
            Grp.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("List").transform.localPosition = new Vector3(0, 0, 0);
            GameObject.Find("StoreGrp").transform.FindChild("List").FindChild("Code").GetComponent<ScoreCode>().SkorListGetir();
        }
        else
        {
            if (PlayerPrefs.GetInt("GirisKontrolFB") == 0)
            {
                GameObject Grp = GameObject.Find("StoreGrp");
                Grp.SetActive(false);
                Grp.SetActive(true);
                GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
                GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
                GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");
            }
            else
            {
                if (Facebook.Unity.FB.IsInitialized == true)
                {
                    SharedCls.FBLogin();
                }
                else
                {
                    SharedCls.FaceInit();
                    SharedCls.CallFBLogin();
                }
            }
        }
    }
    //Dil seçeneklerinin set edildiği Class
    private void SetLang()
    {
        //Pl1 Name
        GameObject.Find("P1Name").transform.FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[0];

        //Solve
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("BtnSolve").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[1];

        //KeyBoard
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("TopJoker").FindChild("Keyboard").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[2];
        //Pl2 Yazısı
        GameObject.Find("P2Name").transform.FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[10];
        //Vowel
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("BtnVowel").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[15];
        //Respin
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("BtnRespin").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[16];
        //Random
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("BtnRandom").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[17];
        //Diamond Yetersiz
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt2").GetComponent<Text>().text = "" + SharedCls.LangStr[190];
        // LangStr is indexed directly, so the language table must hold every index used in this
        // method (up to 229) or it throws.
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt3").GetComponent<Text>().text = "" + SharedCls.LangStr[191];
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[19];
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("BtnStore").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[192];
        //Oyun sonu tekrar oyna
        GameObject.Find("GameEnd").transform.FindChild("Top").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[186];
        GameObject.Find("GameEnd").transform.FindChild("Top").FindChild("Board").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[21];
        GameObject.Find("GameEnd").transform.FindChild("BtnNext").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[3];
        // Play count against the 600-game cap that BtnNext and TotalMoneyAnim also use.
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("Title").GetComponent<Text>().text = ObscuredPrefs.GetInt("OynanmaSayisi").ToString() + " / 600";
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item2").FindChild("Title").GetComponent<Text>().text = SharedCls.LangStr[34];
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTitle").GetComponent<Text>().text = SharedCls.LangStr[229];
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("WonMoneyTitle").GetComponent<Text>().text = SharedCls.LangStr[33];
        GameObject.Find("GameEnd").transform.FindChild("BtnHome").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[202];

        //Pas geçme
        GameObject.Find("BottomBar").transform.FindChild("Joker").FindChild("TopJoker").FindChild("Skip").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[36];

        //Rate yazısı
        GameObject.Find("Game").transform.FindChild("RatePopUp").transform.FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[50];
        // LangStr[74] is split at '?' and its two parts are joined with a line break; the '?'
        // itself is dropped. The string must contain a '?', or index [1] throws.
        GameObject.Find("Game").transform.FindChild("RatePopUp").transform.FindChild("Rate").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[74].Split('?')[0] + "\n" + SharedCls.LangStr[74].Split('?')[1];
        //SesGösterme
        Canvas.transform.FindChild("GameSettings").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[147];
        Canvas.transform.FindChild("GameSettings").FindChild("Txt2").GetComponent<Text>().text = "" + SharedCls.LangStr[161];
        Canvas.transform.FindChild("GameSettings").FindChild("Txt3").GetComponent<Text>().text = "" + SharedCls.LangStr[162];
        Canvas.transform.FindChild("GameSettings").FindChild("Txt4").GetComponent<Text>().text = "" + SharedCls.LangStr[4];

        Canvas.transform.FindChild("Store").FindChild("TitleTxt").GetComponent<Text>().text = "" + SharedCls.LangStr[157];

        Canvas.transform.FindChild("BottomBar").FindChild("Joker").FindChild("TopJoker").FindChild("Keyboard").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[2];
        Canvas.transform.FindChild("BottomBar").FindChild("Joker").FindChild("TopJoker").FindChild("Skip").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[36];

        GameObject.Find("Game").transform.FindChild("OyunDavetPopUp").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[23];
        GameObject.Find("Game").transform.FindChild("OyunDavetPopUp").FindChild("BtnOnay").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[223];
        GameObject.Find("Game").transform.FindChild("OyunDavetPopUp").FindChild("BtnRed").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[224];
        GameObject.Find("Game").transform.FindChild("OyunDavetPopUp").FindChild("BtnRedAll").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[220];
    }
    //Harf durumuna göre event tetikleme         
    private void WordStateEvents(int pWordCount)
    {
        // pWordCount is the number of boxes the last letter opened. The score is that count times
        // the slice value; for example, 3 boxes on slice "500" give 1500. int.Parse requires the
        // wheel to be on a numeric slice at this point.
        if (pWordCount > 0)
        {
            //Kelime bulma
            int vWordScore = pWordCount * int.Parse(WheelTrn.WheelSlice);
            if (UserOrder == 1)
            {
                // In vowel mode the player earns nothing and nothing else happens here. Otherwise
                // the player keeps the turn and collects the score.
                if (KeyB.KeyboardStatus != "Vowel")
                {
                    WheelTrn.WheelLock = true;
                    UserMoney1 += vWordScore;
                }
            }
            else
            {
                // The robot keeps its turn after a hit: RobotStart makes it spin again, and then
                // its money is added.
                RobotStart();
                UserMoney2 += vWordScore;
            }

            // Three or more boxes from one letter play the money animation for whoever scored.
            if (pWordCount >= 3)
            {
                if (UserOrder == 1)
                {
                    UserTrueAnim(1);
                }
                else
                {   UserFalseAnim(1);

                }
            }
            // Puts the text board back to the title display after a successful letter.
            TextB.TargetStatus = "Title";
            TextB.StartTitleText();
        }
        else
        {
            //Kelime bulunamadı hatalı
            if (UserOrder == 1)
            {
                // A miss by the player passes the turn to the robot, except in vowel mode, where
                // the player keeps it.
                UserFalseAnim(0);
                if (KeyB.KeyboardStatus != "Vowel")
                {
                    RobotStart();
                    StartCoroutine(RobotWaitAlert(false));
                }
            }
            else
            {
                // A miss by the robot always gives the turn back to the player.
                UserTrueAnim(0);
                PlayerStart();
                StartCoroutine(PlayerWaitAlert(false));
            }
            GameObject.Find("Sound").transform.FindChild("Hata").GetComponent<AudioSource>().Play();

        }
        // Every outcome, hit or miss, restarts the 20-second turn timer.
        TimeB.TimeSecond = 20;
        TimeB.PlayTime();
    }
    //Zamanlarla ilgili event tetiklemesi        
    private void TimeEvents(string param, UnityEngine.Object obj)
    {
        // When time runs out, the bottom bar is reset and the turn goes to the robot whoever was
        // playing, with a fresh 20 seconds and a 3-second alert.
        if (param == "TimeUp")
        {
            BottomBr.Reset();
            RobotStart();
            TimeB.TimeSecond = 20;
            TimeB.PlayTime();
            TextB.AlertTime = 3f;
            TextB.StartAlertText(SharedCls.LangStr[5], true);
            GameObject.Find("Sound").transform.FindChild("Hata").GetComponent<AudioSource>().Play();
            UserFalseAnim(0);
        }
    }
    //Keyboard'dan seçilen tuşun kontrol edilerek oyunda ilgili işlemlerin gerçekleştiği Class
    void KeyEvents(string param, UnityEngine.Object obj)
    {
        //Harfi Yerleştirme
        if (KeyB.KeyboardStatus == "All")
        {
            // Solve mode ("All" status): letters fill the highlighted boxes one by one, Enter
            // submits the answer and Delete steps back.
            GameObject.Find("Sound").transform.FindChild("Button").GetComponent<AudioSource>().Play();
            if (param == "Enter")
            {
                enterbasildi = true;
                // A correct answer ends the round at once through GameEnd(1). A wrong one clears
                // every typed letter and hands the turn to the robot.
                if (CheckWord() == true)
                {
                    //Kazandık
                    GameObject.Find("BottomBar").GetComponent<BottomBar>().KeyboardMove2();
                    StartCoroutine(GameEnd(1));
                }
                else
                {
                    //Boş kareleri temizlemek için 40. kadar for yapıp text'lerin temizlenmesi gerekiyordu
                    for (int i = 0; i < 40; i++)
                    {
                        LBox vKart = TahminHata();
                        if (vKart != null)
                        {
                            vKart.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
                            vKart.transform.FindChild("Txt2").GetComponent<Text>().text = "";
                        }
                    }
                    GameObject.Find("Sound").transform.FindChild("Hata").GetComponent<AudioSource>().Play();
                    //Kaybettik
                    secilen.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
                    secilen.transform.FindChild("Txt2").GetComponent<Text>().text = "";
                    secilen.StopLightLoop();
                    GameObject.Find("BottomBar").GetComponent<BottomBar>().KeyboardMove2();
                    RobotStart();
                    StartCoroutine(RobotWaitAlert(false));
                }
            }
            else if (param == "Delete")
            {
                //Silme
                LBox vTmp = CheckSolveLight();
                // CheckSolveLight gives the box waiting for input. When it is past the first
                // index, CheckSolveLet gives the last box with a visible letter and the "?" moves
                // back there. For example, after typing A and B, Delete turns B's box into "?" and
                // clears the third box.
                if (vTmp != null)
                {
                    if (vTmp.BoxIndex > 1)
                    {
                        LBox vLet = CheckSolveLet();
                        if (vLet != null)
                        {
                            vLet.transform.FindChild("Txt2").GetComponent<Text>().enabled = true;
                            vLet.transform.FindChild("Txt2").GetComponent<Text>().text = "?";
                            vLet.StartLightLoop();
                            secilen = vLet;
                            vTmp.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
                            vTmp.transform.FindChild("Txt2").GetComponent<Text>().text = "";
                            vTmp.StopLightLoop();
                        }
                    }
                }
            }
            else
            {
                //Harf ekleme
                LBox vBox = CheckSolveLight();
                if (vBox != null)
                {
                    vBox.transform.FindChild("Txt2").GetComponent<Text>().enabled = true;
                    vBox.transform.FindChild("Txt2").GetComponent<Text>().text = param;
                    vBox.StopLightLoop();
                }

                // A second search finds the next empty box for the "?". When none is left, the
                // answer is complete and is judged after a 4-second delay.
                vBox = CheckSolveLight();
                if (vBox != null)
                {
                    vBox.transform.FindChild("Txt2").GetComponent<Text>().enabled = true;
                    vBox.transform.FindChild("Txt2").GetComponent<Text>().text = "?";
                    secilen.StopLightLoop();
                    secilen = vBox;
                    vBox.StartLightLoop();
                }
                else
                {
                    if (CheckWord() == true)
                    {
                        // A full and correct answer ends the round through GameEnd(0), which waits
                        // 4 seconds before showing the result.
                        StartCoroutine(GameEnd(0));
                    }
                    else
                    {
                        StartCoroutine(HataGecikme());
                    }
                }
            }
        }
        //Klavyenin filtreleme amaçlı ı/s değiştirildiği yer
        else
        {
            // Any other keyboard mode (consonant or vowel filtering) stops the timer. On the
            // player's turn the keyboard slides away, unless the Random joker sent this event, in
            // which case only its flag is cleared.
            TimeB.StopTime();
            if (UserOrder == 1)
            {
                if (RandomKullandim == false)
                {
                    BottomBr.KeyboardMove2();
                    GameObject.Find("Sound").transform.FindChild("Button").GetComponent<AudioSource>().Play();
                }
                else
                {
                    RandomKullandim = false;
                }
            }

        }
    }

    IEnumerator HataGecikme()
    {
        // The 4-second pause leaves the wrong full answer visible before it is cleared. The
        // cleanup is the same as for a wrong Enter: the typed letters are hidden, the selection is
        // reset and the turn goes to the robot.
        yield return new WaitForSeconds(4f);
        for (int i = 0; i < 40; i++)
        {
            LBox TmpLZ = TahminHata();
            if (TmpLZ != null)
            {
                TmpLZ.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
                TmpLZ.transform.FindChild("Txt2").GetComponent<Text>().text = "";
            }
        }

        GameObject.Find("Sound").transform.FindChild("Hata").GetComponent<AudioSource>().Play();

        secilen.transform.FindChild("Txt2").GetComponent<Text>().enabled = false;
        secilen.transform.FindChild("Txt2").GetComponent<Text>().text = "";
        secilen.StopLightLoop();
        GameObject.Find("BottomBar").GetComponent<BottomBar>().KeyboardMove2();
        RobotStart();
        StartCoroutine(RobotWaitAlert(false));
    }
    //Dönen Çark'ın eventlerinin kontrol edildiği Class
    private void WheelEvents(string param, UnityEngine.Object obj)
    {
        // TurnStop arrives when the wheel settles. Numeric slices take the first branch; Joker,
        // Bankrupt, Lucky and Pass each have their own branch, and any other non-numeric slice
        // falls into the last branch, the one used for Pass.
        if (param == "TurnStop")
        {
            if (WheelTrn.WheelSlice != "Joker" && WheelTrn.WheelSlice != "Bankrupt" && WheelTrn.WheelSlice != "Pass" && WheelTrn.WheelSlice != "Lucky")
            {
                if (UserOrder == 1)
                {
                    // These checks run against the table's open rates before the player guesses.
                    // At 100 or more, the matching jokers are set to 0 on the bottom bar: keyboard
                    // lock and random for words, vowel for vowels, and all four when both rates
                    // are full.
                    if (TopQT.WordOpenRate >= 100)
                    {
                        GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Joker").FindChild("TopJoker").FindChild("KeyboardKilit").gameObject.SetActive(true);
                        BottomBr.SetRandom(0);
                    }
                    if (TopQT.VowelOpenRate >= 100)
                    {
                        BottomBr.SetVowel(0);
                    }

                    if (TopQT.WordOpenRate >= 100 && TopQT.VowelOpenRate >= 100)
                    {
                        BottomBr.SetJoker(0);
                        BottomBr.SetRandom(0);
                        BottomBr.SetVowel(0);
                        BottomBr.SetRespin(0);
                    }
                    // The player gets a fresh 20-second timer to pick a letter for this slice.
                    BottomBr.WheelMove2();
                    TimeB.TimeSecond = 20;
                    TimeB.PlayTime();
                    WheelTrn.WheelLock = false;
                }
                else
                {
                    // On the robot's turn the robot picks its letter, and the result comes back
                    // through WordStateEvents.
                    Robot.RobotLetter();
                }

                // The 5000 slice also plays the joker sound and the money animation for whoever
                // spun it.
                if (WheelTrn.WheelSlice == "5000")
                {
                    GameObject.Find("Sound").transform.FindChild("Joker").GetComponent<AudioSource>().Play();
                    if (UserOrder == 1)
                    {
                        UserTrueAnim(1);
                    }
                    else
                    {
                        UserFalseAnim(1);
                    }
                }

                TextB.AlertTime = 2f;
                TextB.StartAlertText("$" + WheelTrn.WheelSlice, false);
            }
            else
            {

                //Joker
                if (WheelTrn.WheelSlice == "Joker")
                {
                    // A Joker slice on the player's turn adds a joker and keeps the turn with a
                    // wait alert. On the robot's turn the robot gains a joker and spins again.
                    if (UserOrder == 1)
                    {
                        UserTrueAnim(2);
                        WheelTrn.WheelLock = true;
                        UserJoker1++;
                        TextB.AlertTime = 2f;
                        TextB.StartAlertText("" + SharedCls.LangStr[9], true);
                        StartCoroutine(PlayerWaitAlert(false));
                    }
                    else
                    {
                        UserFalseAnim(2);
                        RobotStart();
                        UserJoker2++;
                        StartCoroutine(RobotWaitAlert(false));
                        TextB.AlertTime = 2f;
                        TextB.StartAlertText("JOKER", false);
                    }
                    GameObject.Find("Sound").transform.FindChild("Joker").GetComponent<AudioSource>().Play();
                }
                //Bankrupt
                else if (WheelTrn.WheelSlice == "Bankrupt")
                {
                    TextB.AlertTime = 2f;
                    TextB.StartAlertText("" + SharedCls.LangStr[11], false);

                    // A player's Bankrupt does not touch money here; the player keeps control with
                    // a fresh timer, and the money is zeroed in BtnSkip if the player skips while
                    // the wheel still shows Bankrupt.
                    if (UserOrder == 1)
                    {
                        UserFalseAnim(0);
                        BottomBr.WheelMove2();
                        TimeB.TimeSecond = 20;
                        TimeB.PlayTime();
                        WheelTrn.WheelLock = false;
                    }
                    else
                    {
                        UserTrueAnim(0);
                        // The robot spends a joker to keep its money if it has one; otherwise its
                        // money is set to zero. The turn passes to the player in both cases.
                        if (UserJoker2 > 0)
                        {
                            UserJoker2--;
                            PlayerStart();
                            StartCoroutine(PlayerWaitAlert(false));
                        }
                        else
                        {
                            UserMoney2 = 0;
                            PlayerStart();
                            StartCoroutine(PlayerWaitAlert(false));
                        }
                    }
                    GameObject.Find("Sound").transform.FindChild("Pass").GetComponent<AudioSource>().Play();
                }
                //Lucky
                else if (WheelTrn.WheelSlice == "Lucky")
                {
                    if (UserOrder == 1)
                    {
                        // StopAllCoroutines cancels every pending coroutine on this component,
                        // such as wait alerts or a scheduled wrong-answer cleanup, before the
                        // Lucky popup opens.
                        StopAllCoroutines();
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            SharedCls.googleAnalytics.LogEvent("Game", "Lucky", "", 1);
                        }
                        // Resets the popup for a new Lucky round: the green button is usable again
                        // and the three glow objects are hidden.
                        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("BtnGreen").GetComponent<Button>().interactable = true;
                        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("Parla1").gameObject.SetActive(false);
                        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("Parla2").gameObject.SetActive(false);
                        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("Parla3").gameObject.SetActive(false);
                        PopUpGel(GameObject.Find("Game").transform.FindChild("LuckyPopUp").gameObject);

                        WheelTrn.WheelLock = false;
                        LuckyDurum = true;
                        UserTrueAnim(2);
                        TextB.AlertTime = 2f;
                        TextB.StartAlertText(SharedCls.LangStr[73], true);
                        BtnYesil = false;
                        // LuckySay starts the slots by itself after 4 seconds if the player has
                        // not pressed the green button. The timer is stopped until BtnCollect
                        // resumes it.
                        StartCoroutine(LuckySay());
                        StartCoroutine(PlayerWaitAlert(false));
                        TimeB.StopTime();
                    }
                    else
                    {
                        UserFalseAnim(2);
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            SharedCls.googleAnalytics.LogEvent("Game", "LuckyRobot", "", 1);
                        }
                        // The robot gets no popup; BtnLucky spins the slots at once, and LuckyAnim
                        // ends with BtnCollect, which gives the turn back to the robot.
                        LuckyDurum = true;
                        StartCoroutine(RobotWaitAlert(false));
                        BtnLucky();
                        TextB.AlertTime = 2f;
                        TextB.StartAlertText("LUCKY", false);

                        TimeB.StopTime();
                    }
                    GameObject.Find("Sound").transform.FindChild("Joker").GetComponent<AudioSource>().Play();
                }
                else
                {
                    // Pass slice: the player keeps control with a fresh timer, while a robot pass
                    // hands the turn to the player.
                    if (UserOrder == 1)
                    {
                        UserFalseAnim(0);
                        BottomBr.WheelMove2();
                        TimeB.TimeSecond = 20;
                        TimeB.PlayTime();
                        WheelTrn.WheelLock = false;
                    }
                    else
                    {
                        UserTrueAnim(0);
                        PlayerStart();
                        StartCoroutine(PlayerWaitAlert(false));
                    }

                    TextB.AlertTime = 2f;
                    TextB.StartAlertText("" + SharedCls.LangStr[12], false);
                    GameObject.Find("Sound").transform.FindChild("Pass").GetComponent<AudioSource>().Play();
                }
            }
        }
        else if (param == "Turn")
        {
            // The wheel has started spinning: the timer stops, and the spin tutorial animation is
            // switched off while the tutorial counter is 0 or less.
            if (SharedCls.GameTutorial <= 0)
            {
                GameObject.Find("Tutorial").GetComponent<Animator>().SetBool("Tutorial1", false);
            }
            TimeB.StopTime();
        }
    }

    IEnumerator LuckySay()
    {
        // Four seconds after the Lucky popup opens, the slots start on their own unless BtnLucky
        // already started them.
        yield return new WaitForSeconds(4f);
        if (BtnYesil == false)
        {
            StartCoroutine(LuckyAnim());
        }
    }

    IEnumerator LuckyPopUpSay()
    {
        // Four seconds after the slot result, the reward is collected automatically.
        yield return new WaitForSeconds(4f);
        BtnCollect();
    }

    public void RobotStart()
    {
        // Hands the turn to the robot: its bar is lit and Robot.RobotWheel is called. Calling this
        // again during the robot's turn makes the robot spin again.
        WheelTrn.WheelLock = false;
        UserOrder = 2;
        Robot.RobotWheel();
        GameObject.Find("P1MoneyBar").GetComponent<Animator>().SetBool("Light", false);
        GameObject.Find("P2MoneyBar").GetComponent<Animator>().SetBool("Light", true);
        if (KlavyeTut != null)
        {
            Destroy(KlavyeTut);
        }
        if (SkipTut != null)
        {
            Destroy(SkipTut);
        }
    }

    public void PlayerStart()
    {
        // Hands the turn to the player and lights the P1 bar. Both turn switches destroy any
        // tutorial hints that are left.
        UserOrder = 1;
        WheelTrn.WheelLock = true;
        GameObject.Find("P1MoneyBar").GetComponent<Animator>().SetBool("Light", true);
        GameObject.Find("P2MoneyBar").GetComponent<Animator>().SetBool("Light", false);
        if (KlavyeTut != null)
        {
            Destroy(KlavyeTut);
        }
        if (SkipTut != null)
        {
            Destroy(SkipTut);
        }
    }

    public void BtnSolve()
    {
        // Enters solve mode: the timer stops and the first empty answer box gets the "?" and the
        // blinking light.
        TimeB.StopTime();
        LBox vKart = CheckSolveLight();
        if (vKart != null)
        {
            vKart.transform.FindChild("Txt2").GetComponent<Text>().enabled = true;
            vKart.transform.FindChild("Txt2").GetComponent<Text>().text = "?";
            secilen = vKart;
            vKart.StartLightLoop();
        }
    }

    private LBox CheckSolveLight()
    {
        // Scans LBox1 to LBox40 in order and returns the first unopened yellow box that is still
        // empty (hidden text or "?"). It returns null once every answer box holds a letter.
        for (int i = 0; i < 40; i++)
        {
            LBox vBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>();
            Text vTxt = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).FindChild("Txt2").GetComponent<Text>();
            if (vBox.YellowBox == true && vBox.OpenBox == false)
            {
                if (vTxt.text == "?" || vTxt.enabled == false)
                {

                    return vBox;
                }
            }
        }
        return null;
    }

    private LBox TahminHata()
    {
        // Returns the first unopened yellow box whose typed text is visible, or null when none is
        // left. Callers hide each result so the next call moves on.
        for (int i = 0; i < 40; i++)
        {
            LBox vBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>();
            Text vTxt = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).FindChild("Txt2").GetComponent<Text>();
            if (vBox.YellowBox == true && vBox.OpenBox == false && vTxt.enabled == true)
            {
                return vBox;
            }
        }
        return null;
    }

    private LBox CheckSolveLet()
    {
        // Unlike the other scans, this one ignores the box flags and keeps overwriting vBox, so it
        // returns the last of the 40 boxes whose text is visible and not "?", or null when there
        // is none.
        LBox vBox = null;
        for (int i = 0; i < 40; i++)
        {
            LBox vTmpBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>();
            Text vTxt = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).FindChild("Txt2").GetComponent<Text>();

            if (vTxt.enabled == true && vTxt.text != "?")
            {
                vBox = vTmpBox;
            }
        }
        return vBox;
    }

    private bool CheckWord()
    {
        // The answer counts as correct when every unopened yellow box's typed text equals its
        // answer text exactly, case included. Boxes that are already open are skipped, so a table
        // with no unopened yellow boxes returns true.
        for (int i = 0; i < 40; i++)
        {
            LBox vBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>();
            Text vTxt = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).FindChild("Txt2").GetComponent<Text>();

            if (vBox.YellowBox == true && vBox.OpenBox == false)
            {
                if (vBox.Text != vTxt.text)
                {

                    return false;
                }
            }
        }
        return true;
    }

    private void OpenAllBox()
    {
        // Marks every yellow box as open and writes the typed text plus " 1" into its answer.
        // Because CheckWord skips open boxes, it returns true afterwards, which is how BtnKazan
        // forces a win.
        for (int i = 0; i < 40; i++)
        {
            LBox vBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>();
            Text vTxt = GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).FindChild("Txt2").GetComponent<Text>();

            if (vBox.YellowBox == true)
            {
                vBox.OpenBox = true;
                vBox.Text = vTxt.text + " 1";
            }
        }
    }

    IEnumerator RobotWaitAlert(bool pJoker)
    {
        // With pJoker the joker message is shown first, for 2 seconds in total before the turn
        // message; without it the delay is 1 second. LangStr[7] has "{0}" replaced by "Robotic"
        // and is uppercased.
        if (pJoker == true)
        {
            TextB.AlertTime = 2f;
            TextB.StartAlertText("" + SharedCls.LangStr[13], true);
            yield return new WaitForSeconds(1f);
        }
        yield return new WaitForSeconds(1f);
        TextB.AlertTime = 2f;
        TextB.StartAlertText(SharedCls.LangStr[7].Replace("{0}", "Robotic").ToUpper(), true);
        TimeB.TimeSecond = 20;
        // The timer is reset to 20 seconds in both cases but only started when no Lucky round is
        // running; BtnCollect starts it later.
        if (LuckyDurum == false)
        {
            TimeB.PlayTime();
        }
    }

    IEnumerator PlayerWaitAlert(bool pJoker)
    {
        // Player version of RobotWaitAlert, with the same timing and the same Lucky rule, showing
        // LangStr[8] as the turn message.
        if (pJoker == true)
        {
            TextB.AlertTime = 2f;
            TextB.StartAlertText("" + SharedCls.LangStr[13], true);
            yield return new WaitForSeconds(1f);
        }
        yield return new WaitForSeconds(1f);
        TextB.AlertTime = 2f;
        TextB.StartAlertText("" + SharedCls.LangStr[8], true);
        TimeB.TimeSecond = 20;
        if (LuckyDurum == false)
        {
            TimeB.PlayTime();
        }
    }
    //User True Anim
    private void UserTrueAnim(int pType)
    {
        // pType selects the player's avatar animation (0 true, 1 money, 2 cool), while the robot's
        // avatar always plays the false animation. Other values animate only the robot.
        if (pType == 0)
        {
            GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().TrueAnim();
        }
        else if (pType == 1)
        {
            GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().MoneyAnim();
        }
        else if (pType == 2)
        {
            GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().CoolAnim();
        }
        GameObject.Find("P2Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().FalseAnim();

    }
    //User False Anim
    private void UserFalseAnim(int pType)
    {
        // Mirror of UserTrueAnim: the player's avatar plays the false animation, and pType selects
        // the robot's animation.
        GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().FalseAnim();
        if (pType == 0)
        {
            GameObject.Find("P2Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().TrueAnim();
        }
        else if (pType == 1)
        {
            GameObject.Find("P2Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().MoneyAnim();
        }
        else if (pType == 2)
        {
            GameObject.Find("P2Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().CoolAnim();
        }

    }
    //Game End
    IEnumerator GameEnd(int s)
    {
        // s = 1 judges the result at once (Enter, BtnKaybet, BtnKazan). s = 0 comes after an
        // auto-completed answer and waits 4 seconds. The play counter is incremented before either
        // path, so every call counts as a game.
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("MoneyBar").GetComponent<Animator>().Play("MoneyBar");
        GameObject.Find("Game").transform.FindChild("BottomBar").FindChild("Wheel").gameObject.active = false;
        TimeB.StopTime();
        ObscuredPrefs.SetInt("OynanmaSayisi", ObscuredPrefs.GetInt("OynanmaSayisi") + 1);
        if (s == 0)
        {
            yield return new WaitForSeconds(4f);
        }
        // A GameEnd(0) whose answer was already submitted with Enter does nothing after the
        // increment and the wait.
        if (s == 1 || enterbasildi == false)
        {
            
            if (CheckWord() == true)
            {
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTxt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");
                // Every full 3000 of carried GemMoney plus round money is worth one gem. For
                // example, 1200 + 5000 = 6200 gives 2 gems, stored in YedekGem, and
                // TotalWonMoneyAnim later saves the 200 remainder. Below 3000, no gem is added and
                // YedekGem keeps its old value.
                if (SharedCls.GemMoney + UserMoney1 >= 3000)
                {
                    ObscuredPrefs.SetInt("YedekGem", (SharedCls.GemMoney + UserMoney1) / 3000);
                    SharedCls.Gem += (SharedCls.GemMoney + UserMoney1) / 3000;
                    ObscuredPrefs.SetInt("Gem", SharedCls.Gem);

                }

                GameObject.Find("Confetti").GetComponent<ConfettiManager>().StartConfetti = true;
                GameObject.Find("Sound").transform.FindChild("Win").GetComponent<AudioSource>().Play();
                BottomBr.KeyboardMove2();
                GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Avatars>().enabled = false;
                GameObject.Find("P1Monitor").transform.FindChild("Avatar").GetComponent<Animator>().Play("AvCool");
                GameObject.Find("Wheel").SetActive(false);

                // The lifetime money total grows by the round money, and on Android, after a
                // Google Play login, the new total is reported to the leaderboard.
                ObscuredPrefs.SetInt("ToplamPara", ObscuredPrefs.GetInt("ToplamPara") + UserMoney1);
                if (SharedCls.GPLoginDurumu == true)
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        Social.ReportScore(ObscuredPrefs.GetInt("ToplamPara"), "LEADERBOARD_ID_PLACEHOLDER", (bool success) => { });
                    }
                }
                // Six seconds of confetti and the win animation before the result panel opens.
                yield return new WaitForSeconds(6f);
            }
            // CheckWord runs a second time to pick the win or loss panel. The typed letters have
            // not changed since the first check, so it gives the same result.
            if (CheckWord() == true)
            {
                Destroy(GameObject.Find("Confetti"));
                ObscuredPrefs.SetInt("GalibiyetOrani", ObscuredPrefs.GetInt("GalibiyetOrani") + 1);
                if (Application.platform == RuntimePlatform.Android)
                {
                    SharedCls.googleAnalytics.LogEvent("Score", SharedCls.UEmail, "" + SharedCls.PlayPackIndex + " : " + SharedCls.PlayPackQuestIndex, UserMoney1);
                }
                GameObject.Find("GameEnd").transform.FindChild("Top").FindChild("Board").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[21];

                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("Title").GetComponent<Text>().text = ObscuredPrefs.GetInt("OynanmaSayisi").ToString() + "/ 600";
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Progress").GetComponent<Image>().fillAmount = 0;
                GameObject.Find("GameEnd").GetComponent<Animator>().Play("GameEnd");
                // The third field of the pack data string is the current PlayPackData's third
                // field plus ":" plus the quest index, or just the quest index when there is no
                // pack data.
                string TmpPackData = string.Empty;
                if (SharedCls.PlayPackData != string.Empty)
                {
                    TmpPackData = SharedCls.PlayPackData.Split('|')[2] + ":" + SharedCls.PlayPackQuestIndex;
                }
                else
                {
                    TmpPackData = SharedCls.PlayPackQuestIndex.ToString();
                }

                // Pack record format: "questCount|money|questInfo|wins:losses". For example, quest
                // 4 of 10 with 2000 saved, 3000 won and a 2:1 record is stored as
                // "5|5000|...|3:1". The quest count stops growing once it reaches PlayMaxQuest.
                if (SharedCls.PlayQuestCount != SharedCls.PlayMaxQuest)
                {
                    PlayerPrefs.SetString("PackData" + SharedCls.PlayPackIndex, (SharedCls.PlayQuestCount + 1).ToString() + "|" + (UserMoney1 + SharedCls.GetPackMoney()) + "|" + TmpPackData + "|" + (SharedCls.GetPackGalibiyet() + 1) + ":" + SharedCls.GetPackMalubiyet());
                }
                else
                {
                    PlayerPrefs.SetString("PackData" + SharedCls.PlayPackIndex, SharedCls.PlayQuestCount.ToString() + "|" + (UserMoney1 + SharedCls.GetPackMoney()) + "|" + TmpPackData + "|" + (SharedCls.GetPackGalibiyet() + 1) + ":" + SharedCls.GetPackMalubiyet());
                }

                StartCoroutine(TotalMoneyAnim(true));

                if (Application.platform == RuntimePlatform.Android)
                {
                    SharedCls.googleAnalytics.LogEvent("Game", "Score", UserMoney1.ToString(), 1);
                }

                // The robot level goes up after a player win and down after a loss, kept within 1
                // to 10 and saved for later rounds.
                if (Robot.RobotLevel < 10)
                {
                    Robot.RobotLevel++;
                    PlayerPrefs.SetInt("RobotLevel", Robot.RobotLevel);
                }

                // Scores are posted only for a Facebook-linked player: type 0 for pack money and
                // type 1 for the win count; the loss path sends type 2.
                if (SharedCls.FaceId != string.Empty)
                {
                    StartCoroutine(KayitWeb(SharedCls.UEmail, SharedCls.FaceId, UserMoney1 + SharedCls.GetPackMoney(), SharedCls.PlayPackIndex, 0, ""));
                    StartCoroutine(KayitWeb(SharedCls.UEmail, SharedCls.FaceId, ObscuredPrefs.GetInt("GalibiyetOrani"), SharedCls.PlayPackIndex, 1, ""));
                }
            }
            else
            {
                ObscuredPrefs.SetInt("KaybetmeOrani", ObscuredPrefs.GetInt("KaybetmeOrani") + 1);
                GameObject.Find("GameEnd").transform.FindChild("Top").FindChild("Board").FindChild("Txt").GetComponent<Text>().text = "" + SharedCls.LangStr[28];
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("Title").GetComponent<Text>().text = ObscuredPrefs.GetInt("OynanmaSayisi").ToString() + "/ 600";
                // On a loss the gem bar shows the carried GemMoney as a fraction of 3000, and no
                // money is converted.
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Progress").GetComponent<Image>().fillAmount = SharedCls.GemMoney / 3000f;
                GameObject.Find("GameEnd").GetComponent<Animator>().Play("GameEnd");

                // The money animation is skipped when PlayQuestCount is 0. The pack record always
                // counts this quest and one more loss.
                if (SharedCls.PlayQuestCount == 0)
                {
                }
                else
                {
                    StartCoroutine(TotalMoneyAnim(false));
                }
                string TmpPackData = string.Empty;
                if (SharedCls.PlayPackData != string.Empty)
                {
                    TmpPackData = SharedCls.PlayPackData.Split('|')[2] + ":" + SharedCls.PlayPackQuestIndex;
                }
                else
                {
                    TmpPackData = SharedCls.PlayPackQuestIndex.ToString();
                }

                PlayerPrefs.SetString("PackData" + SharedCls.PlayPackIndex, (SharedCls.PlayQuestCount + 1).ToString() + "|" + SharedCls.GetPackMoney() + "|" + TmpPackData + "|" + SharedCls.GetPackGalibiyet() + ":" + (SharedCls.GetPackMalubiyet() + 1));

                GameObject.Find("GameEnd").GetComponent<Animator>().Play("GameEnd");
                GameObject.Find("Sound").transform.FindChild("Lose").GetComponent<AudioSource>().Play();

                if (Robot.RobotLevel > 1)
                {
                    Robot.RobotLevel--;
                    PlayerPrefs.SetInt("RobotLevel", Robot.RobotLevel);
                }

                if (SharedCls.FaceId != string.Empty)
                {
                    StartCoroutine(KayitWeb(SharedCls.UEmail, SharedCls.FaceId, ObscuredPrefs.GetInt("KaybetmeOrani"), SharedCls.PlayPackIndex, 2, ""));
                }

            }
        }
    }

    public void TotalMoneyOynat(bool pBool)
    {
        StartCoroutine(TotalMoneyAnim(pBool));
    }
    IEnumerator TotalMoneyAnim(bool Kazandim)
    {

        // The bar fills towards plays/600, clamped to 1; for example, 300 plays give 0.5. Each
        // step adds 0.001 every 0.01 seconds, and overshoot is set back to the target, so the !=
        // loop always ends.
        float OlmasiGerekenKonum = Mathf.Clamp01(ObscuredPrefs.GetInt("OynanmaSayisi") / 600f);
        while (OlmasiGerekenKonum != GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("ImgDoluBar").GetComponent<Image>().fillAmount)
        {
            GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("ImgDoluBar").GetComponent<Image>().fillAmount += .001f;
            if (GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("ImgDoluBar").GetComponent<Image>().fillAmount > OlmasiGerekenKonum)
            {
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item1").FindChild("ImgDoluBar").GetComponent<Image>().fillAmount = OlmasiGerekenKonum;
            }
            yield return new WaitForSeconds(.01f);
        }

        // Below 500 the total is shown at once. Otherwise it counts up in steps of 500 and
        // finishes on the exact value; for 1750 it shows 500 to 2000 and then 1750. The "{0:0,0}"
        // format adds group separators and shows at least two digits.
        if (ObscuredPrefs.GetInt("ToplamPara") < 500)
        {
            GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text = "$" + string.Format("{0:0,0}", (ObscuredPrefs.GetInt("ToplamPara")));
        }
        else
        {
            int GosterilecekPara = 0;
            for (int i = 0; i < ObscuredPrefs.GetInt("ToplamPara"); i += 500)
            {
                GosterilecekPara += 500;
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text = "$" + string.Format("{0:0,0}", (GosterilecekPara));
                yield return new WaitForSeconds(.0001f);
            }
            GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("Item2").FindChild("Value").GetComponent<Text>().text = "$" + string.Format("{0:0,0}", (ObscuredPrefs.GetInt("ToplamPara")));
        }
        // The money animation chains into TotalWonMoneyAnim, which converts money to gems only
        // after a win.
        StartCoroutine(TotalWonMoneyAnim(Kazandim));
        yield return null;
    }

    //Total Gems Anim
    IEnumerator TotalGemsAnim(bool Kazandim)
    {
        // Shows the gem count from before this round and then counts the label up once for each
        // gem in YedekGem, 0.05 seconds apart, before chaining to the money animation.
        int GosterilecekPara = 0;

        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTxt").GetComponent<Text>().text = (SharedCls.Gem - ObscuredPrefs.GetInt("YedekGem")).ToString();
        for (int i = 0; i < ObscuredPrefs.GetInt("YedekGem"); i++)
        {
            GosterilecekPara++;
            GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTxt").GetComponent<Text>().text = GosterilecekPara + "";
            yield return new WaitForSeconds(.05f);
        }
        StartCoroutine(TotalWonMoneyAnim(Kazandim));
        yield return null;
    }

    //Total Won Money ANim
    IEnumerator TotalWonMoneyAnim(bool Kazandim)
    {
        // After a win, the money counts down by 30 per tick while the gem bar gains 0.01, so 100
        // ticks (3000 money) fill the bar, add one to the gem label and fire Patlat. GemTxt must
        // hold a number, which GameEnd sets.
        if (Kazandim)
        {
            float GemMoney = SharedCls.GemMoney + UserMoney1;
            int temp = (SharedCls.GemMoney + UserMoney1);
            int sayi = temp / 3000;
            int KaybediyorKanka = 3000 * sayi;
            int KalmasiGerekenMiktar = temp - KaybediyorKanka;
            while (GemMoney > 0)
            {
                GemMoney -= 30;
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("MoneyTxt").GetComponent<Text>().text = "$" + string.Format("{0:0,0}", (GemMoney));
                GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Progress").GetComponent<Image>().fillAmount += (.01f);
                if (GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Progress").GetComponent<Image>().fillAmount >= 1)
                {
                    GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTxt").GetComponent<Text>().text = (int.Parse(GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemTxt").GetComponent<Text>().text) + 1).ToString();
                    GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Progress").GetComponent<Image>().fillAmount = 0f;
                    Patlat();
                }
                yield return new WaitForSeconds(.01f);
            }
            GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("MoneyTxt").GetComponent<Text>().text = "$0";
            // Only the part below 3000 carries over; for 6200 the stored GemMoney is 200, since
            // the full thousands were already paid out as gems in GameEnd.
            ObscuredPrefs.SetInt("GemMoney", KalmasiGerekenMiktar);

        }
        yield return null;
    }

    private string RandomCons()
    {
        // Integer Random.Range excludes its upper bound, so the candidates are LBox1 to LBox39.
        // The method calls itself until it draws an unopened yellow box whose answer is not a
        // vowel.
        LBox TmpBox = GameObject.Find("TopQTable").transform.FindChild("LBox" + UnityEngine.Random.Range(1, 40)).GetComponent<LBox>();
        if (TmpBox.YellowBox == true && TmpBox.OpenBox == false)
        {
            if (KeyB.VowelCheck(TmpBox.Text) == false)
            {
                return TmpBox.Text;
            }
        }

        return RandomCons();
    }

    public void BtnHome()
    {
        // Shows an ad first, then either the rating popup or a return to the entry scene. With the
        // threshold at 3, the popup appears on the fourth call, the threshold becomes 5 and the
        // popup appears once more when the counter reaches 5; after that the counter stays above
        // 5.
        GameObject.Find("NAds").GetComponent<NAds>().ShowAdsCount();
        if (ObscuredPrefs.GetInt("RateKontrol") == 0)
        {
            if (ObscuredPrefs.GetInt("RateGirisKontrol") == ObscuredPrefs.GetInt("RateIstenilen"))
            {
                ObscuredPrefs.SetInt("RateIstenilen", 5);
                ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
                PopUpGel(Canvas.transform.FindChild("RatePopUp").gameObject);
            }
            else
            {
                ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
                // State 0 tells the entry scene which screen to open. BtnNext sets 1 instead.
                SharedCls.PackageScreenState = 0;
                GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
                Application.LoadLevel("GirisEkran");
            }
        }
        else
        {
            ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
            SharedCls.PackageScreenState = 0;
            GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
            Application.LoadLevel("GirisEkran");
        }
    }

    public void BtnNext()
    {
        GameObject.Find("NAds").GetComponent<NAds>().ShowAdsCount();
        // Same flow as BtnHome but with PackageScreenState 1. Once 600 games have been played, it
        // behaves exactly like BtnHome.
        if (ObscuredPrefs.GetInt("OynanmaSayisi") < 600)
        {
            if (ObscuredPrefs.GetInt("RateKontrol") == 0)
            {
                if (ObscuredPrefs.GetInt("RateGirisKontrol") == ObscuredPrefs.GetInt("RateIstenilen"))
                {
                    ObscuredPrefs.SetInt("RateIstenilen", 5);
                    ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
                    PopUpGel(Canvas.transform.FindChild("RatePopUp").gameObject);
                }
                else
                {
                    ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
                    SharedCls.PackageScreenState = 1;
                    GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
                    Application.LoadLevel("GirisEkran");
                }
            }
            else
            {
                ObscuredPrefs.SetInt("RateGirisKontrol", ObscuredPrefs.GetInt("RateGirisKontrol") + 1);
                SharedCls.PackageScreenState = 1;
                GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
                Application.LoadLevel("GirisEkran");
            }
        }
        else
        {
            BtnHome();
        }

    }

    public void BtnVowel()
    {
        // Payment order: owned stock or unlimited mode first, then 2 gems only when no stock is
        // left, otherwise the diamond popup with the timer stopped. The player keeps the turn.
        if (VowelJoker > 0 || SinirsizJoker == true)
        {
            BottomBr.JokerMove2(2);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;
            if (SinirsizJoker == false)
            {
                VowelJoker--;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                if (SinirsizJoker == false)
                {
                    SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Vowel", 1);
                }
            }
        }
        else if (SharedCls.Gem >= 2 && VowelJoker < 1)
        {
            BottomBr.JokerMove2(2);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;
            SharedCls.Gem -= 2;
            ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
            GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Vowel", 1);
            }
        }
        else
        {
            TimeB.StopTime();
            PopUpGel(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        }

    }

    public void BtnStoreGel()
    {
        // Restarts the store group, swaps the diamond popup for the store and hides the plain
        // backdrop after 0.4 seconds.
        StoreGrp = GameObject.Find("StoreGrp");
        StoreGrp.SetActive(false);
        StoreGrp.SetActive(true);
        PopUpGit(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        PopUpGel(Canvas.transform.FindChild("Store").gameObject);
        StartCoroutine(BgSay());
    }

    //Joker Button
    public void BtnJoker()
    {
        // The Joker button hands the turn to the robot. It costs one owned joker, or one gem when
        // none is owned, and opens the diamond popup when neither is available.
        if (UserJoker1 > 0 || SinirsizJoker == true)
        {
            BottomBr.JokerMove2(3);
            RobotStart();
            StartCoroutine(RobotWaitAlert(false));
            if (SinirsizJoker == false)
            {
                UserJoker1--;
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Joker", 1);
            }
        }
        else if (SharedCls.Gem >= 1 && UserJoker1 < 1)
        {
            BottomBr.JokerMove2(3);
            RobotStart();
            StartCoroutine(RobotWaitAlert(false));
            SharedCls.Gem -= 1;
            ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
            GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Joker", 1);
            }
        }
        else
        {
            TimeB.StopTime();
            PopUpGel(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        }
    }

    //Respin Button
    public void BtnRespin()
    {
        // Respin keeps the player's turn with a new wait alert. It costs one owned respin or 2
        // gems.
        if (ReSpinJoker > 0 || SinirsizJoker == true)
        {
            BottomBr.JokerMove2(3);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;

            if (SinirsizJoker == false)
            {
                ReSpinJoker--;
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "ReSpin", 1);
            }
        }
        else if (SharedCls.Gem >= 2 && ReSpinJoker < 1)
        {
            BottomBr.JokerMove2(3);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;
            SharedCls.Gem -= 2;
            ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
            GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "ReSpin", 1);
            }
        }
        else
        {
            TimeB.StopTime();
            PopUpGel(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        }
    }

    //Random Button
    public void BtnRandom()
    {
        // Switches the keyboard to consonant mode and feeds TopQT a hidden consonant from
        // RandomCons as if the player had picked it. It costs one owned random joker or 3 gems.
        if (RandomJoker > 0 || SinirsizJoker == true)
        {
            RandomKullandim = true;

            KeyB.KeyboardStatus = "Cons";
            TopQT.KeyEvent(RandomCons(), null);
            BottomBr.JokerMove2(3);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;
            if (SinirsizJoker == false)
            {
                RandomJoker--;
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Random", 1);
            }
        }
        else if (SharedCls.Gem >= 3 && RandomJoker < 1)
        {
            RandomKullandim = true;
            KeyB.KeyboardStatus = "Cons";
            TopQT.KeyEvent(RandomCons(), null);
            BottomBr.JokerMove2(3);
            StartCoroutine(PlayerWaitAlert(false));
            WheelTrn.WheelLock = true;
            SharedCls.Gem -= 3;
            ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
            GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");

            if (Application.platform == RuntimePlatform.Android)
            {
                SharedCls.googleAnalytics.LogEvent("Game", SharedCls.UEmail, "Random", 1);
            }
        }
        else
        {
            TimeB.StopTime();
            PopUpGel(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        }
    }

    public void BtnSkip()
    {
        // Skipping while the wheel still shows Bankrupt is where the player's money is zeroed. The
        // turn then goes to the robot in both cases.
        if (WheelTrn.WheelSlice == "Bankrupt")
        {
            UserMoney1 = 0;
            RobotStart();
            StartCoroutine(RobotWaitAlert(false));
        }
        else
        {
            RobotStart();
            StartCoroutine(RobotWaitAlert(false));
        }
        BottomBr.Reset();
    }

    public void BtnPopUp1Close()
    {
        // Closing the diamond popup gives the player a fresh 20-second timer.
        TimeB.TimeSecond = 20;
        TimeB.PlayTime();
        PopUpGit(Canvas.transform.FindChild("DiamondPopUp").gameObject);
    }

    public void BtnPopUp2Close()
    {
        PopUpGit(Canvas.transform.FindChild("RatePopUp").gameObject);
        StartCoroutine(BgSay());
    }
    public void BtnOyla()
    {
        // RateKontrol = 1 stops the rating prompt in BtnHome and BtnNext, and the app's store page
        // is opened.
        ObscuredPrefs.SetInt("RateKontrol", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.happywheels");
        BtnPopUp2Close();
    }

    public void Patlat()
    {
        // Gem burst effect fired by TotalWonMoneyAnim each time the gem bar fills: the gem image,
        // its fade, its sound and the particle system are switched on.
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Gem2").gameObject.SetActive(true);
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Gem2").GetComponent<Image>().enabled = true;
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Gem2").GetComponent<FadeOut>().baslat();
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").FindChild("Gem2").GetComponent<AudioSource>().Play();
        GameObject.Find("GameEnd").transform.FindChild("Middle").FindChild("GemBar").transform.FindChild("Particle System").gameObject.SetActive(true);
    }

    public void BtnKaybet()
    {
        // Judges the board as it stands, so an unsolved puzzle takes the loss path.
        StartCoroutine(GameEnd(1));
    }

    public void BtnKazan(int pInt)
    {
        // Opening all boxes makes CheckWord true, so GameEnd takes the win path with pInt as round
        // money. GemMoney is set to 1 before the gem conversion.
        OpenAllBox();
        UserMoney1 = pInt;
        SharedCls.GemMoney = 1;
        this.StartCoroutine(GameEnd(1));
    }

    IEnumerator KayitWeb(string pEmail, string pFaceId, int pScore, int pLevel, int pPuanTip, string pName)
    {
        // Nothing is sent once the cheat panel has been opened in this scene. The POST result is
        // only printed to the log.
        if (HileVar == false)
        {
            WWWForm form = new WWWForm();
            form.AddField("Tip", "KayitHappy");
            form.AddField("Oyun", "HappyWheel" + SharedCls.Lang);
            form.AddField("Email", pEmail);
            form.AddField("FaceId", pFaceId);
            form.AddField("Score", pScore);
            form.AddField("Level", pLevel);
            form.AddField("PuanTip", pPuanTip);
            form.AddField("Name", pName);

            WWW www = new WWW("http://gamescore.example/Service/GameScore/GameScore.aspx", form);

            yield return www;

            if (www.error == null)
            {
                print("Yolladım : " + www.text);
            }
            else
            {
                print(www.error);
            }
        }
    }
    public void BtnLucky()
    {
        // Marks the slots as started so LuckySay does not start them a second time.
        BtnYesil = true;
        StartCoroutine(LuckyAnim());
    }

    public void BtnCollect()
    {
        // Player: cancels pending coroutines, closes the Lucky popup, resumes the timer and keeps
        // the turn. Robot: the robot spins again.
        if (UserOrder == 1)
        {
            StopAllCoroutines();
            PopUpGit(Canvas.transform.FindChild("LuckyPopUp").gameObject);
            GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").gameObject.GetComponent<Animator>().Stop();
            LuckyDurum = false;
            TimeB.PlayTime();
            WheelTrn.WheelLock = true;
        }
        else
        {
            RobotStart();
            StartCoroutine(RobotWaitAlert(false));
            LuckyDurum = false;
            TimeB.PlayTime();
            GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").gameObject.GetComponent<Animator>().Stop();
        }
    }

    IEnumerator LuckyAnim()
    {
        TimeB.StopTime();
        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("BtnGreen").GetComponent<Button>().interactable = false;
        // The reward is rolled before the animation: 0 to 3, chosen from four equally likely
        // values, and the same value picks the sprite shown.
        int sans = UnityEngine.Random.Range(0, 4);
        GameObject Bar1 = GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("BarSprite1").FindChild("Bar").gameObject;
        GameObject Bar2 = GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("BarSprite2").FindChild("Bar").gameObject;
        GameObject Bar3 = GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").FindChild("BarSprite3").FindChild("Bar").gameObject;
        Vector3 konum = Bar1.transform.localPosition;
        Vector3 konum2 = Bar2.transform.localPosition;
        Vector3 konum3 = Bar3.transform.localPosition;
        float yedeky = Bar1.transform.localPosition.y;
        // All three bars scroll 100 units per step and wrap from above 4570 to -593. Bar 1 stops
        // after 35 steps, bar 2 after 25 more and bar 3 after another 25, each returning to bar
        // 1's starting y.
        for (int i = 0; i < 35; i++)
        {
            konum.y += 100;
            if (konum.y > 4570f)
            {

                // The rolled joker's sprite is placed in the middle of all three bars when they
                // wrap, so the stopped bars show the prize.
                Bar1.transform.FindChild("Orta").GetComponent<Image>().sprite = jokerler[sans];
                Bar2.transform.FindChild("Orta").GetComponent<Image>().sprite = jokerler[sans];
                Bar3.transform.FindChild("Orta").GetComponent<Image>().sprite = jokerler[sans];
                konum.y = -593f;
            }
            konum2.y = konum.y;
            konum3.y = konum.y;
            Bar1.transform.localPosition = konum;
            Bar2.transform.localPosition = konum2;
            Bar3.transform.localPosition = konum3;
            yield return new WaitForSeconds(0.000005f);
        }
        konum.y = yedeky;
        Bar1.transform.localPosition = konum;
        for (int i = 0; i < 25; i++)
        {
            konum.y += 100;
            if (konum.y > 4570f)
            {
                konum.y = -593f;
            }
            konum2.y = konum.y;
            konum3.y = konum.y;
            Bar2.transform.localPosition = konum2;
            Bar3.transform.localPosition = konum3;
            yield return new WaitForSeconds(0.000005f);
        }
        konum2.y = yedeky;
        Bar2.transform.localPosition = konum2;
        for (int i = 0; i < 25; i++)
        {
            konum.y += 100;
            if (konum.y > 4570f)
            {
                konum.y = -593f;
            }
            konum3.y = konum.y;
            Bar3.transform.localPosition = konum3;
            yield return new WaitForSeconds(0.000005f);
        }
        konum3.y = yedeky;
        Bar3.transform.localPosition = konum3;
        GameObject.Find("Game").transform.FindChild("LuckyPopUp").FindChild("Lucky").GetComponent<Animator>().Play("Parla");
        // Only the player receives the reward. For both sides, collection follows: automatically
        // after 4 seconds for the player, at once for the robot.
        if (UserOrder == 1)
        {
            switch (sans)
            {
                case 0:
                    VowelJoker++;
                    break;
                case 6:
                    SharedCls.Gem += 4;
                    ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
                    GameObject.Find("Game").transform.FindChild("TopBar").FindChild("Gem").FindChild("Txt").GetComponent<Text>().text = "" + ObscuredPrefs.GetInt("Gem");
                    break;
                case 1:
                    UserJoker1++;
                    break;
                case 2:
                    ReSpinJoker++;
                    break;
                case 3:
                    RandomJoker++;
                    break;
            }
            StartCoroutine(LuckyPopUpSay());
        }
        else
        {
            BtnCollect();
        }
        yield return new WaitForSeconds(0.001f);
        Renk.a = 1;
    }

    IEnumerator BgSay()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Game").transform.FindChild("PopUpBg").gameObject.SetActive(false);
    }

    public bool RandomJokerIzin()
    {
        bool Tmp = true;
        // Consonant list for the active language. Turkish adds its extra consonants; English,
        // French and any other language use the default list.
        string lang = "B,C,D,F,G,H,J,K,L,M,N,P,Q,R,S,T,V,W,X,Y,Z";
        if (SharedCls.Lang == "ENG")
        {
            lang = "B,C,D,F,G,H,J,K,L,M,N,P,Q,R,S,T,V,W,X,Y,Z";
        }
        else if (SharedCls.Lang == "TUR")
        {
            lang = "B,C,Ç,D,F,G,Ğ,H,J,K,L,M,N,P,Q,R,S,Ş,T,V,W,X,Y,Z";
        }
        else if (SharedCls.Lang == "FRA")
        {
            lang = "B,C,D,F,G,H,J,K,L,M,N,P,Q,R,S,T,V,W,X,Y,Z";
        }
        string[] Sessizler = lang.Split(',');
        // Returns true as soon as any unopened yellow box holds a listed consonant, and false when
        // such boxes exist but none matches. When there are no unopened yellow boxes, it returns
        // true.
        for (int i = 0; i < 40; i++)
        {
            if (GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>().OpenBox == false && GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>().YellowBox == true)
            {
                for (int i2 = 0; i2 < Sessizler.Length; i2++)
                {
                    if (GameObject.Find("TopQTable").transform.FindChild("LBox" + (i + 1)).GetComponent<LBox>().Text == Sessizler[i2])
                    {
                        return true;
                    }
                    else
                    {
                        Tmp = false;
                    }
                }
            }
        }
        return Tmp;
    }

    public void BtnHile()
    {
        GameObject txtInput = GameObject.Find("Game").transform.FindChild("Hile").FindChild("HileInput").gameObject;
        // The input is "command:argument". puan:N wins with N money, joker turns on unlimited
        // jokers, cark:S waits for slice S, jokerver:type adds one joker of that type, and kaybet
        // ends the round. Commands that read the argument throw when there is no colon.
        switch (txtInput.GetComponent<InputField>().text.Split(':')[0])
        {
            case "puan":
                BtnKazan(int.Parse(txtInput.GetComponent<InputField>().text.Split(':')[1]));
                break;
            case "joker":
                SinirsizJoker = true;
                break;
            case "cark":
                IstenilenDilim = "" + txtInput.GetComponent<InputField>().text.Split(':')[1];
                CarkHileBekleme = true;
                break;
            case "jokerver":
                if (txtInput.GetComponent<InputField>().text.Split(':')[1] == "vowel")
                {
                    VowelJoker++;
                }
                if (txtInput.GetComponent<InputField>().text.Split(':')[1] == "joker")
                {
                    UserJoker1++;
                }
                if (txtInput.GetComponent<InputField>().text.Split(':')[1] == "respin")
                {
                    ReSpinJoker++;
                }
                if (txtInput.GetComponent<InputField>().text.Split(':')[1] == "random")
                {
                    RandomJoker++;
                }
                break;
            case "kaybet":
                BtnKaybet();
                break;
        }
    }

    public void BtnHileGel()
    {
        // Opening the panel sets HileVar, which stops score uploads for the rest of the scene.
        HileVar = true;
        GameObject.Find("Game").transform.FindChild("Hile").gameObject.SetActive(true);
    }

    public void BtnHileGit()
    {
        GameObject.Find("Game").transform.FindChild("Hile").gameObject.SetActive(false);
    }

    public void PopUpGel(GameObject pGame)
    {
        // Strip notifications slide in without the sound or the dimmed backdrop.
        if (pGame.name == "SeritBildirim")
        {
            pGame.GetComponent<Animator>().Play("SeritBildirimGel");
        }
        else
        {
            Sound("PopUpGel");
            GameObject.Find("Game").transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("PopUpBgGel");
            pGame.GetComponent<Animator>().Play("PopUpGel");
        }
    }

    public void PopUpGit(GameObject pGame)
    {

        // The backdrop animator is reset to "New State" before the close sound. Regular popups
        // then play the backdrop and popup close animations; strip notifications play only their
        // own.
        GameObject.Find("Game").transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("New State");
        Sound("PopUpGit");
        if (pGame.name != "SeritBildirim")
        {
            GameObject.Find("Game").transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("PopUpBgGit");
            pGame.GetComponent<Animator>().Play("PopUpGit");
        }
        else
        {
            pGame.GetComponent<Animator>().Play("PopUpGit");
        }
    }

    public void Sound(string pStr)
    {
        // Plays only when SetSound is 1; a missing key reads 0, so nothing plays through this
        // method until sound has been turned on. Code that calls AudioSource.Play directly is
        // silenced through SesleriKapa's volume instead.
        if (PlayerPrefs.GetInt("SetSound") == 1)
        {
            switch (pStr)
            {
                case "Wheel":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Wheel").GetComponent<AudioSource>().Play();
                    break;

                case "Button":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button").GetComponent<AudioSource>().Play();
                    break;

                case "Harf":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Harf").GetComponent<AudioSource>().Play();
                    break;

                case "Gecis":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Gecis").GetComponent<AudioSource>().Play();
                    break;

                case "Hata":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Hata").GetComponent<AudioSource>().Play();
                    break;

                case "Pass":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Pass").GetComponent<AudioSource>().Play();
                    break;

                case "Lose":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Lose").GetComponent<AudioSource>().Play();
                    break;

                case "Win":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Win").GetComponent<AudioSource>().Play();
                    break;

                case "Joker":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Joker").GetComponent<AudioSource>().Play();
                    break;

                case "Time":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Time").GetComponent<AudioSource>().Play();
                    break;

                case "GemWin":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("GemWin").GetComponent<AudioSource>().Play();
                    break;

                case "LuckydenKazan":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("LuckydenKazan").GetComponent<AudioSource>().Play();
                    break;

                case "Mesaj":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Mesaj").GetComponent<AudioSource>().Play();
                    break;

                case "PopUpGel":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGel").GetComponent<AudioSource>().Play();
                    break;

                case "PopUpGit":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGit").GetComponent<AudioSource>().Play();
                    break;

                case "SeritBildirim":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("SeritBildirim").GetComponent<AudioSource>().Play();
                    break;

                case "Button2":
                    GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button2").GetComponent<AudioSource>().Play();
                    break;
            }
        }
    }

    public void SesleriKapa()
    {
        // Mutes every effect source by setting its volume to 0; the sources keep playing silently.
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Wheel").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Harf").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Gecis").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Hata").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Pass").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Lose").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Win").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Joker").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Time").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("GemWin").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("LuckydenKazan").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Mesaj").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGel").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGit").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("SeritBildirim").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button2").GetComponent<AudioSource>().volume = 0;
    }

    public void SesleriAc()
    {
        // Restores the default levels: the wheel at 0.15, transitions and the timer at 0.5, all
        // others at 1.
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Wheel").GetComponent<AudioSource>().volume = 0.15f;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Harf").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Gecis").GetComponent<AudioSource>().volume = 0.5f;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Hata").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Pass").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Lose").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Win").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Joker").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Time").GetComponent<AudioSource>().volume = 0.5f;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("GemWin").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("LuckydenKazan").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Mesaj").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGel").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("PopUpGit").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("SeritBildirim").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sound").FindChild("Button2").GetComponent<AudioSource>().volume = 1;
    }

    public void YesilSeritBildirimGel(string Mesaj)
    {
        // Shown only when in-game notifications are on. The code "0" becomes LangStr[185], and any
        // other text is shown as given.
        if (PlayerPrefs.GetInt("SetInGameNotif") == 1)
        {
            switch (Mesaj)
            {
                case "0":
                    Mesaj = SharedCls.LangStr[185];
                    break;
            }
            Sound("SeritBildirim");
            Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = "" + Mesaj;
            PopUpGel(Canvas.transform.FindChild("SeritBildirim").gameObject);
        }
    }

    public void Settings(GameObject pGame)
    {
        // Dispatches on the pressed button's name. Sound changes are saved in SetSound, while
        // music changes only set the volume for this scene.
        switch (pGame.name)
        {
            case "BtnSoundOff":
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnSoundOff").gameObject.SetActive(false);
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnSoundOn").gameObject.SetActive(true);
                PlayerPrefs.SetInt("SetSound", 1);
                SesleriAc();
                break;
            case "BtnSoundOn":
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnSoundOff").gameObject.SetActive(true);
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnSoundOn").gameObject.SetActive(false);
                PlayerPrefs.SetInt("SetSound", 0);
                SesleriKapa();
                break;
            case "BtnMusicOff":
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnMusicOff").gameObject.SetActive(false);
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnMusicOn").gameObject.SetActive(true);
                GameObject.Find("Music").GetComponent<AudioSource>().volume = 0.2f;
                break;
            case "BtnMusicOn":
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnMusicOff").gameObject.SetActive(true);
                GameObject.Find("Game").transform.FindChild("GameSettings").FindChild("BtnMusicOn").gameObject.SetActive(false);
                GameObject.Find("Music").GetComponent<AudioSource>().volume = 0f;
                break;
            case "BtnQuitGame":
                GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
                Application.LoadLevel("GirisEkran");
                break;
        }
    }

    public void SettingsSet()
    {
        // Runs only once the SetMusic key exists. A saved SetSound of 0 then shows the Off button
        // and mutes the effects.
        if (PlayerPrefs.HasKey("SetMusic") == true)
        {
            if (PlayerPrefs.GetInt("SetMusic") == 0)
            {
            }
            if (PlayerPrefs.GetInt("SetSound") == 0)
            {
                Canvas.transform.FindChild("GameSettings").FindChild("BtnSoundOff").gameObject.SetActive(true);
                Canvas.transform.FindChild("GameSettings").FindChild("BtnSoundOn").gameObject.SetActive(false);
                SesleriKapa();
            }
        }
    }
}
