// Plays Unity's part for the game: registers the scenes in build order, loads level 0, runs the
// frames and takes the player's moves as typed lines, one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Register must run before any load, because Engine.Load refuses an index outside the
    /// registered list. The first move then goes through Moves.Do, so the "level 0" line is printed
    /// too.
    /// </summary>
    static void Main()
    {
        Scenes.Register();
        Moves.Do("load 0");
        string line;
        // ReadLine gives null when the input ends, which ends the program.
        while ((line = Console.ReadLine()) != null)
            Moves.Do(line);
    }
}

/// <summary>Each scene's objects, built as the scene files would hold them.</summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Levels.Clear();
        // List index is the level number: 0 menu, 1 selection, 2 repair, 3 a scene with no
        // objects.
        Engine.Levels.AddRange(new Action[] { Menu, Selection, Repair, () => { } });
    }

    /// <summary>
    /// Without a parent the local position is the world position. With one, x and y are offsets
    /// from it: btn3tool1 at (0, 0.5) under btn3tool at (12, 0.5) sits at (12, 1).
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    /// <summary>
    /// The button has no parent. When the pointer is released on it, it sends the message to the
    /// target object.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject target, string message)
    {
        GameObject made = Make(name, x, y);
        tk2dButton button = made.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return made;
    }

    static void Sprite(string name, float x, float y) => Make(name, x, y).AddComponent<tk2dSprite>();

    static void Menu()
    {
        Make("truck", 0, 12);
        Make("wheel", -5, 3).AddComponent<rotate>();
    }

    static void Selection()
    {
        GameObject screen = Make("selection", 0, 0);
        SelectionChar select = screen.AddComponent<SelectionChar>();
        // Both choices share one spot; char2 and back start inactive, so Find cannot reach them
        // until the screen switches.
        select.char1 = Button("char1", 0, 0, screen, "truck1");
        select.char2 = Button("char2", 0, 0, screen, "truck2");
        select.back = Make("back", -6, 0);
        select.forward = Make("forward", 6, 0);
        select.char2.SetActive(false);
        select.back.SetActive(false);
    }

    // The welder stops over each crack: x 3.8, 2.3 and -1.68.
    static readonly float[] crackX = { 3.8f, 2.3f, -1.68f };

    /// <summary>
    /// Spark i is a child of the truck at its crack, e.g. spark1 at (3.8, 0.3). Sparks and truck
    /// all start inactive until a truck is chosen.
    /// </summary>
    static GameObject Truck(string name, out GameObject[] sparks)
    {
        GameObject truck = Make(name, 0, 0);
        sparks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            sparks[i] = Make("spark" + (i + 1), crackX[i], 0.3f, truck);
            sparks[i].AddComponent<Renderer>();
            sparks[i].SetActive(false);
        }
        truck.SetActive(false);
        return truck;
    }

    static void Repair()
    {
        GameObject screen = Make("repair", 0, 0);
        scene2 repair = screen.AddComponent<scene2>();
        repair.truck1 = Truck("truck1", out GameObject[] sparks1);
        repair.truck2 = Truck("truck2", out GameObject[] sparks2);
        (repair.spark1, repair.spark2, repair.spark3) = (sparks1[0], sparks1[1], sparks1[2]);
        (repair.spark4, repair.spark5, repair.spark6) = (sparks2[0], sparks2[1], sparks2[2]);
        // Six buttons along y -4 at x = 2i - 7, i.e. -5, -3, -1, 1, 3, 5, each sending
        // "btn<i>click" to the repair screen.
        for (int i = 1; i <= 6; i++)
            Button("btn" + i, 2 * i - 7, -4, screen, "btn" + i + "click");
        Make("btn1tool", 12, 1);
        Make("btn2tool", 12, 1);
        Make("btn3tool1", 0, 0.5f, Make("btn3tool", 12, 0.5f));
        Make("btn4tool1", 0, 0.3f, Make("btn4tool", 12, -1));
        Make("btn5tool1", 0, -0.3f, Make("btn5tool", 12, 1.5f));
        // Tyres go to x -3, 0, 3 at y -2 and scratches to x -2, 0, 2 at y 1.5; these are the spots
        // the tools are dragged to.
        for (int i = 1; i <= 3; i++)
        {
            Sprite("weld" + i, crackX[i - 1], 0.3f);
            Sprite("tyre" + i + "inflat", 3 * i - 6, -2);
            Sprite("scratch" + i, 2 * i - 4, 1.5f);
        }
        foreach (string sound in new[] { "weldingspark", "airpump", "buffmachine" })
            Make(sound, 0, 0).AddComponent<AudioSource>();
        Make("fuelimage", -10, 0.5f);
        Button("fuelhandle", -10, 0.5f, screen, "fuelpipeclick");
    }
}

/// <summary>Reads the player's typed moves.</summary>
public static class Moves
{
    /// <summary>
    /// -1 matches no level, so the first move always reports the current level.
    /// </summary>
    static int shownLevel = -1;

    public static void Do(string line)
    {
        // Repeated spaces are ignored; an empty line runs no move but still reaches the level
        // check.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (word.Length > 0)
                Do(word);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // A missing word gives IndexOutOfRangeException, a bad number FormatException, and an
            // unknown key name ArgumentException; each is reported here instead of ending the
            // input loop.
            Console.WriteLine("can't read the move: " + line);
        }
        // Also reports loads started by game scripts during the move's frames.
        if (Application.loadedLevel != shownLevel)
            Console.WriteLine("level " + (shownLevel = Application.loadedLevel));
    }

    static void Do(string[] word)
    {
        GameObject target = null;
        // Only click, drag and send need a target; Find returns the first active object with that
        // name, and the && leaves target null for other moves.
        if (word[0] is "click" or "drag" or "send" && (target = GameObject.Find(word[1])) == null)
        {
            Console.WriteLine(word[1] + " is not on screen");
            return;
        }
        switch (word[0])
        {
            case "load":
                Engine.Load(int.Parse(word[1]));
                break;
            case "wait":
                // Seconds become frames: "wait 1.1" runs 66 frames; a value under half a frame
                // runs none.
                for (int frames = Frames(Number(word[1])); frames > 0; frames--)
                    Engine.Frame();
                break;
            case "click":
                // Press and release happen in one frame, after Start and before Update.
                Engine.Frame(() =>
                {
                    Engine.Press(target);
                    Engine.Release();
                });
                break;
            case "drag":
                // Parsed before the frame, so a bad number aborts the move without running one.
                Vector3 to = new Vector3(Number(word[2]), Number(word[3]));
                Engine.Frame(() =>
                {
                    Engine.Press(target);
                    Engine.MovePointer(to);
                    Engine.Release();
                });
                break;
            case "send":
                // The optional fourth word becomes an int argument; without it, null is passed.
                object value = word.Length > 3 ? int.Parse(word[3]) : null;
                Engine.Frame(() => target.SendMessage(word[2], value));
                break;
            case "key":
                // Held for 6 frames, the first of which is the only one where the key counts as
                // just pressed.
                Engine.Hold(Enum.Parse<KeyCode>(word[1]), Frames(0.1f));
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("unknown move: " + word[0]);
                break;
        }
    }

    /// <summary>
    /// Invariant culture so "1.125" parses the same in every locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static int Frames(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

    static string Two(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    static void Look()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        // World positions with two decimals; angles of 0.00 or 360.00 and a scale of 1.00 are left
        // out.
        foreach (GameObject shown in Engine.Objects)
        {
            Transform t = shown.transform;
            string line = shown.name + " " + Two(t.position.x) + " " + Two(t.position.y);
            if (shown.GetComponent<tk2dSprite>() is tk2dSprite sprite)
                line += " alpha " + Two(sprite.color.a);
            if (shown.GetComponent<tk2dButton>() is tk2dButton button)
                line += button.enabled ? " button on" : " button off";
            if (Two(t.eulerAngles.z) is string z && z != "0.00" && z != "360.00")
                line += " z " + z;
            if (Two(t.localScale.x) != "1.00")
                line += " scale " + Two(t.localScale.x);
            if (shown.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying)
                line += " playing";
            Console.WriteLine(line);
        }
    }
}
