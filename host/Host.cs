// The start: plays Unity's part for the game's scripts. It loads scene 0, then reads one command
// a line from standard input (tap NAME, key escape, steer X, drive X, wait S, show NAME, prefs KEY,
// quit) and runs the frames they take.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        // The first command-line argument gives the screen as WIDTHxHEIGHT, and 800x480 is used
        // when there is none. The loop then runs until input ends or Execute returns false, and
        // both ways reach Quit.
        Start(args.Length > 0 ? args[0] : "800x480");
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        Quit();
    }

    /// <summary>A new run on a WIDTHxHEIGHT screen, at the main menu.</summary>
    public static void Start(string screen)
    {
        // For example, "1280x720" splits into width 1280 and height 720. Any third part is
        // ignored.
        string[] size = screen.Split('x');
        Engine.Reset(int.Parse(size[0]), int.Parse(size[1]));
        // The builder is set before LoadLevel(0) because LoadLevel calls it. It also runs for each
        // later level change a script requests, so every load prints its "scene N" line.
        Engine.SceneBuilder = level =>
        {
            Console.WriteLine("scene " + level);
            Scenes.Build(level);
        };
        Engine.LoadLevel(0);
    }

    public static void Quit()
    {
        Engine.Broadcast("OnApplicationQuit");
    }

    /// <summary>Runs one command; false at quit.</summary>
    public static bool Execute(string line)
    {
        // Splitting into at most two parts keeps the whole rest of the line as the argument, so
        // names with spaces such as "snow heap" or "garbage area" work.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "":
                    break;
                case "quit":
                    return false;
                case "tap":
                    // The object's world position is used as the screen point, which matches
                    // because Scenes places buttons in screen coordinates. One frame then runs so
                    // that Update sees the press, and the frame's end clears it again.
                    Vector3 position = Named(argument).transform.position;
                    Input.Tap(position.x, position.y);
                    Engine.Frame();
                    break;
                case "key":
                    if (argument != "escape")
                        throw new ArgumentException("no key " + argument);
                    Input.PressEscape();
                    Engine.Frame();
                    break;
                case "steer":
                    // Steer and drive only set an axis and run no frame. The value holds until it
                    // is changed, so "steer 3" holds 1 through every later wait.
                    Input.SetAxis("Horizontal", Math.Clamp(Number(argument), -1, 1));
                    break;
                case "drive":
                    Input.SetAxis("Vertical", Math.Clamp(Number(argument), -1, 1));
                    break;
                case "wait":
                    // Seconds are turned into whole frames: "wait 1" runs 1 / 0.05 = 20 frames,
                    // "wait 0.01" rounds to 0, and a negative time runs none.
                    for (int frames = (int)Math.Round(Number(argument) / Engine.FrameSeconds); frames > 0; frames--)
                        Engine.Frame();
                    break;
                case "show":
                    Show(Named(argument));
                    break;
                case "prefs":
                    // A key that was never set prints 0, the GetInt default.
                    Console.WriteLine(argument + " = " + PlayerPrefs.GetInt(argument));
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            // Bad names, unknown commands and unparsable numbers print a message and leave the run
            // going. Any other exception ends the program.
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Any object of the scene, active or not.
    static GameObject Named(string name)
    {
        // The search also covers inactive objects, so buttons inside hidden dialogs can be named.
        // When names repeat, the first object in scene order wins.
        GameObject obj = Engine.SceneObjects.FirstOrDefault(o => o.name == name);
        if (obj == null)
            throw new ArgumentException("no object " + name);
        return obj;
    }

    static void Show(GameObject obj)
    {
        Transform transform = obj.transform;
        // The heading is the angle of forward on the ground, clockwise from +z and moved into 0 to
        // 360. For example, forward (1, 0, 0) gives 90 and (-1, 0, 0) gives atan2(-1, 0) = -90,
        // then +360 = 270.
        double heading = (Math.Atan2(transform.forward.x, transform.forward.z) * 180 / Math.PI + 360) % 360;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} position {2} heading {3:0} scale {4}",
            obj.name, obj.activeInHierarchy ? "active" : "inactive", transform.position, heading, transform.localScale));
        // The Transform is skipped because its position and scale are already on the header line.
        foreach (Component component in obj.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = component.GetType();
            string line = "  " + type.Name;
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null)
                line += " enabled=" + behaviour.enabled;
            // DeclaredOnly keeps the members of the script's own class, not those it inherits from
            // Behaviour or Component.
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
            foreach (FieldInfo field in type.GetFields(declared))
                line += " " + field.Name + "=" + Format(field.GetValue(component));
            // Indexers are left out because GetValue without index arguments would throw for them.
            foreach (PropertyInfo property in type.GetProperties(declared).Where(p => p.GetIndexParameters().Length == 0))
                line += " " + property.Name + "=" + Format(property.GetValue(component));
            Console.WriteLine(line);
        }
    }

    static string Format(object value)
    {
        // Unity objects are tested through their bool conversion before the plain null check, so
        // one that converts to false prints as null.
        if (value is UnityEngine.Object)
            return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
        if (value == null)
            return "null";
        // Strings are tested before IEnumerable, which they also are, so they print whole rather
        // than as a list of characters.
        if (value is string)
            return (string)value;
        // Arrays and lists are formatted item by item through this same method, so LevelPictures
        // prints as [level1, level2, …].
        if (value is IEnumerable)
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
