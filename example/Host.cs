// The host plays the engine's part: it lays out each scene's objects by build index, loads scene 0,
// then reads one command a line from standard input and runs the frames (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>Clears the engine, registers the scene layouts and loads the menu.</summary>
    public static void Start()
    {
        // Sets both the current thread and threads created later to the invariant culture, so
        // float.Parse reads "0.1" with a dot and the positions and alphas that Show prints use a
        // dot on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset empties the engine, so each later Start, which every test runs, lays out from
        // nothing; PlayerPrefs values and Engine.time are left as they were.
        Engine.Reset();
        // The keys are the build indices that LoadScene takes; assigning by index replaces a
        // layout that an earlier Start registered, where Dictionary.Add would throw.
        SceneManager.layouts[0] = Menu;
        SceneManager.layouts[1] = Mixing;
        SceneManager.layouts[2] = Decorate;
        // Going through Run prints "> load 0" and runs one frame, so the menu's Start methods have
        // run by the time Start returns.
        Run("load 0");
    }

    /// <summary>Runs one command; every input command is followed by one frame.</summary>
    public static void Run(string line)
    {
        // Everything from the first '#' on is a comment; a blank or comment-only line returns
        // here, before printing or stepping, so it costs no frame.
        line = line.Split('#')[0].Trim();
        if (line == "") return;
        Console.WriteLine("> " + line);
        // The command is split from the rest at the first space, and the rest into at most three
        // args, so the third keeps its spaces: "press A B Egg_Break_Sound (1)" gives args[2]
        // "Egg_Break_Sound (1)".
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ', 3);
        switch (words[0])
        {
            case "load":
                SceneManager.LoadScene(int.Parse(rest));
                break;
            case "press":
                // With two args the message has no argument; a third that parses as an int is sent
                // boxed ("press DecoScene CreamLayer 2" sends 2); otherwise it is looked up by
                // name, inactive objects included, and a name that matches nothing gives null, so
                // the message again has no argument.
                object value = args.Length < 3 ? null : int.TryParse(args[2], out int number) ? number : Find(args[2]);
                // GameObject.Find only sees objects active in the hierarchy, so pressing on a
                // hidden or missing object throws NullReferenceException out of Run.
                GameObject.Find(args[0]).SendMessage(args[1], value);
                break;
            case "down":
                // The coordinates are screen pixels, with (640, 360) the world origin. Both flags
                // are set, and Engine.Step clears pressed at the end of a frame, so
                // GetMouseButtonDown is true only in the frame that follows this command.
                Input.mousePosition = new Vector3(float.Parse(args[0]), float.Parse(args[1]), 0);
                Input.held = Input.pressed = true;
                break;
            case "up":
                Input.held = false;
                break;
            case "wait":
                // Seconds are rounded to a whole number of frames: "wait 0.1" is 0.1 × 60 = 6
                // frames, and "wait 0.005" rounds to 0 and runs none. Like pref, show and unknown
                // commands, it returns without the extra frame below.
                for (int frames = (int)Math.Round(float.Parse(rest) / Engine.FrameTime); frames > 0; frames--) Engine.Step();
                return;
            case "pref":
                PlayerPrefs.SetInt(args[0], int.Parse(args[1]));
                return;
            case "show":
                Console.WriteLine(Show(rest));
                return;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                return;
        }
        // Load, press, down and up each end with exactly one frame, so a newly loaded scene's
        // Start methods and the new pointer state are handled before the next command.
        Engine.Step();
    }

    /// <summary>Finds an object by name, inactive ones too.</summary>
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    /// <summary>
    /// Uses Host.Find, so an inactive object is still reported and "gone" means no object has the
    /// name. Components are listed in the order they were added: Milk gives "Milk: active True,
    /// position (-4, -2, 0), sprite  alpha 1, animating False", with the empty sprite name printed
    /// as nothing.
    /// </summary>
    static string Show(string name)
    {
        GameObject obj = Find(name);
        if (obj == null) return name + ": gone";
        string text = $"{name}: active {obj.activeInHierarchy}, position {obj.transform.position}";
        if (obj.transform.children.Count > 0) text += $", children {obj.transform.children.Count}";
        foreach (Component c in obj.components)
            text += c switch
            {
                tk2dSprite s => $", sprite {s.spriteName} alpha {s.color.a:0.##}",
                tk2dSpriteAnimator a => $", animating {a.Playing}",
                AudioSource a => $", playing {a.isPlaying} volume {a.volume:0.##}",
                ParticleSystem p => $", particles playing {p.isPlaying}",
                ParticleEmitter e => $", particles emitted {e.particleCount}",
                Transform => "",
                _ => ", " + c.GetType().Name
            };
        return text;
    }

    /// <summary>
    /// The parent is set while the new object is still at the origin, and the local position is
    /// written after that, so x, y and z are offsets from the parent: the Egg sits at (-3.245207,
    /// 2.8) relative to EggsTray.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// Returns the AudioSource of a new root object, so callers reach the object through
    /// .gameObject.
    /// </summary>
    static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();

    static GameObject Sprite(string name, float alpha, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject obj = Obj(name, parent, x, y);
        // tk2dSprite.color is a field, not a property, so its struct's alpha can be assigned in
        // place; r, g and b keep their starting value of 1.
        obj.AddComponent<tk2dSprite>().color.a = alpha;
        return obj;
    }

    static void Sounds(params string[] names)
    {
        foreach (string name in names) Sound(name);
    }

    static void Particles(params string[] names)
    {
        foreach (string name in names) Obj(name).AddComponent<ParticleSystem>();
    }

    static void Bursts()
    {
        // Both Mixing and Decorate lay out Particls1 to Particls3, each with its own emitter count
        // starting at 0.
        for (int i = 1; i <= 3; i++) Obj("Particls" + i).AddComponent<ParticleEmitter>();
    }

    /// <summary>Sets a [SerializeField] as the scene file would.</summary>
    static T Serialize<T>(MonoBehaviour owner, string field, T value)
    {
        // GetField with NonPublic | Instance does not return private fields declared on a base
        // class, so the field must be declared on the owner's own class. A name that is not found
        // makes GetField return null, and SetValue then throws. Returning the value lets a call
        // chain on, as in Serialize(...).gameObject.
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        return value;
    }

    static void Menu()
    {
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        // The music object also gets DontDest; MenuTests expects BGMusic to be still playing after
        // scene 1 loads, and LoadScene spares only root objects marked kept.
        Serialize(menu, "BGMusic", Sound("BGMusic")).gameObject.AddComponent<DontDest>();
        Serialize(menu, "ChimeSound", Sound("ChimeSound"));
        Serialize(Obj("PlayButton").AddComponent<UiSound>(), "PressSound", Sound("PressSound"));
        GameObject title = Obj("Title");
        // TitleText is Title's first child and starts fully transparent; MenuTests expects its
        // alpha near 0.8–0.95 after 6 seconds and at 1 after 7.
        title.AddComponent<ChildFade>();
        Sprite("TitleText", 0, title);
    }

    static void Mixing()
    {
        Obj("Scene21").AddComponent<Scene21>();
        Particles("p1", "p2", "FlourPart", "SugarParticles", "PowderParticles");
        Sounds("BGSound", "magic-spell-chime", "Drop1", "Drop2", "Drop3", "Water Milk Liquid Pouring (1)",
            "Egg_Break_Sound (1)", "Flour_Sound (1)", "MagicBlast");
        Bursts();
        Obj("CheeseFilledBowl", null, -4, 2);
        GameObject milk = Sprite("Milk", 1, null, -4, -2);
        milk.AddComponent<tk2dSpriteAnimator>();
        foreach (string layer in new[] { "MilkLayer", "EggSplash", "EggLayer", "FlourLayer" }) Sprite(layer, 0);
        Sprite("Egg", 1, Obj("EggsTray"), -3.245207f, 2.8f).GetComponent<tk2dSprite>().SetSprite("B-EGG-1");
        // Each scoop's Handle and Content children share the scoop's position (4, -2), because
        // Obj's offsets default to 0.
        foreach (string scoop in new[] { "FlourScoop", "SugarScoop", "PowderScoop" })
        {
            GameObject obj = Obj(scoop, null, 4, -2);
            Obj(scoop + "Handle", obj);
            Sprite(scoop + "Content", 1, obj);
        }
        Obj("Flour");
        Obj("Sugar");
        Obj("BakingPowder");
        Obj("Blender", null, 13.2304f);
        Obj("NextButton", null, 10, -3);
    }

    /// <summary>
    /// The cake: 13 'Bee' colliders in a row at world y 0, x -3 to 3 (screen x 340 to 940 in steps
    /// of 50, y 360), in front of the larger Cutt collider.
    /// </summary>
    static void Decorate()
    {
        DecoScene deco = Obj("DecoScene").AddComponent<DecoScene>();
        // Every panel, NextButton included, is a child of Canvas, so hiding Canvas hides them all
        // through activeInHierarchy, and destroying it destroys them too.
        GameObject canvas = Serialize(deco, "Canvas", Obj("Canvas"));
        foreach (string panel in new[] { "CreamUi", "LipsticUi", "Shadesui", "Mirrorui", "UIOther", "NextButton" })
            Serialize(deco, panel, Obj(panel, canvas));
        Serialize(deco, "FinalButtons", Obj("FinalButtons"));
        Serialize(deco, "Cream", Sprite("Cream", 1));
        Serialize(deco, "Lipstic", Sprite("Lipstic", 0));
        // CreamHand starts hidden, so FollowMouse gets no Update and no coroutine steps until
        // something activates it.
        GameObject hand = Serialize(deco, "CreamHand", Obj("CreamHand", null, 4, -2));
        hand.AddComponent<FollowMouse>();
        hand.SetActive(false);
        Sprite("CakeCream", 1).AddComponent<RaycastCheck>();
        GameObject container = Serialize(deco, "ColliderContainer", Obj("ColliderContainer"));
        container.AddComponent<RayCastCount>();
        for (int i = 0; i < 13; i++)
        {
            GameObject bee = Obj("Bee" + (i + 1), container, -3 + 0.5f * i);
            bee.tag = "Bee";
            // Boxes 0.4 wide at a spacing of 0.5 leave a 0.1-unit gap, or 10 screen pixels,
            // between neighbours; a depth of 1 puts their front faces at z -0.5.
            bee.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1);
        }
        // Cutt's front face is at z 0.5. A camera ray starts at z -10, so it reaches a Bee after
        // 9.5 and Cutt after 10.5, and Raycast, which keeps the nearest face, picks the Bee
        // wherever both cover the point; Cutt is hit elsewhere within x ±4 and y ±2.
        Obj("Cutt", container, 0, 0, 1).AddComponent<BoxCollider>().size = new Vector3(8, 4, 1);
        Obj("DepthMaskCream");
        Obj("hand");
        Sounds("gelSqueez", "magic-spell-chime", "nextss (1)", "MagicBlast", "EatSound");
        Particles("Particles (1)");
        Bursts();
        Sprite("Shades", 0);
        Sprite("Mirror", 0);
        Obj("bg");
        Obj("DepthMaskEat");
        GameObject shapes = Obj("CookieShapes");
        GameObject types = Obj("CookieTypes");
        for (int i = 1; i <= 3; i++)
        {
            // All six start hidden; DecorateTests expects the child matching the saved cookieShape
            // or cookieType to be shown.
            Obj("Shape" + i, shapes).SetActive(false);
            Obj("Type" + i, types).SetActive(false);
        }
        shapes.AddComponent<SetChileTrueHere>();
        types.AddComponent<SetChileTrueHere1>();
    }
}
