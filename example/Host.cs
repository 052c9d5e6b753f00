// The host's typed commands: each acts as the player, the device or the engine would, and prints what it
// did; Debug.Log and the stand-ins print as they go. An object is found by name, inactive ones too.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Instance members of any access, as the inspector and UI events reach them; static members
    /// never match.
    /// </summary>
    const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public const string help = "commands: wait SECONDS | click OBJECT METHOD [ARG] | key NAME | gui TEXT | set OBJECT FIELD VALUE"
        + " | collide OBJECT OTHER | pause | resume | load SCENE | show [OBJECT] | prefs";

    /// <summary>
    /// Returns the first name match, roots in order, each with its subtree, so of two same-named
    /// objects only the first is reachable; returns null, with nothing logged, when none matches.
    /// </summary>
    public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name);

    public static void Run(string line)
    {
        // Only the first space splits: "click Panel Open level 3" gives rest "Panel Open level 3",
        // words Panel, Open, level, 3, and argument "level 3".
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1].Trim() : "";
        var args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "": break;
            case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            // Missing words or an unparsable value throw here; the input loop catches the
            // exception and prints the help.
            case "click": Click(args[0], args[1], args.Length > 2 ? string.Join(" ", args.Skip(2)) : null); break;
            case "key": Key(rest); break;
            case "gui": Gui(rest); break;
            case "set": Set(args[0], args[1], string.Join(" ", args.Skip(2))); break;
            case "collide": Collide(args[0], args[1]); break;
            case "pause": Broadcast("OnApplicationPause", true); break;
            case "resume": Broadcast("OnApplicationPause", false); break;
            case "load": Load(rest); break;
            case "show": Show(rest); break;
            case "prefs": Debug.Log(File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath).TrimEnd() : "(no PlayerPrefs)"); break;
            default: Debug.Log("unknown command '" + words[0] + "'; " + help); break;
        }
    }

    // frames of 0.02 s, however time is scaled
    public static void Wait(float seconds)
    {
        Debug.Log("wait " + seconds + " s");
        // Frames step at 0.02 s unscaled: wait 1 steps 50 frames and wait 0.5 steps 25, with
        // fractions rounded to a whole count; game time then moves by frames times 0.02 times
        // Time.timeScale.
        for (int i = 0; i < Math.Round(seconds / Engine.frameTime); i++) Engine.Step();
    }

    // a UI button's On Click; a coroutine it returns is started on its script
    public static void Click(string obj, string method, string arg)
    {
        var target = Get(obj);
        if (target == null) return;
        // The first component, in the object's order, that has a method of that name wins; two
        // overloads of the name make GetMethod throw.
        var (script, m) = target.GetComponents<Component>().Select(c => (c, c.GetType().GetMethod(method, members))).FirstOrDefault(p => p.Item2 != null);
        if (script == null)
        {
            Debug.Log("no method " + method + " on " + obj);
            return;
        }
        Debug.Log("click " + obj + " " + method + (arg == null ? "" : " " + arg));
        var ps = m.GetParameters();
        // A parameterless method gets no argument; otherwise the text is converted to its first
        // parameter's type. A returned IEnumerator starts as a coroutine, and its first step runs
        // at once.
        if (Engine.Invoke(m, script, ps.Length == 0 ? null : new[] { Value(ps[0].ParameterType, arg) }) is IEnumerator routine)
            ((MonoBehaviour)script).StartCoroutine(routine);
        // One frame follows, so scripts the click activated get their Start and live ones their
        // Update.
        Engine.Step();
    }

    public static void Key(string name)
    {
        if (!Enum.TryParse(name, out KeyCode key))
        {
            Debug.Log("unknown key " + name);
            return;
        }
        Debug.Log("key " + key);
        // Step clears the keys at the end of this frame, so the key counts as pressed for that
        // frame only.
        Engine.keys.Add(key);
        Engine.Step();
    }

    public static void Gui(string text)
    {
        Debug.Log("gui " + text);
        // Like a key, the press lasts one frame: Step clears it after the OnGUI pass.
        Engine.guiPress = text;
        Engine.Step();
    }

    // the inspector: a field or property of one of the object's components
    public static void Set(string obj, string name, string value)
    {
        foreach (var c in Get(obj)?.GetComponents<Component>() ?? new Component[0])
        {
            var field = c.GetType().GetField(name, members);
            var property = c.GetType().GetProperty(name, members);
            // A field wins over a same-named property, a property needs a setter, and only the
            // first component having either is changed.
            if (field == null && property?.CanWrite != true) continue;
            if (field != null) field.SetValue(c, Value(field.FieldType, value));
            else property.SetValue(c, Value(property.PropertyType, value));
            Debug.Log("set " + obj + " " + c + "." + name + " = " + value);
            return;
        }
        Debug.Log("no field " + name + " on " + obj);
    }

    // a contact over two physics steps
    public static void Collide(string obj, string other)
    {
        var a = Get(obj);
        var b = Get(other);
        if (a == null || b == null) return;
        Debug.Log("collide " + obj + " " + other);
        // Only the first object is told, each time with a Collision made from the other.
        a.SendMessage("OnCollisionEnter", new Collision(b));
        Engine.Step();
        a.SendMessage("OnCollisionStay", new Collision(b));
        Engine.Step();
    }

    public static void Broadcast(string method, object arg)
    {
        Debug.Log(method + "(" + arg + ")");
        // The active objects are listed before any is called, so handlers that activate or remove
        // objects do not change who is told; no frame is stepped.
        foreach (var g in Engine.All().Where(g => g.activeInHierarchy).ToArray()) g.SendMessage(method, arg);
    }

    // the frame that loads it, then the scene's first frame (its Start)
    public static void Load(string scene)
    {
        Debug.Log("load " + scene);
        // LoadScene only requests the scene; the first Step swaps it in at its end, and the second
        // runs the new scripts' Start.
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    // the active objects, or one object's active subtree
    public static void Show(string obj)
    {
        // A named object is shown even when inactive; an unknown name gives null, which the next
        // line skips.
        var top = obj == "" ? Engine.Roots.Where(g => g.activeInHierarchy).ToArray() : new[] { Get(obj) };
        foreach (var g in top.Where(g => g != null)) Show(g, "");
        if (obj == "" && Engine.guiLabels.Count > 0) Debug.Log("GUI: " + string.Join(" | ", Engine.guiLabels));
    }

    static void Show(GameObject g, string indent)
    {
        Debug.Log(indent + g.name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position + Turn(g.transform) + ": " + string.Join(", ", g.GetComponents<Component>().Select(Describe)));
        for (int i = 0; i < g.transform.childCount; i++)
            if (g.transform.GetChild(i).gameObject.activeInHierarchy) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }

    /// <summary>
    /// The angles are compared as printed text, so only a rotation that prints as all zeros is left
    /// out.
    /// </summary>
    static string Turn(Transform t) => t.localRotation.eulerAngles.ToString() is var angles && angles != "(0, 0, 0)" ? " turned " + angles : "";

    // a script with its own public numbers, flags and texts
    static string Describe(Component c) => c + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
        .Where(f => c is MonoBehaviour && (f.FieldType.IsPrimitive || f.FieldType == typeof(string))).Select(f => " " + f.Name + "=" + f.GetValue(c)));

    static GameObject Get(string name)
    {
        var g = Find(name);
        if (g == null) Debug.Log("no object " + name + " in scene " + Engine.scene);
        return g;
    }

    /// <summary>
    /// GameObjects are looked up by name, and anything else is converted with the invariant
    /// culture, so "0.5" is 0.5 in every locale.
    /// </summary>
    static object Value(Type type, string text) =>
        type == typeof(GameObject) ? Get(text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}
