// The example host: it does the Unity host's part for the game's scripts, and no more. It
// registers the scenes (built in code, in Scenes), loads scene 0, then runs frames while it
// reads commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Registration order sets the build indices, so index 0 below is Boot.
        Scenes.Register();
        SceneManager.LoadScene(0);
        // One frame runs before any command is read. Engine.Frame loads a requested scene only at
        // the end of a frame, so that scene's scripts get Awake and Start on the frame after.
        Engine.Frame();
        string line;
        // Quitting is checked before each read, so a command that quits ends the loop without
        // waiting for more input.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    /// <summary>
    /// The commands wait, key and hold run their own frames. The command screen, an unknown word
    /// and a failed command change nothing. All of these return at once. The remaining commands
    /// only set input or send a UI event, so they get one frame afterwards for the scripts to see
    /// it.
    /// </summary>
    public static void Execute(string line)
    {
        // Only spaces separate words, and a run of spaces gives no empty words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line runs no frame.
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                // wait 1 runs one second of frames, rounded to whole frames by Engine.Run.
                case "wait": Engine.Run(Number(words[1])); return;
                // A tap is held for one deltaTime, which Engine.Run rounds to exactly one frame.
                case "key": Key(words[1], Time.deltaTime); return;
                case "hold": Key(words[1], Number(words[2])); return;
                // Screen units are world units here, because Camera.ScreenToWorldPoint returns its
                // argument. So mouse 3 2 points at world (3, 2).
                case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2])); break;
                case "scroll": Input.mouseScrollDelta = new Vector2(0, Number(words[1])); break;
                case "hover": Hover(words); break;
                case "click": Click(words); break;
                case "screen": Screen(); return;
                default: Console.WriteLine("unknown command: " + words[0]); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot do '" + line + "': " + e.Message);
            return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// InvariantCulture makes 0.5 parse with a point whatever the machine's locale.
    /// </summary>
    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Key(string name, float seconds)
    {
        // The name is checked first because Enum.Parse would also accept a number such as 5 or a
        // comma list. The check is case-sensitive.
        if (!Enum.IsDefined(typeof(KeyCode), name)) throw new ArgumentException("no key " + name);
        KeyCode key = Enum.Parse<KeyCode>(name);
        Input.Press(key);
        Engine.Run(seconds);
        // No frame follows the release here, so scripts first see the key up during the next
        // command's frames.
        Input.Release(key);
    }

    // The N-th (from 1) active object with that name; a clone answers to its prefab's name.
    static GameObject Named(string[] words)
    {
        // The third word picks which match, counting from 1: click Equip 2 takes the second. Zero
        // or less acts as 1, because Skip ignores negative counts.
        int n = words.Length > 2 ? int.Parse(words[2]) : 1;
        // Matches are counted in the order of Engine.Objects, which is creation order.
        // Engine.Clone names a copy as the original's name plus (Clone), so EQItem also finds rows
        // cloned from the EQItem prefab.
        GameObject found = Engine.Objects.Where(go => go.name == words[1] || go.name == words[1] + "(Clone)").Skip(n - 1).FirstOrDefault();
        if (found == null) throw new ArgumentException("no active object " + words[1] + " " + n);
        return found;
    }

    static void Hover(string[] words)
    {
        // Clearing first leaves only the named object hovered, and hover with no name just
        // un-hovers.
        EventSystem.current.hovered.Clear();
        if (words.Length < 2) return;
        GameObject target = Named(words);
        EventSystem.current.hovered.Add(target);
        // The pointer moves onto the object as well, since world and screen units are the same
        // here.
        Input.mousePosition = target.transform.position;
    }

    static void Click(string[] words)
    {
        Button button = Named(words).GetComponent<Button>();
        if (button == null) throw new ArgumentException(words[1] + " is not a button");
        // OnPointerClick itself ignores a button that is not interactable, disabled or inactive.
        // Such a click does nothing, but the frame still runs.
        button.OnPointerClick(new PointerEventData(EventSystem.current));
    }

    // What the screen shows: each active object, indented under its parent, with what it displays.
    static void Screen()
    {
        // Only roots are walked here; Show prints their active children beneath them.
        foreach (GameObject go in Engine.Objects.Where(go => go.transform.parent == null)) Show(go, "");
    }

    static void Show(GameObject go, string indent)
    {
        string line = indent + go.name;
        Text text = go.GetComponent<Text>();
        // Line breaks in a text show as | so that each object stays on one output line.
        if (text != null) line += text.enabled ? ": \"" + text.text.Replace("\n", " | ") + "\"" : " (text hidden)";
        // Black, Text's default colour, is not printed.
        if (text != null && !text.color.Equals(Color.black)) line += " " + text.color;
        Slider slider = go.GetComponent<Slider>();
        // At most one decimal is shown: value 12.5 of 100 prints 12.5/100.
        if (slider != null) line += string.Format(CultureInfo.InvariantCulture, ": {0:0.#}/{1:0.#}", slider.value, slider.maxValue);
        Image image = go.GetComponent<Image>();
        if (image != null) line += image.enabled ? " [image " + (image.sprite == null ? "" : image.sprite.name + " ") + image.color + "]" : " [image hidden]";
        Canvas canvas = go.GetComponent<Canvas>();
        if (canvas != null && !canvas.enabled) line += " (canvas hidden)";
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable) line += " (not interactable)";
        Camera camera = go.GetComponent<Camera>();
        if (camera != null) line += string.Format(CultureInfo.InvariantCulture, " (camera size {0:0.#})", camera.orthographicSize);
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null) line += " <" + sprite.sprite + ">";
        Vector3 position = go.transform.position, scale = go.transform.localScale;
        // Sprites always print their position; other objects print it only when away from the
        // origin.
        if (sprite != null || !position.Equals(Vector3.zero)) line += " at " + position;
        if (!scale.Equals(new Vector3(1, 1, 1))) line += string.Format(CultureInfo.InvariantCulture, " scale ({0:F2}, {1:F2}, {2:F2})", scale.x, scale.y, scale.z);
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            // activeSelf is enough because the parent being shown is already active. An inactive
            // child hides its whole subtree.
            if (child.gameObject.activeSelf) Show(child.gameObject, indent + "  ");
        }
    }
}
