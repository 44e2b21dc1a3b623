// The console host: the engine player's part, nothing of the game. It loads the first level and
// reads commands from standard input (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Player.Register(Scenes.Build);
        Player.Load("AcilisEkran");
        string line;
        // Reading stops at end of input or once the game asks to quit.
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped without being echoed.
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            if (w[0] == "quit") break;
            Console.WriteLine("> " + line.Trim());
            // A failing command, such as a missing argument or an unknown object name, prints one
            // error line and reading goes on.
            try { Run(w, line.Trim()); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    static void Run(string[] w, string line)
    {
        switch (w[0])
        {
            case "wait": Player.Seconds(Num(w[1])); break;
            // The argument is the rest of the line after the third word, so it may hold spaces.
            case "click": Click(GameObject.Find(w[1]), w[2], w.Length > 3 ? Rest(line, 3) : null); break;
            case "type": GameObject.Find(w[1]).GetComponent<InputField>().text = w.Length > 2 ? Rest(line, 2) : string.Empty; break;
            case "mouse":
                if (w[1] == "down") Player.MouseDown(Num(w[2]), Num(w[3]));
                else if (w[1] == "move") Player.MouseMove(Num(w[2]), Num(w[3]));
                else Player.MouseUp();
                break;
            case "show":
                if (w.Length > 1) Show(GameObject.Find(w[1]).transform, w[1]);
                else foreach (GameObject go in Player.Objects) if (go.transform.parent == null) Show(go.transform, go.name);
                break;
            default: Console.WriteLine("unknown command"); break;
        }
    }

    /// <summary>
    /// Invariant culture, so 0.5 parses with a dot under any locale.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Drops the first words by cutting at each next space and trimming, keeping inner spacing:
    /// Rest("click Btn Game.Say hi there", 3) passes through "Btn Game.Say hi there" and "Game.Say
    /// hi there" and returns "hi there".
    /// </summary>
    static string Rest(string line, int words)
    {
        string rest = line;
        for (int i = 0; i < words; i++) rest = rest.Substring(rest.IndexOf(' ')).TrimStart();
        return rest;
    }

    // What a button's click does: the method on the component, if the button can be pressed.
    static void Click(GameObject go, string target, string arg)
    {
        string[] cm = target.Split('.');
        Button button = null;
        // Clickability is judged by the last Button on the object; an active object with no Button
        // is always clickable.
        foreach (Component c in go.GetComponents<Component>()) if (c is Button) button = (Button)c;
        if (!go.activeInHierarchy || (button != null && (!button.enabled || !button.interactable)))
        {
            Console.WriteLine("not clickable");
            return;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            // Matches the short type name before the dot; the first match is invoked and any later
            // ones are ignored.
            if (c.GetType().Name != cm[0]) continue;
            MethodInfo m = c.GetType().GetMethod(cm[1], BindingFlags.Instance | BindingFlags.Public);
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                Type t = ps[0].ParameterType;
                // A GameObject argument is found by name, a string passes as is, and anything else
                // is converted, e.g. "3" to int 3.
                args[0] = t == typeof(GameObject) ? GameObject.Find(arg)
                    : t == typeof(string) ? arg
                    : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
            }
            // Exceptions inside the called method arrive wrapped, so the inner message is printed.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException.Message); }
            return;
        }
        Console.WriteLine("no component " + cm[0]);
    }

    // Each active Text with its path and text, and each Animator's last state.
    static void Show(Transform t, string path)
    {
        // An inactive object hides its whole subtree.
        if (!t.gameObject.activeInHierarchy) return;
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            // Newlines are escaped so each Text stays on one output line.
            if (c is Text && ((Text)c).enabled) Console.WriteLine(path + ": " + ((Text)c).text.Replace("\n", "\\n"));
            if (c is Animator && ((Animator)c).State != string.Empty) Console.WriteLine(path + " [" + ((Animator)c).State + "]");
        }
        // Child paths join names with a slash, e.g. Canvas/Panel/Txt.
        foreach (Transform child in t) Show(child, path + "/" + child.name);
    }
}
