/*
 * Runs the app headlessly for a person at a console: Main applies device options from the command
 * line, registers the scenes and starts at Splash, then feeds each non-empty input line to Run
 * until end of input or "quit". Run splits a line into words, honouring double quotes, and turns
 * each command into the matching event: a reflected method call, a click, typed text, a popup
 * answer, a map marker tap, a touch, a camera result, elapsed time or a dump of every Text. Call
 * finds a component or object by name and invokes a public method on it, converting one string
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's and the device's part. Starts at Splash, then reads one command a line
/// (call, click, type, answer, marker, touch, camera, wait, texts, quit) from standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes float.Parse here, in "wait" and in Call read "0.5" with a dot
        // whatever the machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        for (int i = 0; i < args.Length; i++)
        {
            // The option's value is the next argument, or "" when the option comes last.
            string value = i + 1 < args.Length ? args[i + 1] : "";
            switch (args[i])
            {
                // --offline takes no value, so continue skips the i++ below; every other option
                // consumes its value through that i++.
                case "--offline": Application.internetReachability = NetworkReachability.NotReachable; continue;
                case "--lang": Application.systemLanguage = value == "ar" ? SystemLanguage.Arabic : SystemLanguage.English; break;
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value); break;
                // Expects WIDTHxHEIGHT, e.g. "1080x1920" sets width 1080 and height 1920.
                case "--screen": var wh = value.Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); break;
                case "--location": var ll = value.Split(','); Input.location.device = new LocationInfo(float.Parse(ll[0]), float.Parse(ll[1])); break;
                default: Console.WriteLine("Unknown option " + args[i]); return;
            }
            i++;
        }
        // Integer division: 1000 / 30 gives 33 ms per frame.
        Engine.FrameDelayMs = 1000 / 30;
        Scenes.RegisterAll();
        Engine.Start("Splash");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            // A failing command is logged and the loop goes on to the next line.
            try { Run(line.Trim()); }
            catch (Exception e) { Engine.LogException(e); }
        }
    }

    /// <summary>Runs one command as the person would: a button, a click, typing, an answer, a wait.</summary>
    public static void Run(string line)
    {
        // A quoted part becomes one word without its quotes, e.g. type "Search Field" red paint
        // gives [type, Search Field, red, paint].
        var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        // Everything after the command, joined with single spaces, so quotes are lost but spaces
        // inside them are kept.
        string rest = words.Count > 1 ? string.Join(" ", words.Skip(1)) : "";
        switch (words[0])
        {
            case "call": Call(words[1], words.Count > 2 ? words[2] : null); break;
            case "click":
                // An optional 1-based index picks among active objects that share the name: "click
                // OK 2" takes the second; an index past the end gives null.
                var go = Engine.All().Where(g => g.activeInHierarchy && g.name == words[1]).ElementAtOrDefault(words.Count > 2 ? int.Parse(words[2]) - 1 : 0);
                if (go == null) { Console.WriteLine("No active object " + words[1]); break; }
                // The pointer is moved onto the object first, so handlers that read
                // Input.mousePosition see where it was clicked.
                if (Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
                Engine.Click(go);
                break;
            case "type":
                string text = string.Join(" ", words.Skip(2));
                var field = Engine.All().FirstOrDefault(g => g.name == words[1])?.GetComponent<InputField>();
                // With no InputField of that name, the text goes to GUI.typed instead.
                if (field != null) field.text = text; else GUI.typed = text;
                break;
            // The rest must be an exact MNDialogResult name, e.g. "answer YES".
            case "answer": MNPopup.Answer((MNDialogResult)Enum.Parse(typeof(MNDialogResult), rest)); break;
            // Zero-based index into the map's markers, in the order AddMarker created them.
            case "marker": OnlineMaps.instance.markers[int.Parse(rest)].Tap(); break;
            case "touch": EasyTouch.Touch(rest); break;
            // "camera cancel" delivers null, which yields a failed pick; anything else is taken as
            // the photo's path.
            case "camera": AndroidCamera.instance.Deliver(rest == "cancel" ? null : rest); break;
            case "wait": Engine.Run(float.Parse(rest)); break;
            case "texts":
                foreach (var t in UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>()) Console.WriteLine(t.name + ": " + t.text);
                break;
            default: Console.WriteLine("Unknown command " + words[0]); break;
        }
    }

    /// <summary>What a button or slider bound to Script.method does; Object.SetActive true|false for an object.</summary>
    static void Call(string target, string value)
    {
        // Splits at the last dot: "DataBase.TextureInt" gives script "DataBase" and method
        // "TextureInt".
        int dot = target.LastIndexOf('.');
        string script = target.Substring(0, dot), method = target.Substring(dot + 1);
        // Looks the class up in the app's assembly, first as given, then inside the ixbeZa
        // namespace.
        Type type = typeof(DrawLine).Assembly.GetType(script) ?? typeof(DrawLine).Assembly.GetType("ixbeZa." + script);
        // SetActive is handled before the type is used, so here the script part names a
        // GameObject.
        if (method == "SetActive")
        {
            var go = Engine.All().FirstOrDefault(g => g.name == script);
            if (go == null) Console.WriteLine("No script or object " + script);
            else go.SetActive(value == "true");
            return;
        }
        var all = Engine.All().SelectMany(g => g.GetComponents<Component>()).Where(c => type.IsInstanceOfType(c)).ToList();
        // Prefers an instance on an active object and falls back to an inactive one.
        var instance = all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
        if (instance == null) { Console.WriteLine("No " + script + " in this scene"); return; }
        var m = type.GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
        var p = m.GetParameters();
        // Only the first parameter is filled, converted from the string with invariant culture,
        // e.g. "12" for an int parameter.
        object[] callArgs = p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) };
        try { m.Invoke(instance, callArgs); }
        catch (TargetInvocationException e) { Engine.LogException(e); }
    }
}
