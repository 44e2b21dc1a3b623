// Stand-in for the Unity player loop. The one stand-in-only class: the console host and the tests
// register the levels' builder, load a level, run frames or seconds and press, move or release the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Animator> animators = new List<Animator>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly HashSet<long> overlaps = new HashSet<long>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static Action<string> builder;
        internal static string pendingLevel;
        internal static int frame;
        static float fixedTime;

        public static bool QuitRequested { get; internal set; }
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Register(Action<string> levelBuilder) { builder = levelBuilder; }

        // Drops every object, routine and input, sets the clock to zero and reads PlayerPrefs afresh.
        public static void Reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); routines.Clear(); animators.Clear(); colliders.Clear(); behaviours.Clear(); invokes.Clear(); overlaps.Clear(); Errors.Clear(); Social.boards.Clear();
            frame = 0; fixedTime = 0; Time.time = 0; pendingLevel = null; QuitRequested = false;
            Application.loadedLevelName = string.Empty;
            Application.targetFrameRate = -1;
            Input.Clear();
            PlayerPrefs.Reload();
        }

        public static void Load(string level)
        {
            pendingLevel = level;
            LoadPending();
        }

        public static IEnumerable<GameObject> Objects { get { return Live(); } }

        public static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }
        public static void Seconds(float seconds)
        {
            float end = Time.time + seconds - 1e-4f;
            while (Time.time < end && !QuitRequested) Frame();
        }

        public static void MouseDown(float x, float y) { Input.position = new Vector3(x, y, 0); Input.down = true; Frame(); }
        public static void MouseMove(float dx, float dy) { Input.position += new Vector3(dx, dy, 0); Input.axisX = dx; Input.axisY = dy; Frame(); }
        public static void MouseUp() { Input.up = true; Frame(); }

        public static void Frame()
        {
            frame++;
            // Each frame moves the clock by a fixed 1/targetFrameRate, or 1/30 s when no rate is
            // set, rather than by the real elapsed time Unity measures.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            Time.time += dt;
            // Physics steps are fixed at 0.02 s, where Unity reads Time.fixedDeltaTime; at 30
            // frames a second the first frame (t ≈ 0.033) holds one step and the second (t ≈
            // 0.067) holds two.
            while (fixedTime + 0.02f <= Time.time + 1e-5f)
            {
                fixedTime += 0.02f;
                Time.deltaTime = 0.02f;
                foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Methods(b.GetType(), "FixedUpdate").Length > 0) Send(b, "FixedUpdate", null);
                Triggers();
            }
            Time.deltaTime = dt;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started) { b.started = true; Send(b, "Start", null); }
            foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "Update", null);
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || c.owner.gameObject.dying || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c)) Step(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (Invocation inv in invokes.ToArray())
                if (inv.at <= Time.time) { invokes.Remove(inv); if (Usable(inv.owner)) Send(inv.owner, inv.method, null); }
            foreach (Animator a in animators.ToArray()) a.FireEvents();
            EndOfFrame();
            Input.Clear();
        }

        static bool Ready(Coroutine c)
        {
            if (c.readyFrame > frame) return false;
            if (c.waitFor is WaitForSeconds) return Time.time + 1e-5f >= ((WaitForSeconds)c.waitFor).seconds;
            if (c.waitFor is WWW) { ((WWW)c.waitFor).Wait(); return true; }
            if (c.waitFor is Coroutine) return ((Coroutine)c.waitFor).done;
            return true;
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { c.done = true; return; }
            object y = c.routine.Current;
            c.readyFrame = frame + 1;
            c.waitFor = y is WaitForSeconds ? new WaitForSeconds(Time.time + ((WaitForSeconds)y).seconds) : y;
        }

        static void EndOfFrame()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.dying) Remove(go);
                else go.components.RemoveAll(c => c.destroyed);
            }
            LoadPending();
        }

        static void LoadPending()
        {
            while (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keep) Destroy(go);
                foreach (GameObject go in objects.ToArray()) if (go.dying) Remove(go);
                Application.loadedLevelName = level;
                if (builder != null) builder(level);
            }
        }

        static void Remove(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    foreach (MethodInfo m in Methods(c.GetType(), "OnDestroy"))
                        try { m.Invoke(c, null); } catch (TargetInvocationException e) { Report(e.InnerException); }
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            Transform p = go.transform.parent;
            if (p != null) p.children.Remove(go.transform);
        }

        /// <summary>
        /// Destroying a component marks it destroyed at once and never calls its OnDestroy; Unity
        /// waits until the end of the frame and calls OnDestroy on a destroyed script.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                obj.destroyed = true;
                foreach (Coroutine c in routines) if (c.owner == obj) c.done = true;
                return;
            }
            Mark(go);
        }

        static void Mark(GameObject go)
        {
            go.dying = true;
            StopRoutinesUnder(go);
            foreach (Transform t in go.transform.children) Mark(t.gameObject);
        }

        internal static void StopRoutinesUnder(GameObject go)
        {
            foreach (Coroutine c in routines)
                if (!c.owner.destroyed && IsUnder(c.owner.transform, go.transform)) c.done = true;
        }

        static bool IsUnder(Transform t, Transform top)
        {
            for (; t != null; t = t.parent) if (t == top) return true;
            return false;
        }

        internal static List<GameObject> Live()
        {
            return objects.FindAll(g => !g.dying && !g.destroyed);
        }

        static List<MonoBehaviour> Behaviours()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.FindAll(Usable);
        }

        static bool Usable(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        // Calls a message by name, public or private, with no argument or with the one given.
        internal static void Send(Component target, string name, object arg)
        {
            if (target.destroyed || target.gameObject.dying) return;
            if (target is MonoBehaviour && name != "Awake" && !Usable((MonoBehaviour)target)) return;
            MethodInfo[] found = Methods(target.GetType(), name);
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && !(arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) continue;
                if (ps.Length == 0 && arg != null && found.Length > 1) continue;
                object result;
                try { result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg }); }
                catch (TargetInvocationException e) { Report(e.InnerException); return; }
                if (result is IEnumerator) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
                return;
            }
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            var key = (type, name);
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
                methods[key] = found = list.ToArray();
            }
            return found;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>
        /// Only circle pairs with at least one trigger are tested, no Rigidbody2D is needed, and
        /// only OnTriggerEnter2D is sent, once when a pair starts to overlap; Unity also requires a
        /// rigidbody and sends OnTriggerStay2D and OnTriggerExit2D.
        /// </summary>
        static void Triggers()
        {
            colliders.RemoveAll(c => c.destroyed);
            List<Collider2D> list = colliders.FindAll(c => c.enabled && c.gameObject.activeInHierarchy);
            Vector3[] centres = list.ConvertAll(c => c.transform.position).ToArray();
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                {
                    Collider2D a = list[i], b = list[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (Vector3.Distance(centres[i], centres[j]) >= a.Radius + b.Radius) continue;
                    long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
                    now.Add(key);
                    if (overlaps.Contains(key)) continue;
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            // Only a root copy made without a parent gets the "(Clone)" suffix; Unity adds it to
            // the top object of every Instantiate, parent or not.
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            Transform t = copy.transform;
            if (parent != null) { t.parent = parent; }
            t.localPosition = original.transform.localPosition;
            t.localRotation = original.transform.localRotation;
            t.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour) ((MonoBehaviour)cc).started = false;
                copy.components.Add(cc);
                if (cc is MonoBehaviour) behaviours.Add((MonoBehaviour)cc);
                // Awake runs on each copied script as soon as it is added, before the later
                // components and the children exist; Unity calls Awake only after the whole copy
                // is built.
                Send(cc, "Awake", null);
            }
            foreach (Transform child in original.transform.children.ToArray()) Clone(child.gameObject, t);
            return copy;
        }
    }
}
