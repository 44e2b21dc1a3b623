/*
 * Every test class derives from this base, whose constructor rebuilds the engine's world before
 * each test and whose Dispose checks it afterwards. The constructor points PlayerPrefs at a fresh
 * temp file, clears WWW_HOST, resets and registers the player, reseeds the random source, and
 * clears shared static state. Dispose fails the test if the engine logged errors, then removes the
 * prefs file. Tests run one at a time because they share these process-wide statics and
 * environment variables.
 */
using System;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine afresh, with its own PlayerPrefs file and no state left by another test.
public abstract class Game : IDisposable
{
    /// <summary>
    /// The Guid in "N" form is 32 hex digits with no dashes, so each test instance gets its own
    /// prefs file and cannot read another test's saved values.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "hw-test-" + Guid.NewGuid().ToString("N") + ".prefs");

    protected Game()
    {
        // The prefs path and WWW_HOST are set before Player.Reset and Register, so the engine that
        // starts next sees them; clearing WWW_HOST keeps a server host from a score test out of
        // later tests.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("WWW_HOST", null);
        Player.Reset();
        Player.Register(Scenes.Build);
        // A fixed seed of 7 makes random choices, such as the pack question, repeat from run to
        // run.
        UnityEngine.Random.InitState(7);
        // Every static delegate field of these two types is set to null, so handlers left
        // subscribed by an earlier test's objects cannot fire in this one.
        foreach (Type t in new[] { typeof(SharedCls), typeof(OnePF.OpenIABEventManager) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        SharedCls.GameTutorial = 0;
        SharedCls.PackageScreenState = 0;
        SharedCls.FaceId = SharedCls.FaceName = string.Empty;
        SharedCls.PlayPackData = string.Empty;
        SharedCls.InviteCount = 0;
        SharedCls.profilePic = null;
        OnePF.OpenIAB.Paid = false;
        Facebook.Unity.FB.LogOut();
    }

    public void Dispose()
    {
        // Errors the engine collected during the test body fail the test here, even when the
        // test's own asserts passed.
        Assert.Empty(Player.Errors);
        File.Delete(prefs);
    }

    // The start as a player sees it: splash, loading, pack menu.
    protected static void StartGame()
    {
        Player.Load("AcilisEkran");
        Player.Seconds(3);
        Assert.Equal("GirisEkran", Application.loadedLevelName);
    }

    protected static GameObject Obj(string path) { return GameObject.Find(path); }
    protected static string Txt(string path) { return Obj(path).GetComponent<Text>().text; }
    protected static string State(string path) { return Obj(path).GetComponent<Animator>().State; }
    /// <summary>
    /// Gems are stored through ObscuredPrefs, so they are read back the same way, not through plain
    /// PlayerPrefs.
    /// </summary>
    protected static int Gem { get { return ObscuredPrefs.GetInt("Gem"); } }
}
