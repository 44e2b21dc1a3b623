/*
 * Drives the pack-selection menu scene. On Start it keeps a single persistent music object, fills
 * every panel's text from SharedCls.LangStr, restores saved settings and claimed rewards, and
 * builds the twelve pack tiles from PlayerPrefs strings named PackData plus a number. The gem
 * balance lives in SharedCls.Gem and is written to ObscuredPrefs after every change. Facebook
 * results arrive through the shared FaceEvent and are handled by FbEvent, which grants a
 * first-login bonus, shows the profile picture and requests a rank for each open pack, raising
 * SiraEvent with each result. The public methods are UI handlers that open and close pop-ups
 * through PopUpGel and PopUpGit, grant gems, toggle settings and load scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;

/// <summary>
/// Nearly every handler looks objects up by name on each call instead of caching them. The scene
/// must contain objects named Game, StoreGrp, Music, NAds and GameEnter, along with the child paths
/// used below. Transform.FindChild returns null for a missing child, so a renamed node shows up as
/// a null reference on the line that uses it.
/// </summary>
public class PackMenu : MonoBehaviour {
    /// <summary>
    /// Set in the Inspector. GemProgressAnim fills its Progress image, and BtnConfirm writes the
    /// remaining gem count into its Txt label.
    /// </summary>
    public GameObject GemBar;
    /// <summary>
    /// Set in the Inspector. FbEvent switches the images under UserWin/Mask from the default Img to
    /// FImg, which shows the Facebook profile picture.
    /// </summary>
    public GameObject UserBar;
    /// <summary>
    /// Assigned only in BtnStoreGel. Every other method finds StoreGrp again by name.
    /// </summary>
    private GameObject StoreGrp;
    /// <summary>
    /// Holds the object named Game, found in Start. PopUpGel, PopUpGit, BtnConfirm, the Facebook
    /// pop-up handlers and the notification banners all go through it, so they only work after
    /// Start has run.
    /// </summary>
    private GameObject Canvas;
    public int AndroVersion;
    /// <summary>
    /// Scratch colour used by FbEvent: it copies the invite button label's colour, forces alpha to
    /// 1 and writes it back, so only the opacity changes.
    /// </summary>
    private Color Renk;

    /// <summary>
    /// Signature for SiraEvent listeners. The int is the rank parsed from the score service reply
    /// for one pack.
    /// </summary>
    public delegate void EventSiram(int param);

    /// <summary>
    /// Raised through EventSiramFonk once for each open pack whose score reply holds a parsable
    /// third field. Listeners receive only the rank, not the pack number; the pack's own
    /// PackItem.Siram is set just before the event is raised.
    /// </summary>
    public event EventSiram SiraEvent;

    /// <summary>
    /// Opens the store panel inside StoreGrp and then closes the diamond pop-up, playing that
    /// pop-up's closing sound, backdrop fade and animation.
    /// </summary>
    public void BtnStoreGel()
    {
        // Turning the group off and then on makes Unity run OnDisable and then OnEnable on its
        // active components before Store.BtnGel is called. The same off/on toggle is used before
        // every StoreGrp pop-up in this class.
        StoreGrp = GameObject.Find("StoreGrp").gameObject;
        StoreGrp.SetActive(false);
        StoreGrp.SetActive(true);
        GameObject.Find("StoreGrp").transform.FindChild("Store").GetComponent<Store>().BtnGel();
        PopUpGit(Canvas.transform.FindChild("DiamondPopUp").gameObject);
    }

    /// <summary>
    /// Order matters here. Canvas must be set first, because SubSettingsSet and the pop-up helpers
    /// use it. SetLang needs LangStr to be loaded already, while SetPackItem re-schedules itself
    /// until the language table is ready.
    /// </summary>
    void Start()
    {
        Canvas = GameObject.Find("Game").gameObject;
        // Keeps exactly one music object across scene loads. The first time, the scene's Music
        // object is stored in SharedCls.Muzik and marked DontDestroyOnLoad. On later visits the
        // newly loaded duplicate is removed instead.
        if (SharedCls.Muzik == null)
        {
            SharedCls.Muzik = GameObject.Find("Music").gameObject;
            DontDestroyOnLoad(SharedCls.Muzik.gameObject);
        }
        else
        {
            // The persistent object is renamed for a moment so that GameObject.Find("Music")
            // returns the copy that came with this scene rather than the kept one. After the
            // duplicate is destroyed, the kept object gets its usual name back, so every later
            // Find("Music") in this class reaches it.
            SharedCls.Muzik.name = "Muzik";
            Destroy(GameObject.Find("Music").gameObject);
            SharedCls.Muzik.name = "Music";
        }
        // FaceEvent is a static event on SharedCls, so this subscription outlives the scene unless
        // OnDestroy removes it.
        SharedCls.FaceEvent += FbEvent;
        // When another scene has set PackageScreenState to 1, the menu starts a game at once
        // through BtnPlay and clears the flag, so the next visit shows the menu normally. The rest
        // of Start still runs in this frame. In the other case the Bg2 layer is hidden.
        if (SharedCls.PackageScreenState == 1)
        {
            BtnPlay();
            SharedCls.PackageScreenState = 0;
        }
        else
            GameObject.Find("Game").transform.FindChild("Bg2").gameObject.SetActive(false);
        // SetLang runs before SubSettingsSet and SetPackItem, and it writes only texts.
        // SetPackItem sets the tile names, costs and lock state.
        SetLang();
        SubSettingsSet();
        SetPackItem();
        // Starts the gem progress fill. It can be cut short by the StopAllCoroutines calls in
        // BtnProfilPicture and FbEvent.
        StartCoroutine(GemProgressAnim());
        // Each free-gem button handler stores a 1 under its own PlayerPrefs key after paying out.
        // These four blocks redraw an already-claimed row as done (button disabled, label hidden,
        // tick shown) every time the scene loads. GetInt returns 0 for a missing key, so rows stay
        // claimable until their key has been written.
        if (PlayerPrefs.GetInt("BtnFace") == 1)
        {
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Btn").GetComponent<Button>().enabled = false;
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("ImgTik").gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BtnTwitter") == 1)
        {
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Btn").GetComponent<Button>().enabled = false;
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("ImgTik").gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BtnYoutube") == 1)
        {
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Btn").GetComponent<Button>().enabled = false;
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("ImgTik").gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BtnFbLogin") == 1)
        {
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Btn").GetComponent<Button>().enabled = false;
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
            GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("ImgTik").gameObject.SetActive(true);
        }
        // The free-gem pop-up shows the stored balance read back from ObscuredPrefs, not
        // SharedCls.Gem.
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
        // Asks the NAds component on the NAds object to show its banner as soon as the menu is
        // ready.
        GameObject.Find("NAds").GetComponent<NAds>().BannerView();
    }
    void OnDestroy()
    {
        // Removes the handler added in Start. Without this, the static event would keep calling
        // FbEvent on this destroyed menu after a scene change, and a second subscription would be
        // added on the next visit.
        SharedCls.FaceEvent -= FbEvent;
    }
    /// <summary>
    /// Profile picture tap, handled in four ways. If the user is logged in, the Facebook pop-up
    /// opens with the logout option. If GirisKontrolFB is 0 (also when never set), the PopUp3
    /// prompt in StoreGrp is shown. If the SDK is initialised, a login starts. Otherwise the SDK is
    /// initialised first and a login is requested. SiralamaGetir uses the same order.
    /// </summary>
    public void BtnProfilPicture()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            StopAllCoroutines();                        
            PopUpGel(Canvas.transform.FindChild("FbPopUp").gameObject);
        }
        else if (PlayerPrefs.GetInt("GirisKontrolFB") == 0)
        {
            // Stops this menu's coroutines, including the gem progress fill, before the prompt is
            // shown.
            StopAllCoroutines();            
            // Resets StoreGrp with the same off/on toggle as BtnStoreGel. The animator is then
            // enabled and the opening animation played, so the prompt animates in from its start.
            GameObject Grp = GameObject.Find("StoreGrp").gameObject;
            Grp.SetActive(false);
            Grp.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");
        }
        else if (Facebook.Unity.FB.IsInitialized)
            SharedCls.FBLogin();
        else
        {
            // Both calls go to SharedCls. This method does not itself wait for initialisation to
            // finish.
            SharedCls.FaceInit();
            SharedCls.CallFBLogin();
        }
    }
    /// <summary>
    /// Handles the string messages sent through SharedCls.FaceEvent. "Login" may arrive more than
    /// once over a session, and its bonus is guarded by a stored flag. "FbProfilePicture" arrives
    /// when the picture is available. Any other string is ignored.
    /// </summary>
    void FbEvent(string pStr)
    {
        if (pStr == "Login")
        {            
            Debug.Log("Login çalıştı");            
            // FbIlkGiris lives in ObscuredPrefs and is created as 0 when missing. The bonus block
            // runs only while it is 0 and sets it to 1 straight away, so the gem bonus is paid
            // once per saved profile, however many logins follow.
            if (!ObscuredPrefs.HasKey("FbIlkGiris"))
                ObscuredPrefs.SetInt("FbIlkGiris", 0);
            if (ObscuredPrefs.GetInt("FbIlkGiris") == 0)
            {
                // The bonus shows the PopUpList pop-up in StoreGrp with its Kol2 arm animation,
                // after the same StoreGrp reset used elsewhere.
                StopAllCoroutines();
                ObscuredPrefs.SetInt("FbIlkGiris", 1);                    
                GameObject Grp = GameObject.Find("StoreGrp").gameObject;
                Grp.SetActive(false);
                Grp.SetActive(true);
                GameObject.Find("StoreGrp").transform.FindChild("PopUpList").transform.FindChild("Ico Kol").GetComponent<Animator>().Play("Kol2");
                GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
                GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().enabled = true;
                GameObject.Find("StoreGrp").transform.FindChild("PopUpList").GetComponent<Animator>().Play("PopUpAnimasyon");
                // BtnFbLogin is stored as claimed, and the FbLogin row of the free-gem list is
                // redrawn as done. This matches the restore logic in Start, so the row stays
                // ticked after a reload.
                PlayerPrefs.SetInt("BtnFbLogin", 1);
                // Adds the two-gem login bonus and saves it at once; for example, a balance of 5
                // becomes 7 in memory and in ObscuredPrefs.
                SharedCls.Gem += 2;
                ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
                GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Btn").GetComponent<Button>().enabled = false;
                GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
                GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("ImgTik").gameObject.SetActive(true);         
            }
            // Runs on every Login, not only the first. It makes the FbDavet buy button in the
            // store clickable and sets its label to full opacity.
            Renk = GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().color;
            Renk.a = 1;
            GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").GetComponent<Button>().interactable = true;
            GameObject.Find("StoreGrp").transform.FindChild("Store").FindChild("LstVw2").FindChild("Content").FindChild("FbDavet").FindChild("BtnBuy").FindChild("Txt").GetComponent<Text>().color = Renk;            
            // Asks the score service for this user's rank in each open pack, using the id held in
            // SharedCls.FaceId.
            StartCoroutine(GetUserScoreWeb(SharedCls.FaceId));
            // The picture may not be downloaded yet at login. In that case the later
            // "FbProfilePicture" message swaps the image instead. The fixed 200 by 200 rect
            // expects a texture at least that size.
            if (SharedCls.profilePic != null)
            {
                UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("Img").GetComponent<Image>().enabled = false;
                UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().enabled = true;
                UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().sprite = Sprite.Create(SharedCls.profilePic, new Rect(0, 0, 200, 200), new Vector2());
            }                        
        }
        else if (pStr == "FbProfilePicture")
        {
            // Sets SharedCls.aldim to true before switching the user bar from the default image to
            // a sprite built from SharedCls.profilePic.
            SharedCls.aldim = true;
            UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("Img").GetComponent<Image>().enabled = false;
            UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().enabled = true;
            UserBar.transform.FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().sprite = Sprite.Create(SharedCls.profilePic, new Rect(0, 0, 200, 200), new Vector2());
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Builds all twelve pack tiles under Game/GamePack/ItemList: names, gem cost, quest maximum,
    /// index, current quest count and lock state. BtnConfirm and BtnHile call it again after
    /// changing PackData, so the tiles redraw from saved data.
    /// </summary>
    void SetPackItem()
    {
        // While SharedCls.Lang or LangStr[0] is still null, nothing is set. The else branch uses
        // Invoke to call this method again one second later, and keeps doing so until the language
        // data is present.
        if (SharedCls.Lang != null && SharedCls.LangStr[0] != null)
        {
            // The name is LangStr[37] followed by a space and the pack number. Because the left
            // side is a string, the char and the int are added as text; for example, pack 3 gets
            // LangStr[37] plus " 3".
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 1;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 2;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 3;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 4;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 5;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 6;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 7;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 8;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 9;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 10;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 11;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().PackName = SharedCls.LangStr[37] + ' ' + 12;            
            // Every pack gets the same gem cost of 20, which matches the 20 gems BtnConfirm
            // deducts, and the same quest maximum of 50.
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().GemLock = 20;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().GemLock = 20;

            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().MaxQuest = 50;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().MaxQuest = 50;

            // Index numbers 1 to 12 match the tile names and the PackData keys.
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().Index = 1;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().Index = 2;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().Index = 3;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().Index = 4;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().Index = 5;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().Index = 6;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().Index = 7;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().Index = 8;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().Index = 9;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().Index = 10;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().Index = 11;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().Index = 12;

            // PackData strings are '|'-separated, and the first field is the current quest count.
            // Pack 1 takes that count when data exists and 1 otherwise. int.Parse throws if the
            // first field is not a whole number.
            if (GetPackData(1) != string.Empty)
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(1).Split('|')[0]);
            else
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem1").GetComponent<PackItem>().QuestCount = 1;
            // Pack 1 is always unlocked, whatever its data says. It is found with a global
            // GameObject.Find by name, while the other tiles are reached through the full path.
            GameObject.Find("PackItem1").GetComponent<PackItem>().UnLocked();
            // Packs 2 to 12 unlock only when saved data exists and its first field is not "0". For
            // example, "1|0|0|0:0" unlocks with QuestCount 1, and "51|0|" unlocks with QuestCount
            // 51. A missing key or a leading "0" locks the tile and sets QuestCount to 1.
            // GetPackData is read again on each use.
            if (GetPackData(2) != string.Empty && GetPackData(2).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(2).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem2").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(3) != string.Empty && GetPackData(3).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(3).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem3").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(4) != string.Empty && GetPackData(4).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(4).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem4").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(5) != string.Empty && GetPackData(5).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(5).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem5").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(6) != string.Empty && GetPackData(6).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(6).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem6").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(7) != string.Empty && GetPackData(7).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(7).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem7").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(8) != string.Empty && GetPackData(8).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(8).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem8").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(9) != string.Empty && GetPackData(9).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(9).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem9").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(10) != string.Empty && GetPackData(10).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(10).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem10").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(11) != string.Empty && GetPackData(11).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(11).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem11").GetComponent<PackItem>().Locked();
            }
            if (GetPackData(12) != string.Empty && GetPackData(12).Split('|')[0] != "0")
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().QuestCount = int.Parse(GetPackData(12).Split('|')[0]);
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().UnLocked();
            }
            else
            {
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().QuestCount = 1;
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem12").GetComponent<PackItem>().Locked();
            }
        }
        else
            Invoke("SetPackItem", 1f);
    }
    /// <summary>
    /// Fills each panel's labels from SharedCls.LangStr by fixed index: Settings, Gems,
    /// SubSettings, About, the free-gem list, gift, gem and Facebook pop-ups, the diamond pop-up,
    /// MoreGames and Store. It reads the table without checking it, so the language table must be
    /// loaded with every used index before Start runs. At the end, the MoreGames panel is destroyed
    /// if its reward was already claimed.
    /// </summary>
    void SetLang()
    {
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("BaslikTxt").GetComponent<Text>().text = SharedCls.LangStr[147];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir1").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[148];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir2").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[149];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir3").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[150];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir4").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[147];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir5").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[151];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir6").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[152];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir7").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[153];
        GameObject.Find("Game").transform.FindChild("Settings").FindChild("SatirGrup").FindChild("Satir8").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[154];
        //Mağaza
        GameObject.Find("Game").transform.FindChild("Gems").FindChild("BaslikTxt").GetComponent<Text>().text = SharedCls.LangStr[150];
        GameObject.Find("Game").transform.FindChild("Gems").FindChild("SatirGrup").FindChild("Satir1").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[157];
        GameObject.Find("Game").transform.FindChild("Gems").FindChild("SatirGrup").FindChild("Satir2").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[158];        
        GameObject.Find("Game").transform.FindChild("Gems").FindChild("SatirGrup").FindChild("Satir3").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[159];
        GameObject.Find("Game").transform.FindChild("Gems").FindChild("SatirGrup").FindChild("Satir4").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[160];
        //Ayarlar - Alt bölümler
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("BaslikTxt").GetComponent<Text>().text = SharedCls.LangStr[147]; 
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir1").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[161];
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir2").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[162];
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir3").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[163];
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir4").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[164];
        GameObject.Find("Game").transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir5").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[165];
        //Game Info
        GameObject.Find("Game").transform.FindChild("About").FindChild("BaslikTxt").GetComponent<Text>().text = SharedCls.LangStr[168];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[169];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Txt2").GetComponent<Text>().text = SharedCls.LangStr[170];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Txt3").GetComponent<Text>().text = SharedCls.LangStr[171];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Team").GetComponent<Text>().text = SharedCls.LangStr[172];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("GameDesign").GetComponent<Text>().text = SharedCls.LangStr[173];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Art").GetComponent<Text>().text = SharedCls.LangStr[174];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Lead").GetComponent<Text>().text = SharedCls.LangStr[175];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Senior").GetComponent<Text>().text = SharedCls.LangStr[176];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir1").FindChild("TxtScroll").FindChild("Music").GetComponent<Text>().text = SharedCls.LangStr[177];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir2").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[178];
        GameObject.Find("Game").transform.FindChild("About").FindChild("SatirGrup").FindChild("Satir3").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[179];
        
        //Free Gem
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[93];
        // Every '?' in LangStr[41] is removed before the text is shown on the video row.
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Video").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[41].Replace("?", string.Empty);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Video").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[42];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[82];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[83];        
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[84];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[85];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[86];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[87];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[88];
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLogin").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[89];
        // LangStr[90] is split at its '?' markers, and the first two parts are shown on two lines.
        // The string needs at least one '?' or indexing [1] throws.
        GameObject.Find("Game").transform.FindChild("GiftPopUp").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[90].Split('?')[0] + "\n" + SharedCls.LangStr[90].Split('?')[1];
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[187];
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[95];
        GameObject.Find("Game").transform.FindChild("FbPopUp").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[91];
        GameObject.Find("Game").transform.FindChild("FbPopUp").FindChild("BtnFace").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[27];
        GameObject.Find("Game").transform.FindChild("FbPopUp").FindChild("Txt2").GetComponent<Text>().text = SharedCls.LangStr[188];
        GameObject.Find("Game").transform.FindChild("FbPopUp").FindChild("Txt3").GetComponent<Text>().text = SharedCls.LangStr[189];
        //Mağaza PopUpları
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt2").GetComponent<Text>().text = SharedCls.LangStr[190];
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt3").GetComponent<Text>().text = SharedCls.LangStr[191];
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[19];
        GameObject.Find("Game").transform.FindChild("DiamondPopUp").FindChild("BtnStore").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[192];
        //Daha Fazla Oyun
        GameObject.Find("Game").transform.FindChild("MoreGames").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[226];
        GameObject.Find("Game").transform.FindChild("MoreGames").FindChild("Btn").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[227];
        // The store title reuses LangStr[157], the same entry shown on the first Gems row.
        GameObject.Find("Game").transform.FindChild("Store").FindChild("TitleTxt").GetComponent<Text>().text = SharedCls.LangStr[157];

        //Daha Fazla Oyun Görünürlüğü
        if (PlayerPrefs.GetInt("BtnJeopardy") == 1)
            Destroy(GameObject.Find("Game").transform.FindChild("MoreGames").gameObject);
    }

    /// <summary>
    /// Fills the gem bar from 0 up to SharedCls.GemMoney as a share of 3000, one percent every 0.01
    /// seconds. For example, GemMoney 1500 gives TmpProg 50, so 51 steps fill from 0.00 to 0.50 in
    /// about half a second. A value of 4500 gives 150 steps, with a fill that reaches 1 at step
    /// 100.
    /// </summary>
    IEnumerator GemProgressAnim()
    {                
        int TmpProg = Mathf.FloorToInt(SharedCls.GemMoney / 3000f * 100f);
        for (int i = 0; i <= TmpProg; i++)
        {
            // The cast to float keeps the division from being integer division. Without it, every
            // step below 100 would give 0.
            GemBar.transform.FindChild("Progress").GetComponent<Image>().fillAmount = (float)i / 100;
            yield return new WaitForSeconds(0.01f);
        }
        yield return null;
    }    
    /// <summary>
    /// Plays the GameEnterGit animation on the GameEnter object. No scene change happens here.
    /// </summary>
    public void BtnBack()
    {
        GameObject.Find("GameEnter").GetComponent<Animator>().Play("GameEnterGit");
    }
    /// <summary>
    /// Starts a game on a random pack once the OynanmaSayisi value in ObscuredPrefs is below 600.
    /// At 600 or more, the method does nothing.
    /// </summary>
    public void BtnPlay()
    {
        if (ObscuredPrefs.GetInt("OynanmaSayisi") < 600)
        {
            // Random.Range with int arguments excludes the upper bound, so TmpVal is 1 to 12,
            // matching the twelve PackData keys. The pick ignores whether that pack is locked.
            int TmpVal = Random.Range(1, 13);
            SharedCls.PlayPackName = "PackName" + TmpVal;
            SharedCls.PlayPackIndex = TmpVal;
            // The raw PackData string goes to SharedCls; it is empty when the key has never been
            // written. SharedCls.GetPackOneQuest runs next, after the index and data are set.
            SharedCls.PlayPackData = PlayerPrefs.GetString("PackData" + SharedCls.PlayPackIndex);
            SharedCls.GetPackOneQuest();
            GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
            // The store pop-up is reset and the persistent music is muted before the WheelPlay
            // scene loads. SahneYukle does the same for WheelPlay.
            GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
            Application.LoadLevel("WheelPlay");
        }
    }
    /// <summary>
    /// Unlocks the pack in SharedCls.PlayPackIndex for 20 gems, the GemLock value SetPackItem gives
    /// every tile. With 25 gems, 5 remain and are saved, and both the top bar and the GemBar labels
    /// are updated.
    /// </summary>
    public void BtnConfirm()
    {
        if (SharedCls.Gem >= 20)
        {
            SharedCls.Gem -= 20;
            ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
            Canvas.transform.FindChild("Top").FindChild("BtnGem").FindChild("Txt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
            // Saving "1|0|0|0:0" makes the next SetPackItem read a first field of 1, so this pack
            // shows as unlocked with QuestCount 1.
            PlayerPrefs.SetString("PackData" + SharedCls.PlayPackIndex, "1|0|0|0:0");
            SetPackItem();
            PopUpGit(Canvas.transform.FindChild("PackagePopUp").gameObject);
            GemBar.transform.FindChild("Txt").GetComponent<Text>().text = SharedCls.Gem.ToString();
        }
        else
        {
            // With fewer than 20 gems, PopUp1 under Game plays its PopUpAnimasyon2 animation over
            // the PopUpBg backdrop, and the diamond pop-up opens.
            StopCoroutine(BgKapat());            
            GameObject.Find("Game").transform.FindChild("PopUpBg").gameObject.SetActive(true);            
            GameObject.Find("Game").transform.FindChild("PopUp1").GetComponent<Animator>().Play("PopUpAnimasyon2");
            StartCoroutine(BgKapat());
            PopUpGel(Canvas.transform.FindChild("DiamondPopUp").gameObject);
        }
    }
    /// <summary>
    /// Shows the PopUp3 prompt, starts a Facebook login (initialising the SDK first when needed),
    /// and then plays the prompt's PopUpAnimasyon2 animation right away in both branches.
    /// </summary>
    public void BtnFace()
    {
        StopCoroutine(BgKapat());                
        GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
        GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
        GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");
        if (Facebook.Unity.FB.IsInitialized)
        {
            SharedCls.FBLogin();
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
            StartCoroutine(BgKapat());
        }        
        else
        {
            SharedCls.FaceInit();
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
            StartCoroutine(BgKapat());
        }
    }
    /// <summary>
    /// Acts only when logged in. After logout, GirisKontrolFB is reset to 0, so the next profile or
    /// ranking tap shows the PopUp3 prompt instead of logging in straight away. The user bar goes
    /// back to the default image, and the Facebook pop-up closes.
    /// </summary>
    public void BtnFaceLogout()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Facebook.Unity.FB.LogOut();
            PlayerPrefs.SetInt("GirisKontrolFB", 0);
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("Top").FindChild("UserBar").FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().sprite = null;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("Top").FindChild("UserBar").FindChild("UserWin").FindChild("Mask").FindChild("FImg").GetComponent<Image>().enabled = false;
            GameObject.Find("Game").transform.FindChild("GamePack").FindChild("Top").FindChild("UserBar").FindChild("UserWin").FindChild("Mask").FindChild("Img").GetComponent<Image>().enabled = true;
            PopUpGit(Canvas.transform.FindChild("FbPopUp").gameObject);
            StartCoroutine(BgKapat());
        }
    }
    /// <summary>
    /// Closes the Facebook pop-up without logging out.
    /// </summary>
    public void BtnFaceLogoutClose()
    {
        PopUpGit(Canvas.transform.FindChild("FbPopUp").gameObject);
        StartCoroutine(BgKapat());
    }
    /// <summary>
    /// Plays PopUp1's PopUpAnimasyon2 animation, the same one BtnConfirm plays when gems run short.
    /// </summary>
    public void BtnPopUp1Close()
    {
        GameObject.Find("Game").transform.FindChild("PopUp1").GetComponent<Animator>().Play("PopUpAnimasyon2");
        StartCoroutine(BgKapat());
    }
    /// <summary>
    /// Closes the diamond pop-up through PopUpGit, which also fades the PopUpBg2 backdrop.
    /// </summary>
    public void BtnPopUp2Close()
    {
        PopUpGit(Canvas.transform.FindChild("DiamondPopUp").gameObject);        
    }
    /// <summary>
    /// Plays PopUpAnimasyon2 on the PopUp3 prompt in StoreGrp.
    /// </summary>
    public void BtnPopUp3Close()
    {
        GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon2");
        StartCoroutine(BgKapat());
    }
    /// <summary>
    /// Reads the Hile input as "command:number", where the number picks PackItem and PackData with
    /// that suffix. A command with no ':' part throws when [1] is read, and an unknown command does
    /// nothing.
    /// </summary>
    public void BtnHile()
    {        
        GameObject HileVal = GameObject.Find("Game").transform.FindChild("Hile").FindChild("HileInput").gameObject;        
        // Only the text before the first ':' chooses the branch.
        switch (HileVal.GetComponent<InputField>().text.Split(':')[0])
        {
            case "paketbitir":
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem" + HileVal.GetComponent<InputField>().text.Split(':')[1]).GetComponent<PackItem>().Completed = true;
                // "51|0|" gives a first field of 51, above the MaxQuest of 50 that SetPackItem
                // sets. The tile is also marked Completed before the tiles are rebuilt.
                PlayerPrefs.SetString("PackData" + HileVal.GetComponent<InputField>().text.Split(':')[1], "51|0|");
                SetPackItem();
                break;
            case "paketac":
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem" + HileVal.GetComponent<InputField>().text.Split(':')[1]).GetComponent<PackItem>().UnLocked();
                // "1|0|" gives SetPackItem a first field of 1, so the tile stays unlocked at
                // QuestCount 1 after the rebuild.
                PlayerPrefs.SetString("PackData" + HileVal.GetComponent<InputField>().text.Split(':')[1], "1|0|");
                SetPackItem();
                break;
            case "paketacvebitir":
                // The data is written before UnLocked and Completed are set, and SetPackItem then
                // rebuilds the tile from that data.
                PlayerPrefs.SetString("PackData" + HileVal.GetComponent<InputField>().text.Split(':')[1], "51|0|");
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem" + HileVal.GetComponent<InputField>().text.Split(':')[1]).GetComponent<PackItem>().UnLocked();
                GameObject.Find("Game").transform.FindChild("GamePack").FindChild("ItemList").FindChild("PackItem" + HileVal.GetComponent<InputField>().text.Split(':')[1]).GetComponent<PackItem>().Completed = true;
                SetPackItem();
                break;
            default:
                break;

        }
    }
    public void BtnHileGel()
    {
        // Makes the Hile input panel under Game visible.
        GameObject.Find("Game").transform.FindChild("Hile").gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the saved string for pack pIndex, or string.Empty when the key was never written.
    /// SetPackItem treats empty as "locked, QuestCount 1".
    /// </summary>
    public string GetPackData(int pIndex)
    {
        if (PlayerPrefs.HasKey("PackData" + pIndex))
            return PlayerPrefs.GetString("PackData" + pIndex);
        else
            return string.Empty;
    }
    /// <summary>
    /// Public entry point for the per-pack rank request, using the id currently held in
    /// SharedCls.FaceId.
    /// </summary>
    public void GirisCagir()
    {
        StartCoroutine(GetUserScoreWeb(SharedCls.FaceId));
    }
    /// <summary>
    /// Yields a 0.4 second wait and then ends; no work follows the wait.
    /// </summary>
    private IEnumerator BgKapat()
    {
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Waits one second, then goes through pack tiles 1 to 12. For each tile whose Acik flag is
    /// set, it posts a score query to the game score service and waits for the reply before moving
    /// to the next pack, so requests run one after another.
    /// </summary>
    IEnumerator GetUserScoreWeb(string pFaceId)
    {
        yield return new WaitForSeconds(1.0f);
        GameObject Ana = GameObject.Find("Game").transform.FindChild("GamePack").transform.FindChild("ItemList").gameObject;
        for (int i = 1; i <= 12; i++)
        {
            if (Ana.transform.FindChild("PackItem" + i).GetComponent<PackItem>().Acik)
            {
                WWWForm form = new WWWForm();
                form.AddField("Tip", "GetUserHappyScore");
                // The game field joins a fixed prefix with SharedCls.Lang, so ranks are looked up
                // separately for each language.
                form.AddField("Oyun", "HappyWheel" + SharedCls.Lang);
                form.AddField("FaceId", pFaceId);
                form.AddField("Level", i);
                WWW www = new WWW("http://talsavel.example/Service/GameScore/GameScore.aspx", form);
                yield return www;
                // Replies that failed or came back empty are skipped without retrying, and the
                // loop goes on to the next pack.
                if (www.error == null && www.text != string.Empty)
                {
                    string[] parts = www.text.Split(':');
                    int siram;
                    // The reply is split on ':' and the third part must parse as an int. For
                    // example, "a:b:7" gives rank 7, while "a:b" or "a:b:x" is skipped. The rank
                    // is stored on the tile found by its global name and then broadcast.
                    if (parts.Length > 2 && int.TryParse(parts[2], out siram))
                    {
                        GameObject.Find("PackItem" + i).GetComponent<PackItem>().Siram = siram;
                        EventSiramFonk(siram);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Raises SiraEvent only when at least one listener is attached; with no listeners the rank is
    /// only kept on the tile.
    /// </summary>
    void EventSiramFonk(int param)
    {
        if (SiraEvent != null)
        {
            SiraEvent(param);
        }
    }

    
    /// <summary>
    /// Opens the score list when logged in. It resets StoreGrp, moves the List panel back to local
    /// position 0,0,0 and asks its ScoreCode to fetch scores. When not logged in it uses the same
    /// prompt, login and init order as BtnProfilPicture.
    /// </summary>
    public void SiralamaGetir()
    {        
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            GameObject Grp = GameObject.Find("StoreGrp");
            Grp.SetActive(false);
            Grp.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("List").transform.localPosition = new Vector3(0, 0, 0);
            GameObject.Find("StoreGrp").transform.FindChild("List").FindChild("Code").GetComponent<ScoreCode>().SkorListGetir();
        }
        else if (PlayerPrefs.GetInt("GirisKontrolFB") == 0)
        {
            GameObject Grp = GameObject.Find("StoreGrp");
            Grp.SetActive(false);
            Grp.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("PopUpBg").gameObject.SetActive(true);
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().enabled = true;
            GameObject.Find("StoreGrp").transform.FindChild("PopUp3").GetComponent<Animator>().Play("PopUpAnimasyon");
        }
        else if (Facebook.Unity.FB.IsInitialized)
            SharedCls.FBLogin();
        else
        {
            SharedCls.FaceInit();
            SharedCls.CallFBLogin();
        }
    }
    /// <summary>
    /// Toggles a pack gem button. If its Aktif child is showing, it is hidden and the PackBtnGemGit
    /// animation plays; otherwise it is shown and PackBtnGemGel plays.
    /// </summary>
    public void BtnPackGem(GameObject pObj)
    {
        if (pObj.transform.FindChild("Aktif").gameObject.activeInHierarchy)
        {
            pObj.transform.FindChild("Aktif").gameObject.SetActive(false);
            pObj.GetComponent<Animator>().Play("PackBtnGemGit");
        }
        else if (!pObj.transform.FindChild("Aktif").gameObject.activeInHierarchy)
        {
            pObj.transform.FindChild("Aktif").gameObject.SetActive(true);
            pObj.GetComponent<Animator>().Play("PackBtnGemGel");
        }
    }

    #region Pop Up Geliş Gidiş
    /// <summary>
    /// Opens a pop-up by name. A null object is ignored. The SeritBildirim banner only plays its
    /// own slide-in, with no sound and no backdrop. Every other object, Store included, plays the
    /// opening sound, fades in the PopUpBg2 backdrop and plays PopUpGel on its own animator.
    /// </summary>
    public void PopUpGel(GameObject pGame)
    {
        if (pGame != null)
        {
            if (pGame.name == "SeritBildirim")
                pGame.GetComponent<Animator>().Play("SeritBildirimGel");
            else if (pGame.name == "Store")
            {
                Sound("PopUpGel");
                Canvas.transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("PopUpBgGel");
                pGame.GetComponent<Animator>().Play("PopUpGel");
            }
            else
            {
                Sound("PopUpGel");
                Canvas.transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("PopUpBgGel");
                pGame.GetComponent<Animator>().Play("PopUpGel");
            }
        }
    }
    /// <summary>
    /// Closes a pop-up and always plays the closing sound first. Passing an object named BtnStore
    /// closes the DiamondPopUp instead of the object itself. Any other name except SeritBildirim
    /// also fades out the PopUpBg2 backdrop. SeritBildirim reaches the final branches and only
    /// plays its own PopUpGit animation.
    /// </summary>
    public void PopUpGit(GameObject pGame)
    {
        Sound("PopUpGit");
        if (pGame.name == "BtnStore")
            GameObject.Find("Game").transform.FindChild("DiamondPopUp").GetComponent<Animator>().Play("PopUpGit");
        else if (pGame.name != "SeritBildirim")
        {
            Canvas.transform.FindChild("PopUpBg2").GetComponent<Animator>().Play("PopUpBgGit");
            pGame.GetComponent<Animator>().Play("PopUpGit");
        }
        else if (pGame.name == "Store")
            pGame.GetComponent<Animator>().Play("PopUpGit");
        else
            pGame.GetComponent<Animator>().Play("PopUpGit");
    }
    #endregion
    #region Sound
    /// <summary>
    /// Plays one of the named clips under Game/Sounds, but only when SetSound is stored as 1.
    /// Because GetInt returns 0 for a missing key, sounds stay silent until that setting has been
    /// saved as on. Unknown names are ignored.
    /// </summary>
    public void Sound(string pStr)
    {
        if (PlayerPrefs.GetInt("SetSound") == 1)
        {
            switch (pStr)
            {
                case "SeritBildirim":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("SeritBildirim").GetComponent<AudioSource>().Play();
                    break;                    
                case "GemWin":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("GemWin").GetComponent<AudioSource>().Play();
                    break;
                case "Mesaj":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Mesaj").GetComponent<AudioSource>().Play();
                    break;
                case "PopUpGel":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGel").GetComponent<AudioSource>().Play();
                    break;
                case "PopUpGit":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGit").GetComponent<AudioSource>().Play();
                    break;
                case "Buton":
                    GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Buton").GetComponent<AudioSource>().Play();
                    break;
            }            
        }
    }
    /// <summary>
    /// Mutes all six effect sources under Game/Sounds. Used when sound is turned off in settings
    /// and on Start when SetSound is saved as 0.
    /// </summary>
    public void SesleriKapa()
    {
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("SeritBildirim").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("GemWin").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Mesaj").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGel").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGit").GetComponent<AudioSource>().volume = 0;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Buton").GetComponent<AudioSource>().volume = 0;
    }
    /// <summary>
    /// Restores the effect volumes: 1 for most, and 0.7 for GemWin and Mesaj.
    /// </summary>
    public void SesleriAc()
    {
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("SeritBildirim").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("GemWin").GetComponent<AudioSource>().volume = 0.7f;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Mesaj").GetComponent<AudioSource>().volume = 0.7f;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGel").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("PopUpGit").GetComponent<AudioSource>().volume = 1;
        GameObject.Find("Game").transform.FindChild("Sounds").FindChild("Buton").GetComponent<AudioSource>().volume = 1;
    }
    #endregion

    public void ObjeAc(GameObject pGame)
    {
        pGame.SetActive(true);
    }
    public void ObjeKapat(GameObject pGame)
    {
        pGame.SetActive(false);
    }
    /// <summary>
    /// Shows the top banner with a sound when SetInGameNotif is 1. For Tip 0, a message containing
    /// '|' has the text after its first '|' put in place of "{0}" in LangStr[182]; for example,
    /// "x|7" shows LangStr[182] with "{0}" replaced by "7". A message with no '|' is shown as it
    /// is. Tip 1 and 2 show fixed texts, and any other Tip shows the banner with its previous text.
    /// </summary>
    public void TopBildirimGel(string Id, string Alici, int Tip, string Mesaj)
    {
        if (PlayerPrefs.GetInt("SetInGameNotif") == 1)
        {
            switch (Tip)
            {
                case 0:
                    if (Mesaj.Contains("|"))
                        Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[182].Replace("{0}", Mesaj.Split('|')[1]);
                    else
                        Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = Mesaj;
                    break;
                case 1:
                    Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[144];
                    break;
                case 2:
                    Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[145];
                    break;
            }
            Sound("SeritBildirim");
            PopUpGel(Canvas.transform.FindChild("SeritBildirim").gameObject);
        }
    }
    /// <summary>
    /// Shows the banner when SetInGameNotif is 1. The message "0" is replaced by LangStr[185], and
    /// any other message is shown as given.
    /// </summary>
    public void YesilSeritBildirimGel(string Mesaj)
    {
        if (PlayerPrefs.GetInt("SetInGameNotif") == 1)
        {
            switch (Mesaj)
            {
                case "0":
                    Mesaj = SharedCls.LangStr[185];
                    break;
            }
            Sound("SeritBildirim");
            Canvas.transform.FindChild("SeritBildirim").FindChild("Txt").GetComponent<Text>().text = Mesaj;
            PopUpGel(Canvas.transform.FindChild("SeritBildirim").gameObject);
        }
    }
    /// <summary>
    /// "Quit" exits the application, and "OnlineQuit" loads the AcilisEkran scene. Any other value
    /// is treated as a scene name: the store pop-up is reset first, and music is muted when that
    /// scene is WheelPlay.
    /// </summary>
    public void SahneYukle(string pStr)
    {
        if (pStr == "Quit")
            Application.Quit();
        else if (pStr == "OnlineQuit")
            Application.LoadLevel("AcilisEkran");
        else
        {
            if (pStr == "WheelPlay")
                GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
            GameObject.Find("Game").transform.FindChild("Store").GetComponent<StorePop>().Sifirla();
            Application.LoadLevel(pStr);
        }
    }
    /// <summary>
    /// Toggles one settings row, chosen by the row object's name. A visible BtnKapat means the
    /// setting is currently off, so the tap turns it on, saves 1 and swaps to BtnAc; otherwise it
    /// saves 0 and swaps back. Row names other than Satir1 to Satir5 are ignored.
    /// </summary>
    public void SubSettings(GameObject pGame)
    {
        switch (pGame.name)
        {
            case "Satir1":
                if (pGame.transform.FindChild("BtnKapat").gameObject.activeInHierarchy)
                {
                    // Only the music and sound rows change audio straight away. Music goes to 0.4
                    // or 0, and sound calls SesleriAc or SesleriKapa. Rows 3 to 5 only save their
                    // value.
                    PlayerPrefs.SetInt("SetMusic", 1);
                    GameObject.Find("Music").GetComponent<AudioSource>().volume = 0.4f;
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(false);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("SetMusic", 0);
                    GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(true);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(false);
                }
                break;
            case "Satir2":
                if (pGame.transform.FindChild("BtnKapat").gameObject.activeInHierarchy)
                {
                    PlayerPrefs.SetInt("SetSound", 1);
                    SesleriAc();
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(false);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("SetSound", 0);
                    SesleriKapa();
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(true);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(false);
                }
                break;
            case "Satir3":
                if (pGame.transform.FindChild("BtnKapat").gameObject.activeInHierarchy)
                {
                    PlayerPrefs.SetInt("SetPhoneNotif", 1);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(false);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("SetPhoneNotif", 0);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(true);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(false);
                }
                break;
            case "Satir4":
                if (pGame.transform.FindChild("BtnKapat").gameObject.activeInHierarchy)
                {
                    PlayerPrefs.SetInt("SetPhoneNotifSound", 1);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(false);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("SetPhoneNotifSound", 0);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(true);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(false);
                }
                break;
            case "Satir5":
                if (pGame.transform.FindChild("BtnKapat").gameObject.activeInHierarchy)
                {
                    PlayerPrefs.SetInt("SetInGameNotif", 1);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(false);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("SetInGameNotif", 0);
                    pGame.transform.FindChild("BtnKapat").gameObject.SetActive(true);
                    pGame.transform.FindChild("BtnAc").gameObject.SetActive(false);
                }
                break;
        }        
    }
    /// <summary>
    /// Redraws saved settings when the scene loads, but only after SetMusic has been saved at least
    /// once. Each setting stored as 0 shows its row as off, and music and effects are muted to
    /// match. Settings stored as 1 keep the row state the scene was built with. Rows 6 and 7 read
    /// the SetDiscoverable and SetFbPic keys.
    /// </summary>
    public void SubSettingsSet()
    {
        if (PlayerPrefs.HasKey("SetMusic"))
        {
            if (PlayerPrefs.GetInt("SetMusic") == 0)
            {                
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir1").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir1").FindChild("BtnAc").gameObject.SetActive(false);
                GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
            }
            if (PlayerPrefs.GetInt("SetSound") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir2").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir2").FindChild("BtnAc").gameObject.SetActive(false);
                SesleriKapa();
            }
            if (PlayerPrefs.GetInt("SetPhoneNotif") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir3").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir3").FindChild("BtnAc").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("SetPhoneNotifSound") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir4").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir4").FindChild("BtnAc").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("SetInGameNotif") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir5").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir5").FindChild("BtnAc").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("SetDiscoverable") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir6").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir6").FindChild("BtnAc").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("SetFbPic") == 0)
            {
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir7").FindChild("BtnKapat").gameObject.SetActive(true);
                Canvas.transform.FindChild("SubSettings").FindChild("SatirGrup").FindChild("Satir7").FindChild("BtnAc").gameObject.SetActive(false);
            }
        }
    }
    #region Join PopUp Buttons
    /// <summary>
    /// One-time free-gem reward for opening the game's Facebook page. The handler gives 2 gems,
    /// saves them, updates the pop-up balance, marks the row as done and stores BtnFace as 1, so
    /// Start keeps the row ticked on later visits. Nothing checks that the page was actually liked.
    /// </summary>
    public void BtnFacebook()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnFacebookLike", SharedCls.UEmail, 1);
        Application.OpenURL("https://www.facebook.com/nitridgame/?fref=ts");
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[187];
        PopUpGel(Canvas.transform.FindChild("GemPopUp").gameObject);
        // For example, 10 gems become 12, saved to ObscuredPrefs before the label reads the value
        // back.
        SharedCls.Gem += 2;
        ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
        Sound("GemWin");
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Btn").GetComponent<Button>().enabled = false;        
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("FbLike").FindChild("ImgTik").gameObject.SetActive(true);        
        PlayerPrefs.SetInt("BtnFace", 1);
    }
    /// <summary>
    /// Same flow as BtnFacebook for the game's Twitter page, storing BtnTwitter as 1.
    /// </summary>
    public void BtnTwitter()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnTwitter", SharedCls.UEmail, 1);
        Application.OpenURL("https://twitter.com/nitridgame");
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[187];
        PopUpGel(Canvas.transform.FindChild("GemPopUp").gameObject);
        SharedCls.Gem += 2;
        ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
        Sound("GemWin");
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Btn").GetComponent<Button>().enabled = false;
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Twitter").FindChild("ImgTik").gameObject.SetActive(true);        
        PlayerPrefs.SetInt("BtnTwitter", 1);
    }
    /// <summary>
    /// Same flow as BtnFacebook for the game's YouTube channel, storing BtnYoutube as 1.
    /// </summary>
    public void BtnYoutube()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnYoutube", SharedCls.UEmail, 1);
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[187];
        PopUpGel(Canvas.transform.FindChild("GemPopUp").gameObject);
        SharedCls.Gem += 2;
        ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
        Sound("GemWin");
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Btn").GetComponent<Button>().enabled = false;
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("Btn").FindChild("Txt").gameObject.SetActive(false);
        GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("List").FindChild("ListGrup").FindChild("Youtube").FindChild("ImgTik").gameObject.SetActive(true);
        PlayerPrefs.SetInt("BtnYoutube", 1);
    }
    /// <summary>
    /// Starts a Facebook login, initialising the SDK first when needed. Nothing happens when
    /// already logged in. The gem bonus for this row is paid by FbEvent on the first "Login"
    /// message, not here.
    /// </summary>
    public void BtnFbLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnFacebookLogin", SharedCls.UEmail, 1);
        if (Facebook.Unity.FB.IsLoggedIn)
        {
        }
        else if (Facebook.Unity.FB.IsInitialized)
            SharedCls.FBLogin();
        else
        {
            SharedCls.FaceInit();
            SharedCls.CallFBLogin();
        }
    }
    /// <summary>
    /// Shows a rewarded video from the rewardedVideoZone placement only when Unity Ads reports it
    /// ready; otherwise the tap does nothing.
    /// </summary>
    public void BtnVideo()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnVideo", SharedCls.UEmail, 1);

            if (Advertisement.IsReady("rewardedVideoZone"))
            {
                Advertisement.Show("rewardedVideoZone", new ShowOptions
                {
                    resultCallback = result =>
                    {
                        // Only a finished view pays out, one gem, with the gem pop-up and sound.
                        // Skipped or failed views fall through the switch and change nothing.
                        switch (result)
                        {
                            case ShowResult.Finished:
                                GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = SharedCls.LangStr[187];
                                PopUpGel(Canvas.transform.FindChild("GemPopUp").gameObject);
                                SharedCls.Gem += 1;
                                ObscuredPrefs.SetInt("Gem", SharedCls.Gem);
                                GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<Text>().text = ObscuredPrefs.GetInt("Gem").ToString();
                                Sound("GemWin");
                                break;
                        }
                    }
                });
            }
    }
    /// <summary>
    /// One-time reward of 20 gems for opening a store listing. After the reward is given, the
    /// MoreGames panel is removed and BtnJeopardy is stored as 1, so SetLang destroys the panel on
    /// every later load.
    /// </summary>
    public void BtnJeopardy()
    {
        if (Application.platform == RuntimePlatform.Android)
            SharedCls.googleAnalytics.LogEvent("FreeGem", "BtnJeopardy", SharedCls.UEmail, 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID&hl=tr");
        // Every "2" in the gem pop-up's current label becomes "20". For example, a label
        // containing "+2" shows "+20". The label text is not reset from LangStr first.
        GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text = GameObject.Find("Game").transform.FindChild("GemPopUp").FindChild("Img").FindChild("Txt").GetComponent<Text>().text.Replace("2", "20");
        PopUpGel(Canvas.transform.FindChild("GemPopUp").gameObject);
        SharedCls.Gem += 20;
        ObscuredPrefs.SetInt("Gem", SharedCls.Gem);        
        Sound("GemWin");
        // The panel is hidden at once, because Destroy only takes effect at the end of the frame.
        GameObject.Find("Game").transform.FindChild("MoreGames").gameObject.SetActive(false);
        Destroy(GameObject.Find("Game").transform.FindChild("MoreGames").gameObject);        
        PlayerPrefs.SetInt("BtnJeopardy", 1);
    }

    #endregion
    /// <summary>
    /// Android only. Opens the platform leaderboard when already signed in. Otherwise it asks
    /// Social.localUser to authenticate and stores the result in SharedCls.GPLoginDurumu.
    /// </summary>
    public void BtnSiralama()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (SharedCls.GPLoginDurumu)
            {
                Social.ShowLeaderboardUI();
            }
            else
            {
                Social.localUser.Authenticate((bool success) => {
                    if (success)
                    {
                        SharedCls.GPLoginDurumu = true;
                        Debug.Log("You've successfully logged in");
                        // After a successful sign-in, the method is called again one second later.
                        // With GPLoginDurumu now true, that second call opens the leaderboard. A
                        // failed sign-in leaves the flag false, and the next tap tries again.
                        Invoke("BtnSiralama", 1f);
                    }
                    else
                    {
                        SharedCls.GPLoginDurumu = false;
                        Debug.Log("Login failed for some reason");
                    }
                });
            }
        }
    }
}
