// The start: plays the engine's part for the game's scripts. It builds each scene's objects in code,
// as the engine would load them, then runs one command a line from standard input (see README).
using System.Globalization;
using System.Reflection;
using EVP;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

// Must run before Engine.Load, which looks the level up in Engine.Scenes and builds nothing, with
// only a printed message, for a level not registered.
Scenes.Register();
// Loads directly rather than through Application.LoadLevel, so the home scene is built and started
// before the first command is read. "scene 1" is printed here because Run reports only a change of
// level.
Engine.Load(1);
Console.WriteLine("scene 1");
// Ends at the end of input, or after a command that called Application.Quit and set
// Engine.Quitted.
for (string line; !Engine.Quitted && (line = Console.ReadLine()) != null;) Commands.Run(line);

/// <summary>Scene 1 is the home menu; scenes 2 to 11 are levels 1 to 10.</summary>
public static class Scenes
{
    // Per level: seconds on the timer and the target cars to destroy.
    static readonly int[] levelTimes = { 60, 60, 70, 70, 80, 80, 90, 90, 100, 100 };
    /// <summary>
    /// Both arrays are indexed by level - 1 and need ten entries, one for each level that Register
    /// makes. For example, level 3 gets 70 seconds and 4 cars.
    /// </summary>
    static readonly int[] carsToDestroy = { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7 };

    public static void Register()
    {
        Engine.Scenes[1] = Home;
        for (int level = 1; level <= 10; level++)
        {
            // A for loop shares one variable across iterations. Without this copy every lambda
            // would see 11 after the loop and index past the arrays.
            int l = level;
            // Levels are shifted by one scene, so level 1 is scene 2 and level 10 is scene 11.
            Engine.Scenes[level + 1] = () => Level(l);
        }
    }

    static void Home()
    {
        new GameObject("AdsManager").AddComponent<AdsManager>();
        var menu = new GameObject("menu").AddComponent<menuController>();
        menu.steeringBtn = Button("steeringBtn");
        menu.buttonsBtn = Button("buttonsBtn");
        menu.tiltBtn = Button("tiltBtn");
        // Range(2, 9) yields 2 to 10, giving nine objects named lock2 to lock10.
        menu.mylocks = Enumerable.Range(2, 9).Select(level => new GameObject("lock" + level)).ToArray();
        // Runs after the three buttons are set, because Wire replaces only fields that are still
        // null.
        Wire(menu);
    }

    static void Level(int level)
    {
        var play = new GameObject("controller").AddComponent<myPlayController>();
        play.levelTime = levelTimes[level - 1];
        play.carToBeDestroy = carsToDestroy[level - 1];
        new GameObject("Flight");
        new GameObject("instruction");

        play.playercar = new GameObject("car");
        var car = play.playercar.AddComponent<myCar>();
        car.bullet = new GameObject("bullet");
        car.bullet.AddComponent<myBullet>();
        // Inactive, so Frame sends it no Update and Find cannot reach it; only its clones fly.
        car.bullet.SetActive(false); // a prefab, not a part of the scene
        car.fireSound = new AudioClip { name = "fireSound" };
        play.playercar.AddComponent<AudioSource>();
        play.playercar.AddComponent<Rigidbody>();
        Wire(play.playercar.AddComponent<test>());
        new GameObject("muzzle").transform.position = new Vector3(0, 0.5f, 1.5f);

        play.airPlane = new GameObject("airPlane");
        var plane = play.airPlane.AddComponent<planeControl>();
        plane.Obj = play.airPlane.AddComponent<Rigidbody>();
        plane.speedincrease = 5;
        plane.speeddecrease = 5;
        plane.Maxspeed = 100;
        plane.takeoffspeed = 40;
        plane.lift = 30;
        plane.minlift = 5;

        play.steeringControls = new GameObject("steeringControls");
        play.steeringControls.AddComponent<SteeringWheel>().wheelTexture = new Texture2D { name = "wheelTexture" };
        // Runs after playercar, airPlane and steeringControls are assigned, so these are kept and
        // only the remaining fields get new objects. pauseDg exists only after this call, which is
        // why the next line comes after it.
        Wire(play);
        play.pauseDg.SetActive(false); // shown only by a pause

        // Builds one target per car to destroy, each named "targetCar" as myBullet requires. Level
        // 1 places three targets at x = 0, 10 and 20, each at z = 50.
        for (int i = 0; i < play.carToBeDestroy; i++) Trigger("targetCar").transform.position = new Vector3(10 * i, 0, 50);
        Trigger("finish");
        Trigger("Base");
        Trigger("ground");

        var cutscene = new GameObject("cutscene").AddComponent<myTest>();
        cutscene.gameObject.AddComponent<Animator>();
        cutscene.speed = 5;
        cutscene.target = new GameObject("cutsceneTarget").transform;
        cutscene.target.position = new Vector3(0, 0, 20);
        new GameObject("door");
    }

    static GameObject Button(string name)
    {
        var button = new GameObject(name);
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// The collider lets the enter, stay and exit commands pass this object as the other party.
    /// </summary>
    static GameObject Trigger(string name)
    {
        var trigger = new GameObject(name);
        trigger.AddComponent<Collider>();
        return trigger;
    }

    // Gives each public GameObject or Text field still unset an object of the field's name.
    static void Wire(Component script)
    {
        // A field that holds a destroyed object still counts as set, because GetValue returns
        // object and the != below compares references.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null) continue;
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(Text)) field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
        }
    }
}

/// <summary>The example's commands, one a line; each but show and wait runs one frame after its action.</summary>
public static class Commands
{
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Taken before the action, so the reports after it show only what this command changed.
        int level = Application.loadedLevel, opened = Engine.Opened.Count;
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "": return;
                // LoadLevel only marks the level as pending; the Frame that follows loads it at
                // its end.
                case "load": Application.LoadLevel(int.Parse(words[1])); Engine.Frame(); break;
                case "tap": Find(words[1]).SendMessage(words[2]); Engine.Frame(); break;
                // The key is down for exactly one frame and is released before the next command.
                // Use hold to keep it held.
                case "key": Engine.Key(Key(words[1]), true); Engine.Frame(); Engine.Key(Key(words[1]), false); break;
                case "hold": case "release": Engine.Key(Key(words[1]), words[0] == "hold"); Engine.Frame(); break;
                case "pointer":
                    // The down and up flags last one frame, because Frame clears them, while the
                    // position stays until the next pointer command.
                    Engine.Pointer(new Vector3(Number(words[1]), Number(words[2]), 0), words.Length > 3 && words[3] == "down", words.Length > 3 && words[3] == "up");
                    Engine.Frame();
                    break;
                // The value persists across frames until another axis command changes it.
                case "axis": Engine.Axis(words[1], Number(words[2])); Engine.Frame(); break;
                case "enter": case "stay": case "exit":
                    var other = Find(words[2]).GetComponent<Collider>() ?? throw new ArgumentException(words[2] + " has no collider");
                    // Turns "enter" into OnTriggerEnter, and likewise for stay and exit, then
                    // sends it to the first object's behaviours.
                    Find(words[1]).SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0][1..], other);
                    Engine.Frame();
                    break;
                // Sixty frames per second of input, rounded: "wait 0.5" runs 30 frames. Game time
                // advances by timeScale for each frame.
                case "wait": for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0; i--) Engine.Frame(); break;
                // Shows state without running a frame.
                case "show": if (words.Length > 1) Show(Find(words[1])); else Show(); break;
                default: Console.WriteLine("unknown command " + words[0] + " (see README)"); break;
            }
        }
        catch (Exception e)
        {
            // A missing word surfaces as an IndexOutOfRangeException from words[n]. A failed
            // action skips its frame, but the reports below still run.
            Console.WriteLine(e is IndexOutOfRangeException ? "missing a word: see README" : e.GetType().Name + ": " + e.Message);
        }
        // Opened is never cleared here, so skipping the earlier count prints only URLs opened by
        // this command.
        foreach (var url in Engine.Opened.Skip(opened)) Console.WriteLine("OpenURL " + url);
        if (Application.loadedLevel != level) Console.WriteLine("scene " + Application.loadedLevel);
        if (Engine.Quitted) Console.WriteLine("Quit");
    }

    /// <summary>
    /// Finds only active objects, so the bullet prefab or a hidden pause dialog gives an error.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
    /// <summary>
    /// Case-sensitive, and it accepts only the names in the KeyCode enum.
    /// </summary>
    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name);
    /// <summary>
    /// InvariantCulture makes "0.5" parse the same under any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Show()
    {
        foreach (var o in UnityEngine.Object.FindObjectsOfType<GameObject>())
            Console.WriteLine(o.name + (o.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "") + (o.GetComponent<Image>() is Image i ? " " + i.color : ""));
        Console.WriteLine($"scene {Application.loadedLevel}, timeScale {Time.timeScale}, volume {AudioListener.volume}");
        Console.WriteLine($"prefs: volume {PlayerPrefs.GetInt("volume")}, mode '{PlayerPrefs.GetString("mode")}', levelComplete2 {PlayerPrefs.GetInt("levelComplete2")}");
        Console.WriteLine($"ads: banner {(AdsManager.Instance.bannerView.visible ? "shown" : "hidden")}, interstitials shown {InterstitialAd.shown}");
    }

    // Each component's public fields and properties, statics included.
    static void Show(GameObject o)
    {
        foreach (var component in o.GetComponents<Component>())
        {
            Console.WriteLine(component.GetType().Name);
            // DeclaredOnly leaves out inherited members such as gameObject, transform and name.
            foreach (var member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                if (member is FieldInfo field) Console.WriteLine($"  {field.Name} = {Describe(field.GetValue(component))}");
                else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
                    Console.WriteLine($"  {property.Name} = {Describe(property.GetValue(component))}");
        }
    }

    /// <summary>
    /// Unity objects print by name, even destroyed ones, since the type test ignores the overloaded
    /// ==. Collections are printed recursively but strings are not split, so mylocks prints as
    /// "[lock2, lock3, …]".
    /// </summary>
    static string Describe(object value) => value is UnityEngine.Object o ? o.name
        : value is System.Collections.IEnumerable items && value is not string ? "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]"
        : value?.ToString() ?? "null";
}
