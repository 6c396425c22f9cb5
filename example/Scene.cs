// The app's one scene, built in code as its scene file would build it, and the commands that play
// it: frames of 0.02 s, the device's sensors and touch, and the mouse and trigger messages.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the app's one scene from objects and their scripts, then plays it one command line at a
/// time. Build resets the engine, sets the device, and creates the scene's objects in a fixed
/// order, so Build must come before any command. Run splits a line into words and hands them to
/// Play. Play either sets Input values that the scripts read on their next frame, steps the engine
/// a whole number of 0.02 s frames, or finds an object by name and sends it a message. Show prints
/// the state that the tests and a user check.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Every "wait" is cut into frames of this length, for example "wait 1.98" runs 99 frames and
    /// "wait 2" runs 100.
    /// </summary>
    public const float frameSeconds = 0.02f;

    /// <summary>
    /// The twelve image buttons Build creates, in this order, which is also the order Show prints
    /// them in; ButtonTests checks its own table against this count.
    /// </summary>
    public static readonly Type[] imageButtons =
    {
        typeof(Button2), typeof(Button3), typeof(Button4), typeof(Button5), typeof(Button5_1), typeof(Button6),
        typeof(Button7), typeof(Button8), typeof(Button9), typeof(Button11_1), typeof(Button11_2), typeof(Button12),
    };

    public static void Build(bool gyroscope)
    {
        Engine.Reset();
        Screen.width = 1080;
        Screen.height = 1920;
        // This is set after Engine.Reset, because that call gives Input a new Gyroscope that
        // reports present. It is set before any script is added, so a script that enables the
        // gyroscope reads false when the device has none.
        Input.gyro.present = gyroscope;

        new GameObject("Fade", typeof(Renderer), typeof(FadeScript));
        // Inspector fields are set before the object wakes, as a scene file sets them.
        GameObject gyro = new GameObject("Gyro");
        // AddComponent wakes a script at once only on an active object, so the object is switched
        // off while onDebug is set, and SetActive(true) then runs Awake.
        gyro.SetActive(false);
        gyro.AddComponent<GyroRotate>().onDebug = true;
        gyro.SetActive(true);
        new GameObject("Tilt", typeof(NewBehaviourScript));
        new GameObject("Camera", typeof(Touch));
        new GameObject("Glow", typeof(Light), typeof(glowing));

        foreach (Type type in imageButtons)
        {
            Button(type);
        }
        // The Room values 5 and 8 become the ImageSwap value saved when these buttons load. Each
        // animator starts off: CommonButton's is on the button itself, and VRCommonButton's is on
        // a separate MainAnimation object.
        CommonButton common = (CommonButton) Button(typeof(CommonButton));
        common.Room = 5;
        common.gameObject.AddComponent<Animator>().enabled = false;
        VRCommonButton vr = (VRCommonButton) Button(typeof(VRCommonButton));
        vr.Room = 8;
        vr.MainAnimation = new GameObject("MainAnimation", typeof(Animator));
        vr.MainAnimation.GetComponent<Animator>().enabled = false;

        // Only the Reticle carries the "Target" tag, and Hand keeps the default "Untagged"; the
        // tests expect a button entered by Hand to load nothing.
        new GameObject("Reticle", typeof(Collider)).tag = "Target";
        new GameObject("Hand", typeof(Collider));
    }

    // A button object named after its script, with its label and loading bar hidden.
    private static MonoBehaviour Button(Type type)
    {
        // The object is active, so the script's Awake runs inside AddComponent, before its text
        // and LoadingBar fields are set here. Every type passed in must have both of those fields
        // as public fields.
        MonoBehaviour script = (MonoBehaviour) new GameObject(type.Name).AddComponent(type);
        type.GetField("text").SetValue(script, Part(type.Name + " label"));
        type.GetField("LoadingBar").SetValue(script, Part(type.Name + " bar"));
        return script;
    }

    /// <summary>
    /// A part starts inactive, so it is hidden. Show finds it by the name "&lt;button&gt; label" or
    /// "&lt;button&gt; bar".
    /// </summary>
    private static GameObject Part(string name)
    {
        GameObject part = new GameObject(name);
        part.SetActive(false);
        return part;
    }

    /// <summary>
    /// Gives the first object with that exact name, or null when there is none; callers print a
    /// message rather than use the null.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    // Plays one command line; a mistake prints one line saying so.
    public static void Run(string line)
    {
        // Repeated spaces give no empty words, so a blank or all-space line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            // A missing word shows up as IndexOutOfRangeException and a bad number as
            // FormatException. Any other exception, including one thrown by a script method, is
            // not caught here.
            Play(words);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("can't read the numbers or names of: " + line);
        }
    }

    private static void Play(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // The float quotient is rounded to whole frames, so "wait 0.01" gives exactly 0.5,
                // rounds to even 0, and runs no frame; a negative time also runs none.
                for (int frames = (int) Math.Round(Number(words[1]) / frameSeconds); frames > 0; frames--)
                {
                    Engine.Frame(frameSeconds);
                }
                break;
            case "gyro":
                Input.gyro.rotationRate = Vector(words);
                break;
            case "tilt":
                Input.acceleration = Vector(words);
                break;
            // This guarded case comes first, so "touch up" clears the touches instead of reaching
            // the phase parse below, which would throw.
            case "touch" when words[1] == "up":
                Input.touches = new UnityEngine.Touch[0];
                break;
            case "touch":
                // Any phase other than began or moved throws FormatException, which Run reports as
                // an unreadable line.
                TouchPhase phase = words[1] == "began" ? TouchPhase.Began : words[1] == "moved" ? TouchPhase.Moved : throw new FormatException();
                Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(Number(words[2]), Number(words[3])) } };
                break;
            case "keys":
                Input.keysHeld.Clear();
                // The held set is replaced, not added to. Every letter of every later word becomes
                // one held key, so "keys sd" holds s and d, and a bare "keys" releases all of
                // them.
                Input.keysHeld.UnionWith(words.Skip(1).SelectMany(letters => letters).Select(letter => letter.ToString()));
                break;
            case "hover":
                Send(words[1], "OnMouseEnter", null);
                break;
            case "leave":
                Send(words[1], "OnMouseExit", null);
                break;
            case "click":
                Send(words[1], "OnMouseDown", null);
                break;
            case "enter":
            case "exit":
                // In "enter Button9 Reticle", Button9 gets the message and the Reticle's Collider
                // is its argument.
                Collider by = Find(words[2])?.GetComponent<Collider>();
                if (by == null)
                {
                    Console.WriteLine("no object with a collider named " + words[2]);
                    return;
                }
                Send(words[1], words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", by);
                break;
            case "send":
                GameObject receiver = Find(words[1]);
                // GetMethod without flags finds only public methods, so this refuses a name that
                // SendMessage could still reach as a private method. A missing receiver skips the
                // check and is reported by Send.
                if (receiver != null && !receiver.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(words[2]) != null))
                {
                    Console.WriteLine(words[1] + " has no public method " + words[2]);
                    return;
                }
                Send(words[1], words[2], null);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static Vector3 Vector(string[] words) => new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));

    private static void Send(string name, string methodName, object value)
    {
        GameObject target = Find(name);
        if (target == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        target.SendMessage(methodName, value);
    }

    // One line an object (labels and bars on their button's line), then the saved values and the
    // scene last asked for.
    private static void Show()
    {
        // Every object has a Transform, so this keeps objects with at least one more component.
        // Labels and bars have only a Transform, so they get no line of their own.
        foreach (GameObject o in Engine.objects.Where(o => o.GetComponents<Component>().Length > 1))
        {
            string line = $"{o.name}: {(o.activeSelf ? "active" : "inactive")}, position {o.transform.position}, rotation {Angles(o.transform.rotation)}";
            if (o.GetComponent<Renderer>() != null)
            {
                line += $", alpha {o.GetComponent<Renderer>().material.color.a:F2}";
            }
            if (o.GetComponent<Light>() != null)
            {
                line += ", light " + (o.GetComponent<Light>().enabled ? "on" : "off");
            }
            if (o.GetComponent<Animator>() != null)
            {
                line += ", animator " + (o.GetComponent<Animator>().enabled ? "on" : "off");
            }
            foreach (string part in new[] { "label", "bar" })
            {
                GameObject shown = Find(o.name + " " + part);
                if (shown != null)
                {
                    line += $", {part} {(shown.activeSelf ? "shown" : "hidden")}";
                }
            }
            Console.WriteLine(line);
        }
        // The keys come out sorted, each as key=value, all on one line.
        Console.WriteLine("PlayerPrefs:" + string.Concat(PlayerPrefs.keys.Select(key => $" {key}={PlayerPrefs.GetInt(key)}")));
        Console.WriteLine("scene asked for: " + (SceneManager.requestedScene ?? "none"));
    }

    // Euler angles in degrees, each within ±180, for a rotation made as Quaternion.Euler makes it.
    private static string Angles(Quaternion q)
    {
        // This reverses Euler's order: the y turn, then x, then z. The clamp keeps rounding just
        // past ±1 from giving NaN. For Euler(-30, 0, 0), q is about (-0.2588, 0, 0, 0.9659), so
        // 2·w·x is -0.5 and asin gives -30°.
        double x = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
        double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
        double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
        // Adding 0.0 turns a rounded -0.0 into 0.0, so "-0.0" is never printed.
        return "Euler(" + string.Join(", ", new[] { x, y, z }.Select(a => (Math.Round(a * 180 / Math.PI, 1) + 0.0).ToString("F1"))) + ")";
    }
}
