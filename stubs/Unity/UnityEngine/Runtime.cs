// Stand-in for Unity's runtime services (UnityEngine): Time, Application, Debug, PlayerPrefs,
// Resources, Input, Camera, Screen and Social (Google Play Games, sign-in service, not rebuilt: one local player).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// Always reports Android, whatever machine it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static int targetFrameRate { get; set; } = -1;
        public static void LoadLevel(string name) { Player.pendingLevel = name; }
        /// <summary>
        /// Only prints the URL instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Quit"); Player.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    // Kept in one file between runs: env PLAYERPREFS_FILE, else a file in the user's home.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".happywheel-playerprefs") : p;
            }
        }

        internal static void Reload() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, string>();
                    if (File.Exists(loadedFrom))
                        foreach (string line in File.ReadAllLines(loadedFrom))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            // Every set rewrites the whole file at once, whereas Unity writes prefs on Save or on
            // quit.
            File.WriteAllLines(loadedFrom, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v; int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Rect and pivot are ignored, and the sprite holds only the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            if (systemTypeInstance == typeof(TextAsset) && File.Exists(file + ".txt"))
            {
                byte[] data = File.ReadAllBytes(file + ".txt");
                return new TextAsset { name = Path.GetFileName(path), bytes = data, text = System.Text.Encoding.UTF8.GetString(data) };
            }
            if (systemTypeInstance == typeof(Sprite) && File.Exists(file + ".png"))
                return new Sprite { name = path };
            return null;
        }
    }

    public static class Input
    {
        internal static Vector3 position;
        internal static bool down, up;
        internal static float axisX, axisY;
        internal static void Clear() { down = up = false; axisX = axisY = 0; }

        public static Vector3 mousePosition { get { return position; } }
        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2, which Unity reports, always read false
        /// here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static float GetAxisRaw(string axisName)
        {
            return axisName == "Mouse X" ? axisX : axisName == "Mouse Y" ? axisY : 0f;
        }
    }

    // One unit a pixel, camera at the origin.
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        /// <summary>
        /// Returns the screen point unchanged.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public static class Social
    {
        class LocalUser : ILocalUser
        {
            /// <summary>
            /// Sign-in always succeeds at once.
            /// </summary>
            public void Authenticate(Action<bool> callback) { callback(true); }
        }
        public static ILocalUser localUser { get; } = new LocalUser();
        internal static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
            callback(true);
        }
        public static void ShowLeaderboardUI()
        {
            foreach (var board in boards) Console.WriteLine("Leaderboard " + board.Key + ": " + board.Value);
        }
    }
}
