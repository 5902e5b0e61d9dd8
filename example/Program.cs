// The host's part: loads Menu, runs 60 frames a second of game time and reads the player's
// commands from standard input (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Host
{
    /// <summary>
    /// Every Step advances game time by this sixtieth of a second, so "wait 2" runs 120 frames.
    /// </summary>
    const float Frame = 1f / 60;

    public static void Start()
    {
        // The builders must be registered before the first load, because LoadScene looks the
        // builder up by name and has none for an unregistered one.
        Scenes.Register();
        Engine.LoadScene("Menu");
    }

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// The keys and mouse movement set here hold for exactly the next frame. Callers with nothing
    /// to press pass an empty key list and zero movement.
    /// </summary>
    static void Step(IEnumerable<KeyCode> keys, float mouseX, float mouseY)
    {
        Engine.SetInput(keys, mouseX, mouseY);
        Engine.RunFrame(Frame);
    }

    /// <summary>Carries out one command line.</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The text after the command word, with inner spaces kept: "type obj_ap1_loginInputField
        // 12 34" gives "obj_ap1_loginInputField 12 34". A lone word gives an empty string.
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames, rounded: "wait 0.5" gives 30 frames and "wait
                // 0.004" gives 0, so no frame runs. The number is read with a dot as decimal
                // separator, whatever the machine's culture.
                int frames = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames; i++) Step(new KeyCode[0], 0, 0);
                break;
            case "press":
                List<KeyCode> keys = new List<KeyCode>();
                // Key names match KeyCode members ignoring case, so "w space" holds W and Space.
                // Unknown words are reported and left out, and the keys that remain are held
                // together for a single frame.
                foreach (string word in rest.Split(' '))
                {
                    KeyCode key;
                    if (Enum.TryParse(word, true, out key)) keys.Add(key);
                    else Console.WriteLine("no key " + word);
                }
                Step(keys, 0, 0);
                break;
            case "mouse":
                // Needs two numbers after the command, the x and y mouse movement for one frame;
                // any further words are ignored.
                Step(new KeyCode[0], float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "go":
            case "look":
                Move(words[0] == "look", rest);
                break;
            case "click":
                // The button is found by its object name and its ClickAction called directly. A
                // frame follows whether or not it was found, so the handler's effects reach
                // Update.
                GameObject button = GameObject.Find(rest);
                if (button == null || button.GetComponent<ClickAction>() == null) Console.WriteLine("no active button " + rest);
                else button.GetComponent<ClickAction>().onClick();
                Step(new KeyCode[0], 0, 0);
                break;
            case "type":
                // The second word names the field and the rest becomes its text: "type F hello
                // world" sets F's text to "hello world".
                GameObject target = GameObject.Find(words[1]);
                if (target == null || target.GetComponent<InputField>() == null) Console.WriteLine("no active input field " + words[1]);
                else target.GetComponent<InputField>().text = rest.Substring(words[1].Length).Trim();
                Step(new KeyCode[0], 0, 0);
                break;
            case "show":
                // FindAny also reaches inactive objects, and showing runs no frame.
                GameObject shown = FindAny(rest);
                if (shown == null) Console.WriteLine("no object " + rest);
                else Show(shown, "");
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>Walks the player to the object, or faces it from 1.5 m along the line from the player.</summary>
    static void Move(bool look, string name)
    {
        GameObject player = GameObject.Find("FPSController");
        GameObject target = GameObject.Find(name);
        // A disabled FirstPersonController counts as the player being unable to move, and the
        // target is looked up by Find as the active-object messages say.
        if (player == null || !player.GetComponent<FirstPersonController>().enabled)
        {
            Console.WriteLine("the player cannot move now");
            return;
        }
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        Transform view = player.transform.Find("FirstPersonCharacter");
        Vector3 goal = target.transform.position;
        // The goal is the target's x and z at the player's own height. From (0,1,3) toward a
        // computer at (3,1,0.5), the spot is (3,1,0.5) and flat is (3,0,-2.5).
        Vector3 spot = new Vector3(goal.x, player.transform.position.y, goal.z);
        Vector3 flat = spot - player.transform.position;
        if (!look)
            player.transform.position = spot;
        else
        {
            // When the target is straight above or below the player, flat is near zero and cannot
            // be normalised, so the current facing is kept.
            Vector3 direction = flat.sqrMagnitude > 1e-6f ? flat.normalized : player.transform.forward;
            // The player stands 1.5 m short of the spot on the approach line. Flat (3,0,-4) gives
            // direction (0.6,0,-0.8), so the position is 0.9 m less in x and 1.2 m more in z than
            // the spot.
            player.transform.position = spot - direction * 1.5f;
            player.transform.rotation = Quaternion.LookRotation(direction);
            // This is read after the move, so the camera is 1.5 m from the target horizontally and
            // the pitch is the angle of the height difference over 1.5. A camera 0.6 m above the
            // target gives about 21.8 degrees, and a positive x angle tilts the view down.
            float pitch = (float)(Math.Atan2(view.position.y - goal.y, 1.5) * 180 / Math.PI);
            view.localRotation = Quaternion.Euler(pitch, 0, 0);
        }
        Step(new KeyCode[0], 0, 0);
    }

    /// <summary>An object by name, the active one first, else one that is not active.</summary>
    public static GameObject FindAny(string name)
    {
        GameObject found = GameObject.Find(name);
        // Only one match is kept: an active one found by Find wins, otherwise the first object
        // with that name in creation order.
        foreach (GameObject go in Engine.Objects)
            if (found == null && go.name == name) found = go;
        return found;
    }

    /// <summary>Prints the object and its children, each component with all its fields on a line.</summary>
    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + (go.activeSelf ? " (active)" : " (inactive)") + " tag=" + go.tag + " layer=" + go.layer);
        foreach (Component c in go.GetComponents<Component>())
        {
            List<string> fields = new List<string>();
            // The field loop below stops at Transform and never walks a Transform's own fields, so
            // its world position and rotation are printed here instead.
            if (c is Transform)
                fields.Add("position=" + c.transform.position + " rotation=" + c.transform.rotation.eulerAngles);
            // Climbs from the component's class toward Component, taking each class's own fields
            // once. The MonoBehaviour level is skipped, but the classes between the script and
            // Component are still listed.
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // An auto-property's hidden field, named like <speed>k__BackingField, is printed
                // as speed.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    fields.Add(f.Name.Replace("<", "").Replace(">k__BackingField", "") + "=" + Format(f.GetValue(c)));
            }
            Console.WriteLine(indent + "  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
        // Children follow their parent, indented four spaces deeper, while its components sit two
        // spaces in.
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "    ");
    }

    static string Format(object value)
    {
        if (value == null) return "null";
        // A destroyed Unity object tests false even though it is not null in C#, so it also prints
        // as null; a live one prints by its name.
        if (value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
        if (value is string) return "\"" + ((string)value).Replace("\n", "\\n") + "\"";
        // Up to three decimals with trailing zeros dropped: 1.23456 prints 1.235 and 2 prints 2.
        if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
        if (value is double) return ((double)value).ToString("0.###", CultureInfo.InvariantCulture);
        List<string> items = new List<string>();
        // Dictionaries are tested before ICollection because every IDictionary is also an
        // ICollection.
        if (value is IDictionary)
        {
            foreach (DictionaryEntry e in (IDictionary)value) items.Add(Format(e.Key) + ": " + Format(e.Value));
            return "{" + string.Join(", ", items) + "}";
        }
        if (value is ICollection)
        {
            foreach (object o in (ICollection)value) items.Add(Format(o));
            return "[" + string.Join(", ", items) + "]";
        }
        return value.ToString();
    }
}
