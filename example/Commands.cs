// The console host's commands: each turns into the click, gesture, tap or key press a player
// would make, then one frame runs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DigitalRuby.BasicTouchGesturePack;
using UnityEngine;

public static class Commands
{
    public const float frame = 0.02f;

    /// <summary>
    /// Every command but quit, an unknown one included, ends with one Engine.Step of frame seconds,
    /// so the next command sees the state a frame later.
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "press":
                // press takes Type.Method and uses the first active component of that class name;
                // GetMethod with Type.EmptyTypes finds only a public method with no parameters.
                var parts = arg.Split('.');
                var target = Active().SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == parts[0]);
                if (target == null || target.GetType().GetMethod(parts[1], Type.EmptyTypes) == null)
                    Console.WriteLine("no active " + arg);
                else
                    Engine.Call(target, parts[1]);
                break;
            case "doubletap":
                Send("OnDoubleTap", new TapGesture { Selection = Hit(arg) });
                break;
            case "longpress":
                Send("OnLongPress", new LongPressGesture { Selection = Hit(arg) });
                break;
            case "tap":
                if (words.Length == 4)
                    Send("OnTap", new TapGesture { Position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])) });
                else
                    Send("OnTap", new TapGesture { Selection = Hit(arg), Position = Find(arg)?.transform.position ?? Vector3.zero });
                break;
            case "back":
                Engine.Press(KeyCode.Escape);
                break;
            case "answer":
                // The argument must match an AndroidDialogResult member name; with no dialog open
                // nothing happens but the frame.
                AndroidRateUsPopUp.open?.Answer(Enum.Parse<AndroidDialogResult>(arg));
                break;
            case "slide":
                // UISlider.value runs onChange only when the number changes.
                Find(arg).GetComponent<UISlider>().value = Number(words[2]);
                break;
            case "wait":
                // Stops above 1 because the step after the switch adds the last frame: wait 1
                // gives round(1 / 0.02) = 50, so 49 steps here plus one; anything under a frame
                // still runs one.
                for (int i = (int)Math.Round(Number(arg) / frame); i > 1; i--)
                    Engine.Step(frame);
                break;
            case "show":
                Show(Find(arg, true));
                break;
            case "list":
                Console.WriteLine(string.Join(" ", Active().Select(o => o.name).Where(n => n.StartsWith(arg))));
                break;
            case "prefs":
                Console.Write(File.Exists("PlayerPrefs.txt") ? File.ReadAllText("PlayerPrefs.txt") : "");
                break;
            case "quit":
                Engine.quitRequested = true;
                // Returns before the closing step, so quitting runs no further frame.
                return;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        Engine.Step(frame);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Copied before any message goes out, so objects a handler activates miss that pass.
    /// </summary>
    static GameObject[] Active() => Engine.objects.Where(o => o.activeInHierarchy).ToArray();

    static void Send(string message, object gesture)
    {
        foreach (var o in Active())
            o.SendMessage(message, gesture);
    }

    /// <summary>The active object of that name, or with all set, the first of any state.</summary>
    public static GameObject Find(string name, bool all = false)
    {
        return Active().FirstOrDefault(o => o.name == name) ?? (all ? Engine.objects.FirstOrDefault(o => o.name == name) : null);
    }

    /// <summary>The active object of that name while one of its colliders is on, as the gesture raycaster hits it.</summary>
    static GameObject Hit(string name)
    {
        var o = Find(name);
        return o != null && o.components.OfType<Collider>().Any(c => c.enabled) ? o : null;
    }

    static void Show(GameObject o)
    {
        if (o == null)
        {
            Console.WriteLine("no such object");
            return;
        }
        Console.WriteLine(o.name + (o.activeInHierarchy ? " active " : " inactive ") + o.transform.position);
        foreach (var c in o.components.Where(c => !(c is Transform)))
        {
            // Fields include inherited ones, but properties only those of the component's own
            // class, which keeps Component's gameObject, transform, tag and name out of the
            // listing.
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + "=" + Text(p.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    static string Text(object value)
    {
        // Arrays print only their length, e.g. [29] for detailViewMinionDesc.
        if (value is Array a)
            return "[" + a.Length + "]";
        if (value is UnityEngine.Object o)
            return o ? o.name : "null";
        // Invariant culture, so floats print the way Number parses them.
        return value is float f ? f.ToString(CultureInfo.InvariantCulture) : value?.ToString() ?? "null";
    }
}
