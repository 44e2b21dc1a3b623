/*
 * Holds the game's shared static state: the language table, gem counts, progress through the
 * current question pack and Facebook profile data. Language and question files are read as text,
 * from the project's Resources folder in the editor and through Resources.Load elsewhere, then
 * split into lines. A pack question is picked at random, and indices already recorded in
 * PlayPackData are skipped. Facebook work runs as a chain of SDK callbacks: init, optional login,
 * then parallel picture and profile requests. These callbacks fill static fields, raise FaceEvent
 * or FaceInviteEvent with a string tag and update scene UI when a named scene is loaded.
 */
using UnityEngine;
using System;
using System.IO;
using Facebook.Unity;
using Facebook.MiniJSON;

using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Sfs2X.Entities.Data;
using UnityEngine.Advertisements;

/// <summary>
/// Every member is static, so values survive scene changes and are shared by every caller.
/// </summary>
public class SharedCls
{
    
     public static ISFSArray Arkadaslarim;
    
    public static string[] LangStr;
    /// <summary>
    /// Builds the language file name "Lang/" + Lang and the pack file name "PACK" + Lang + index.
    /// </summary>
    public static string Lang = "ENG";

    public static GoogleAnalyticsV4 googleAnalytics;

    public static GameObject SfsObje;
    public static GameObject OpenI;
    public static GameObject Track;

    public static int GameTutorial = 0;
    public static int StartCount = 0; //Başlayı Başlama Sayı

    public static bool GPLoginDurumu = false;

    public static Texture2D profilePic = null;
    public static string UEmail = string.Empty; //UserLoginda girilen mail

    /// <summary>
    /// Backing value for Gem, kept only in memory and starting at 20; GemMoney is the persisted
    /// counter.
    /// </summary>
    public static ObscuredInt gem = 20;

    public static string PlayPackName = string.Empty; //En son çalan paketin ismi
    public static ObscuredInt PlayQuestCount = 1; //Oyunda kaçıncı sorunun olduğunu gösterim
    public static ObscuredInt PlayMaxQuest = 0; //Oyunda her turda karışık olarak gelecek soru sayısı. Paket ismi queston file ile paket ismi eşleşiyor
    public static ObscuredInt PlayPackIndex = 0; //Paketlere baksı bir nevi paket sırası
    public static string PlayPackQuest = string.Empty; //Oyunda çalan sorular. Karışık halde geliyor.
    public static ObscuredInt PlayPackQuestIndex = 0; //Paket içerisindeki soruyu tuttuğum değişken.
    /// <summary>
    /// Fields are split on '|': field 1 is the money, field 2 is a colon-separated list of used
    /// question indices, and field 3 is "wins:losses".
    /// </summary>
    public static string PlayPackData = string.Empty; //Adam ne kazandı ve oyunda ödül kazanabilmek için oynaması gereken soru sayısı

    public static bool Version = true;

    public static bool ReklamGosterdim = false;


    public static int InviteCount = 0;

    public static int GemGain = 0;

    public static int PackageScreenState = 0;
    /// <summary>
    /// Every read and write goes straight to ObscuredPrefs under the key "GemMoney", so the value
    /// persists between sessions.
    /// </summary>
    public static ObscuredInt GemMoney
    {
        get { return ObscuredPrefs.GetInt("GemMoney"); }
        set { ObscuredPrefs.SetInt("GemMoney", value); }
    }

    /// <summary>
    /// Outside the "GirisEkran" scene the setter only changes the field. In that scene it also
    /// needs the path Game/JoinPopUp/ImgGemBg/GemTxt to exist.
    /// </summary>
    public static ObscuredInt Gem
    {
        get { return gem; }
        set
        {
            gem = value;

            if (Application.loadedLevelName == "GirisEkran")
            {
                GameObject.Find("Game").transform.FindChild("JoinPopUp").FindChild("ImgGemBg").FindChild("GemTxt").GetComponent<UnityEngine.UI.Text>().text = "" + value;
            }
        }
    }

    #region Face Value

    public static string FaceName = string.Empty;
    public static string FaceId = string.Empty;
    public static string Soru = string.Empty;
    public static string FaceGender = string.Empty;
    public static string Arkadaslar = string.Empty;

    public static List<string> ArkadasListesi = new List<string>();
    public static List<string> DavetListesi = new List<string>();
    #endregion

    #region Events

    /// <summary>
    /// FaceEvent is raised with "Login" or "FbProfilePicture". FaceInviteEvent is raised with
    /// "Davet".
    /// </summary>
    public static event EventHandler FaceEvent;
    public static event EventHandler FaceInviteEvent;


    /// <summary>
    /// This nested delegate, not System.EventHandler, types both events, so subscribers take a
    /// single string tag.
    /// </summary>
    public delegate void EventHandler(string param);

    private static void EventAction(string param)
    {
        // Copying the event to a local first means a handler removed between the null check and
        // the call cannot leave a null to invoke.
        EventHandler handler = FaceEvent;

        if (handler != null)
            handler(param);
    }
    private static void FbInviteAction(string param)
    {
        EventHandler handler = FaceInviteEvent;

        if (handler != null)
            handler(param);
    }

    #endregion
    
    #region Values

    public static GameObject Store = null;
    public static GameObject Muzik = null;

    public static GameObject NAds;

    #endregion

    public static bool aldim = false;
    public static bool RandomGameDon = false;
    public static bool PlayAgainDon = false;
    /// <summary>
    /// DATA BASE GÖNDERMEK İÇİN GELEN BİLGİLERİN HANGİ PAKETTEN OLDUĞUNUN KONTROLÜ
    /// </summary>
    #region PackMethod
    public static String SonPlayAgainUser = String.Empty;
    public static bool SonPlayAgainUserCikti = false;
    /// <summary>
    /// With Lang "ENG" and PlayPackIndex 3, this reads PACKENG3. In the editor a missing file
    /// leaves PackFile empty. The result lands in PlayPackQuest and, through SelectPackQuest, in
    /// PlayPackQuestIndex.
    /// </summary>
    public static void GetPackOneQuest()
    {
        Debug.Log(PlayPackIndex);
        string FileName = "PACK" + Lang +  "" + PlayPackIndex;
        string PackFile = string.Empty;
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            String path = Application.dataPath + "/Resources/Question/" + FileName + ".txt";
            if (File.Exists(path))
            {
                using StreamReader line = new StreamReader(path);
                PackFile = line.ReadToEnd();
            }
        }
        else
        {
            TextAsset line = (TextAsset)Resources.Load("Question/" + FileName, typeof(TextAsset));
            PackFile = System.Text.Encoding.UTF8.GetString(line.bytes);
        }
        PlayPackQuest = SelectPackQuest(PackFile);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the index is 0 to Length-1. A
    /// trailing '\n' yields an empty last element, which counts as a line. With result 1 (index
    /// already used) it recurses for a new draw. With result 2 (pack exhausted) it returns empty
    /// and leaves PlayPackQuestIndex unchanged.
    /// </summary>
    private static String SelectPackQuest(string pText)
    {
        string[] splitText = pText.Split('\n');

        int RndIndex = UnityEngine.Random.Range(0, splitText.Length);
        string Quest = splitText[RndIndex];

        // Example with 5 lines and used list "1:3": a draw of 3 returns 1 and retries, and a later
        // draw of 2 returns 0 and is accepted.
        int State = CheckPackQuestIndex(RndIndex, splitText.Length);
        if (State == 0)
        {
            PlayPackQuestIndex = RndIndex;
            return Quest;
        }
        else if (State == 1)
        {
            return SelectPackQuest(pText);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns 0 when PlayPackData or its used list is empty, or when pIndex is unused. It returns
    /// 2 once the used list has at least MaxQuest entries, and 1 when pIndex is already listed.
    /// Empty entries count toward the MaxQuest check but are skipped in the match, so "1:3:" counts
    /// as three entries.
    /// </summary>
    private static int CheckPackQuestIndex(int pIndex, int MaxQuest)
    {
        if (PlayPackData != string.Empty)
        {
            string QuestIndex = PlayPackData.Split('|')[2];
            if (QuestIndex != string.Empty)
            {
                if (QuestIndex.Split(':').Length >= MaxQuest)
                {
                    return 2;
                }
                for (int i = 0; i < QuestIndex.Split(':').Length; i++)
                {
                    if (QuestIndex.Split(':')[i] != string.Empty && QuestIndex.Split(':')[i] != null)
                    {
                        if (int.Parse(QuestIndex.Split(':')[i]) == pIndex)
                        {
                            return 1;
                        }
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads field 1 of PlayPackData. Unlike the win and loss getters, a missing or non-numeric
    /// field is not caught here.
    /// </summary>
    public static int GetPackMoney()
    {
        if (PlayPackData != string.Empty)
        {
            return int.Parse(PlayPackData.Split('|')[1]);
        }
        return 0;
    }

    /// <summary>
    /// For field 3 "7:2" this returns 7. Any missing field or parse failure returns 0.
    /// </summary>
    public static int GetPackGalibiyet()
    {
        if (PlayPackData != string.Empty)
        {
            try
            {
                return int.Parse(PlayPackData.Split('|')[3].Split(':')[0]);
            }
            catch
            {
                return 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// For field 3 "7:2" this returns 2. Any missing field or parse failure returns 0.
    /// </summary>
    public static int GetPackMalubiyet()
    {
        if (PlayPackData != string.Empty)
        {
            try
            {
                return int.Parse(PlayPackData.Split('|')[3].Split(':')[1]);
            }
            catch
            {
                return 0;
            }
        }
        return 0;
    }

    #endregion

    #region Other Methots

    /// <summary>
    /// LangStr gets one entry per line of the file, including any '\r' left by Windows line
    /// endings. In the editor a missing file gives a single empty entry.
    /// </summary>
    public static void ReadLangFile()
    {
        string LangFile = string.Empty;
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            String path = Application.dataPath + "/Resources/Lang/" + Lang + ".txt";
            if (File.Exists(path))
            {
                using StreamReader line = new StreamReader(path);
                LangFile = line.ReadToEnd();
            }
        }
        else
        {

            TextAsset line = (TextAsset)Resources.Load("Lang/" + Lang, typeof(TextAsset));
            LangFile = System.Text.Encoding.UTF8.GetString(line.bytes);
        }
        LangStr = LangFile.Split('\n');
    }

    /// <summary>
    /// Cuts by character count, for example ("abcdef", 4) gives "abcd". maxLength must not be
    /// negative and source must not be null.
    /// </summary>
    public static string LimitLength(string source, int maxLength)
    {
        if (source.Length <= maxLength)
            return source;
        else
            return source.Substring(0, maxLength);
    }

    #endregion

    #region Facebook
    /// <summary>
    /// Starts the Facebook SDK. All later profile loading is driven from OnInitComplete.
    /// </summary>
    public static void FaceInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    private static void OnInitComplete()
    {
        string logMessage = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);
        Debug.Log(logMessage);
        // Already logged in: the picture and profile are fetched at once. Otherwise login is
        // retried automatically only if GirisKontrolFB was set to 1 by an earlier successful
        // profile load.
        if (FB.IsLoggedIn)
        {
            FB.API("/me/picture?g&width=200&height=200", HttpMethod.GET, ProfilePhotoCallback);
            FB.API("/me?fields=id,first_name,gender", HttpMethod.GET, ProfileHandleResult);
        }
        else if (PlayerPrefs.GetInt("GirisKontrolFB") == 1)
        {
            FBLogin();
        }
    }

    /// <summary>
    /// When already logged in, this skips the login dialog and requests the same picture and
    /// profile data directly.
    /// </summary>
    public static void FBLogin()
    {
        if (!FB.IsLoggedIn)
        {
            CallFBLogin();
        }
        else
        {
            FB.API("/me/picture?g&width=200&height=200", HttpMethod.GET, ProfilePhotoCallback);
            FB.API("/me?fields=id,first_name,gender", HttpMethod.GET, ProfileHandleResult);
        }
    }

    private static void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game shown: " + isGameShown);
    }

    /// <summary>
    /// The result goes to LoginHandleResult, which starts the profile requests on success.
    /// </summary>
    public static void CallFBLogin()
    {
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, LoginHandleResult);
    }

    private static void CallFBLoginForPublish()
    {
        FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" });
    }

    /// <summary>
    /// A non-empty, non-error, non-cancelled result counts as success. Both Graph requests are then
    /// sent, and publish permission is requested with no callback.
    /// </summary>
    private static void LoginHandleResult(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            FB.API("/me/picture?g&width=200&height=200", HttpMethod.GET, ProfilePhotoCallback);
            FB.API("/me?fields=id,first_name,gender", HttpMethod.GET, ProfileHandleResult);
            Debug.Log("Success Response:\n" + result.RawResult);
            CallFBLoginForPublish();
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
    }

    /// <summary>
    /// Only keys present in the JSON overwrite FaceName, FaceId and FaceGender, so absent keys keep
    /// earlier values. The login flag is saved before "Login" is raised, so the next init logs in
    /// again.
    /// </summary>
    private static void ProfileHandleResult(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error Response:\n" + result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;

            object name, userId, gender;

            if (dict.TryGetValue("first_name", out name))
            {
                FaceName = (string)name;
            }

            if (dict.TryGetValue("id", out userId))
            {
                FaceId = (string)userId;
            }

            if (dict.TryGetValue("gender", out gender))
            {
                FaceGender = (string)gender;
            }

            Debug.Log("Success Response:\n" + result.RawResult);
            PlayerPrefs.SetInt("GirisKontrolFB", 1);
            EventAction("Login");
                                    

            // The lobby name label exists only in the PrSahne2 scene, so other scenes skip this
            // update.
            if (Application.loadedLevelName == "PrSahne2")
            {
                GameObject.Find("Canvas").transform.FindChild("LobiGrup").FindChild("NameTxt").GetComponent<UnityEngine.UI.Text>().text = FaceName;
            }
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
    }

    private static void PhotoHandleResult(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

    }

    /// <summary>
    /// On a texture with no error, the picture is stored, "FbProfilePicture" is raised and a
    /// friends request is started. The request is asynchronous, so the lobby image below is set
    /// before the friend list arrives. PhotoHandleResult runs in every case.
    /// </summary>
    private static void ProfilePhotoCallback(IGraphResult result)
    {
        Debug.Log("FOTO RESULT : ");
            if (string.IsNullOrEmpty(result.Error) && result.Texture != null)
            {
                profilePic = result.Texture;
                EventAction("FbProfilePicture");
                Debug.Log("resmi aldım");

                FB.API("/me/friends?fields=id", HttpMethod.GET, resulta =>
                {
                    if (resulta.Error != null) {
                        Debug.Log(resulta.Error);
                        return;
                    }

                    var dict = Json.Deserialize(resulta.RawResult) as Dictionary<string, object>;

                    // Each entry of "data" must be an object holding a string "id".
                    List<object> list = (List<object>)dict["data"];

                    // IDs 11 and 22 give Arkadaslar ",11,22", with a leading comma. An empty list
                    // leaves the previous value untouched.
                    if (list.Count > 0)
                    {
                        Arkadaslar = string.Empty;
                        foreach (Dictionary<string, object> item in list)
                        {
                            string id = (string)item["id"];

                            Arkadaslar = Arkadaslar + "," + id;

                             Debug.Log(id);
                       }
                    }

                });

                if (Application.loadedLevelName == "PrSahne2")
                {
                    // The 200x200 rect matches the size asked for in the picture request, so the
                    // texture must be at least that large.
                    GameObject.Find("Canvas").transform.FindChild("LobiGrup").FindChild("ProfileImage").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(profilePic, new Rect(0, 0, 200, 200), new Vector2());
                }
            }
            PhotoHandleResult(result);
    }

    /// <summary>
    /// Sends the invite message with no preset recipients or filters, so the SDK shows its own
    /// friend picker. The result goes to AppHandleResult.
    /// </summary>
    public static void CallAppRequestAsFriendSelector()
    {
        FacebookDelegate<IAppRequestResult> callback = AppHandleResult;
        FB.AppRequest("Play Happy Wheel with me!", null, null, null, null, string.Empty, string.Empty, callback);
    }

    /// <summary>
    /// Errors, cancellations and results without "to" change nothing.
    /// </summary>
    public static void AppHandleResult(IResult result)
    {
        if (result == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
        }
        else if (result.Cancelled)
        {
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
            object to;
            if (dict.TryGetValue("to", out to))
            {
                // The "to" value is read as one comma-separated string. It replaces any earlier
                // stored DavetIdleri instead of adding to it.
                PlayerPrefs.SetString("DavetIdleri", (string)to);
                // For "11,22,33" the count rises by 3 and is saved to InviteCount in PlayerPrefs.
                // Nothing here loads that saved value back into the field.
                InviteCount += ((string)to).Split(',').Length;
                PlayerPrefs.SetInt("InviteCount", InviteCount);
                FbInviteAction("Davet");
            }
        }

    }



    #endregion

    public static bool OyunBitti;
}
