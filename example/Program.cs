// The example host, in Unity's place: loads MainMenu, then reads typed commands from standard input,
// one a line, each followed by one frame and one drawing of the screen. It ends at the end of input or
// when the game quits.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Turns a seconds argument into a frame count, rounded and never below 1; with a frame of 0.02
    /// seconds, "0.5" gives 25 frames and "0" gives 1.
    /// </summary>
    static int Frames(string seconds) => Math.Max(1, (int)Math.Round(float.Parse(seconds) / Time.deltaTime));

    static GameObject Find(string name)
    {
        GameObject found = Engine.objects.FirstOrDefault(g => g && g.name == name);
        if (!found) Console.WriteLine("no object " + name);
        return found;
    }

    /// <summary>
    /// Tries int, then bool, then keeps the text: "3" gives the int 3, "true" a bool, "Level2" the
    /// string, and a missing argument stays null.
    /// </summary>
    static object Arg(string text) =>
        text == null ? null : int.TryParse(text, out int i) ? i : bool.TryParse(text, out bool b) ? b : text;

    /// <summary>
    /// Prints any non-string sequence as a bracketed, comma-joined list, recursing into nested
    /// ones, and null as "null"; strings are excluded because they are sequences of chars.
    /// </summary>
    static string Text(object value) =>
        value is IEnumerable list && !(value is string) ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]" : value?.ToString() ?? "null";

    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive"));
        // Lists each component's public instance fields and index-free properties, skipping the
        // ones declared on Component and Object themselves.
        foreach (Component c in g.GetComponents<Component>())
            foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                if (m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object)
                    && (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0))
                    Console.WriteLine("  " + c.GetType().Name + "." + m.Name + " = " + Text(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
    }

    static void Set(GameObject g, string member, string value)
    {
        foreach (Component c in g.GetComponents<Component>())
        {
            // The first component with a public member of that name takes the value, converted
            // with Convert.ChangeType, and the search stops there.
            MemberInfo m = c.GetType().GetMember(member).FirstOrDefault();
            if (m is FieldInfo f) { f.SetValue(c, Convert.ChangeType(value, f.FieldType)); return; }
            if (m is PropertyInfo p) { p.SetValue(c, Convert.ChangeType(value, p.PropertyType)); return; }
        }
        Console.WriteLine("no member " + member + " on " + g.name);
    }

    static void Run(string[] w)
    {
        // load, wait and key need no object; every later command names one in the second word.
        switch (w[0])
        {
            case "load": SceneManager.LoadScene(w[1]); return;
            // One frame fewer than asked, because Command runs one more frame after every command.
            case "wait": for (int i = Frames(w[1]) - 1; i > 0; i--) Engine.Frame(); return;
            case "key":
                if (!Enum.TryParse(w[1], out KeyCode key)) { Console.WriteLine("no key " + w[1]); return; }
                Input.held.Add(key);
                // The key stays held for the given seconds, one frame when none is given, and is
                // released before Command's closing frame.
                for (int i = Frames(w.Length > 2 ? w[2] : "0"); i > 0; i--) Engine.Frame();
                Input.held.Remove(key);
                return;
        }
        GameObject g = Find(w[1]);
        // hit, enter and exit name a second object in the third word; the other commands use the
        // first object for both.
        GameObject other = w[0] == "hit" || w[0] == "enter" || w[0] == "exit" ? Find(w[2]) : g;
        if (!g || !other) return;
        switch (w[0])
        {
            // The third word is the message name, and the optional fourth, parsed by Arg, is its
            // one argument.
            case "click": g.SendMessage(w[2], Arg(w.Length > 3 ? w[3] : null)); break;
            case "hit": g.SendMessage("OnCollisionEnter", new Collision { gameObject = other }); break;
            case "enter": g.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); break;
            case "exit": g.SendMessage("OnTriggerExit", other.GetComponent<Collider>()); break;
            case "select": EventSystem.current.SetSelectedGameObject(g); break;
            case "set": Set(g, w[2], w[3]); break;
            case "tap":
                bool lands = g.GetComponent<ICanvasRaycastFilter>().IsRaycastLocationValid(new Vector2(float.Parse(w[2]), float.Parse(w[3])), null);
                Console.WriteLine("tap " + (lands ? "lands" : "misses"));
                break;
            case "show": Show(g); break;
            default: Console.WriteLine("no command " + w[0]); break;
        }
    }

    /// <summary>Runs one typed command, then one frame, then draws the screen.</summary>
    public static void Command(string line)
    {
        // At most four words, the fourth keeping its spaces: "set Dialog text two words" gives
        // "two words" as the value.
        string[] w = line.Trim().Split(' ', 4);
        // A failing command is reported, and the frame and drawing still happen.
        try { Run(w); }
        catch (Exception e) { Console.WriteLine("can't run " + line + ": " + e.Message); }
        Engine.Frame();
        Engine.Gui();
    }

    public static void Main()
    {
        // Set before the first load, since Engine.Load builds each scene through this hook.
        SceneManager.sceneBuilder = Scenes.Build;
        Engine.Load("MainMenu");
        Engine.Frame();
        string line;
        // Stops at end of input or once Application.isPlaying turns false.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
            if (line.Trim() != "") Command(line);
        PlayerPrefs.Save();
    }
}
