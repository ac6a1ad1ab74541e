// The start of the game: builds what Unity's scene 0 would hold, makes the blank placeholder assets that
// Resources.Load hands out, runs frames and reads typed commands in place of the player's touches.
// No logic of the game is here: that is all in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Numbers in commands are parsed with the invariant culture, so "0.5" means one half on any
    /// machine, whatever its locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    // The handler that the scene wires to each slider.
    static readonly Dictionary<string, string> sliderHandlers = new Dictionary<string, string>
    {
        { "sensitivitySlider", "ChangSensitivity" }, { "muteSlider", "ChangMute" }, { "BGMMuteSlider", "ChangBGMMute" },
    };

    public static void Main(string[] args)
    {
        // Without "--prefs FILE" the prefs go to PlayerPrefs.txt in the working directory. A
        // trailing "--prefs" with no name after it is ignored.
        string prefs = "PlayerPrefs.txt";
        int at = Array.IndexOf(args, "--prefs");
        if (at >= 0 && at + 1 < args.Length) prefs = args[at + 1];
        Start(prefs);
        string line;
        // Engine.quit is checked before each line is read, so a command whose script calls
        // Application.Quit ends the program right after that command. End of input also ends it.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Loads scene 0 and runs one frame; with no file PlayerPrefs stay as they are in memory.</summary>
    public static void Start(string prefsFile)
    {
        // Reset comes first so that a second Start drops the earlier scene, tweens, held input,
        // game time and cached assets. PlayerPrefs are not cleared here; UseFile replaces them.
        Engine.Reset();
        if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
        // Both hooks must be set before LoadScene, which calls the builder and runs the Awakes
        // that may already load assets.
        Engine.sceneBuilder = BuildScene;
        Engine.assetMaker = MakeAsset;
        Engine.LoadScene();
        // One frame runs the Start of every active script and a first Update, so the scene is in
        // its opening state before any command is read.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        int hash = line.IndexOf('#');
        // A null separator splits on any whitespace and drops empty entries, so extra spaces or
        // tabs between words do no harm.
        string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Bad input prints one "error:" line and the loop goes on; this covers a missing word
        // (w[1] out of range) and a number that fails to parse. Exceptions inside scripts are
        // caught earlier by Engine.Call and print as "exception in" instead.
        try { Command(w); }
        catch (Exception e) { Console.WriteLine("error: " + e.Message); }
    }

    static void Command(string[] w)
    {
        int n;
        switch (w[0])
        {
            case "frames":
                for (n = int.Parse(w[1]); n > 0; n--) Engine.Frame();
                break;
            case "wait":
                // Waits in game time, not frames. At the default 60 frames a second each frame
                // adds about 0.0167 s, so "wait 0.5" runs 30 frames; the 1e-6 slack keeps rounding
                // from adding one more.
                double start = Engine.time, seconds = double.Parse(w[1], Inv);
                while (Engine.time - start < seconds - 1e-6) Engine.Frame();
                break;
            case "click":
                Click(w);
                break;
            case "slide":
                // Does what moving the slider would. It sets the UIController's public Slider
                // field named by w[1], such as "muteSlider", calls the handler that sliderHandlers
                // gives for it, then runs a frame. Names not in that table are refused before any
                // reflection.
                var ui = Find(typeof(UIController)) ?? throw new Exception("no UIController in the scene");
                if (!sliderHandlers.TryGetValue(w[1], out string handler)) throw new Exception("no slider " + w[1]);
                ((Slider)typeof(UIController).GetField(w[1]).GetValue(ui)).value = float.Parse(w[2], Inv);
                Engine.Call(ui, typeof(UIController).GetMethod(handler), null);
                Engine.Frame();
                break;
            case "key":
                // A key name outside KeyCode throws. The key counts as pressed only in the first
                // frame and as held for all N frames (default 1), then it is released.
                var key = Enum.Parse<KeyCode>(w[1]);
                Input.held.Add(key);
                Input.pressed.Add(key);
                for (n = w.Length > 2 ? int.Parse(w[2]) : 1; n > 0; n--)
                {
                    Engine.Frame();
                    Input.pressed.Clear();
                }
                Input.held.Remove(key);
                break;
            case "tap":
                Input.mouseHeld = Input.mousePressed = true;
                Engine.Frame();
                Input.mouseHeld = Input.mousePressed = false;
                break;
            case "drag":
                float dx = float.Parse(w[1], Inv);
                // The pointer moves dx before each frame, and the button is down only in the first
                // frame. Player reads its start position after that first move, so "drag 80" moves
                // the follow point 9 × 80 / 800 × 10 = 9 units at sensitivity 1, not 10.
                // mousePosition is never reset, so drags add up.
                for (int i = 0, frames = w.Length > 2 ? int.Parse(w[2]) : 10; i < frames; i++)
                {
                    Input.mousePosition += Vector3.right * dx;
                    Input.mouseHeld = true;
                    Input.mousePressed = i == 0;
                    Engine.Frame();
                }
                Input.mouseHeld = Input.mousePressed = false;
                break;
            case "hit":
                // Stands in for a physics contact. Of the active objects with that name and a
                // Collider, the one nearest the player is passed to the Player's OnTriggerEnter,
                // then a frame runs.
                var player = Find(typeof(Player)) ?? throw new Exception("no Player in the scene");
                var other = Engine.sceneObjects.Where(o => o.name == w[1] && o.activeInHierarchy && o.GetComponent<Collider>())
                    .OrderBy(o => (o.transform.position - player.transform.position).sqrMagnitude).FirstOrDefault()
                    ?? throw new Exception("no active object named " + w[1] + " with a collider");
                player.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                Engine.Frame();
                break;
            case "event":
                // The first active object with that name in creation order gets the named message,
                // with no argument.
                var target = Engine.sceneObjects.FirstOrDefault(o => o.name == w[1] && o.activeInHierarchy)
                    ?? throw new Exception("no active object named " + w[1]);
                target.SendMessage(w[2]);
                Engine.Frame();
                break;
            case "show":
                // With no name, prints the path and text of every enabled Text on an active
                // object, walking each root in creation order.
                if (w.Length == 1)
                {
                    foreach (var o in Engine.sceneObjects.Where(o => o.transform.parent is null))
                        ShowTexts(o.transform);
                    break;
                }
                // OrderBy on !activeInHierarchy puts active matches first, since false sorts
                // before true. It is stable, so among equals the first created wins. Inactive
                // objects can still be shown and are marked inactive.
                var found = Engine.sceneObjects.Where(o => o.name == w[1]).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
                    ?? throw new Exception("no object named " + w[1]);
                ShowTree(found.transform);
                break;
            case "prefs":
                foreach (var kv in PlayerPrefs.all)
                    Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, Inv));
                break;
            default:
                throw new Exception("unknown command " + w[0]);
        }
    }

    // A button: the public method of the scene's component, its argument an int, bool or word.
    static void Click(string[] w)
    {
        string[] name = w[1].Split('.');
        // The script name is looked up as a full type name in this assembly. A word without a dot
        // has no method part and fails at the next check.
        Type type = typeof(Program).Assembly.GetType(name[0]) ?? throw new Exception("no script " + name[0]);
        var target = Find(type) ?? throw new Exception("no " + name[0] + " in the scene");
        // Only public instance methods count. An overloaded name makes GetMethod throw, which
        // reaches Run as an error line.
        MethodInfo m = name.Length < 2 ? null : type.GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance);
        if (m == null) throw new Exception("no public method " + w[1]);
        var ps = m.GetParameters();
        // The word count must equal the parameter count exactly; optional parameters get no
        // defaults.
        if (ps.Length != w.Length - 2) throw new Exception(w[1] + " takes " + ps.Length + " argument(s)");
        // Each word goes through Convert.ChangeType to its parameter's type, such as "3" to int or
        // "true" to bool. The call runs through Engine.Call, so the handler's exceptions are
        // printed and do not stop the program.
        Engine.Call(target, m, ps.Select((p, i) => Convert.ChangeType(w[i + 2], p.ParameterType, Inv)).ToArray());
        Engine.Frame();
    }

    static Component Find(Type type)
    {
        // Returns the first component of that type or a subclass. Objects are scanned in creation
        // order and each object's components in order; inactive objects are included, destroyed
        // ones are not.
        return Engine.sceneObjects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
    }

    static string PathOf(Transform t)
    {
        return t.parent is null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static void ShowTexts(Transform t)
    {
        var text = t.GetComponent<Text>();
        // A Text on an inactive object or a disabled Text is skipped, but the walk still goes down
        // into its children.
        if (text && text.enabled && t.gameObject.activeInHierarchy)
            Console.WriteLine(PathOf(t) + ": " + text.text);
        for (int i = 0; i < t.childCount; i++) ShowTexts(t.GetChild(i));
    }

    static void ShowTree(Transform t)
    {
        // Lists every component except the Transform through its ToString, after the world
        // position and an "inactive" mark, then does the same for each child.
        var parts = t.gameObject.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.ToString());
        Console.WriteLine(PathOf(t) + " " + t.position + (t.gameObject.activeInHierarchy ? "" : " inactive") + " " + string.Join(", ", parts));
        for (int i = 0; i < t.childCount; i++) ShowTree(t.GetChild(i));
    }

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set before localPosition so the offsets are relative to it. A null parent
        // makes a root object.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Transform Node(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        var go = Obj(name, parent, x, y);
        go.SetActive(active);
        return go.transform;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new()
    {
        return Obj(name, parent, x, y).AddComponent<T>();
    }

    static Text Number(string name, Transform parent, float x = 0, float y = 0)
    {
        var text = Add<Text>(name, parent, x, y);
        text.text = "0";
        return text;
    }

    static GridLayoutGroup Grid(string name, Transform parent, int cells, float width, float height, Action<Transform> fill)
    {
        // The grid's cells become its children "0" to "cells - 1", each filled by the callback,
        // and its RectTransform gets the given size. SkinShopGrid, for example, has 23 cells in
        // 500 × 4600.
        var grid = Add<GridLayoutGroup>(name, parent);
        grid.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        for (int i = 0; i < cells; i++) fill(Node(i.ToString(), grid.transform));
        return grid;
    }

    /// <summary>Scene 0: every object that the scripts' fields and look-ups need, wired as the scene would.</summary>
    static void BuildScene()
    {
        // Creation order here is the order in which Find and the show and event commands scan.
        var camera = Obj("Camera", null, 0, 6, -10);
        camera.AddComponent<CameraController>();
        camera.AddComponent<Animator>();
        var grounds = Obj("TheGroundController", null).AddComponent<TheGroundController>();
        // The player starts at x 0 and flight height, with the CapsuleCollider that Player turns
        // off on a crash.
        var player = Add<Player>("Player", null, 0, Player.playerHight);
        player.gameObject.AddComponent<CapsuleCollider>();
        Obj("Player", player.transform);
        // The follow point is a root object, not the player's child, so moving the ship does not
        // drag along the point it eases toward.
        player.point = Node("Point", null, 0, Player.playerHight);
        var audio = Add<AudioController>("AudioController", null);
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        audio.BGMaudioSource = audio.gameObject.AddComponent<AudioSource>();
        // Every public AudioClip field gets a blank clip named after the field, such as lvUp, so
        // none is null.
        foreach (var f in typeof(AudioController).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, new AudioClip { name = f.Name });
        BuildCanvas();
        var game = Add<GameController>("GameController", null);
        game.theGroundController = grounds.transform;
        game.theGroundMaterial = new Material { name = "TheGround" };
        game.skyMaterial = new Material { name = "Sky" };
    }

    // The canvas, made before the GameController so that UIController.Start fills the shops first.
    static void BuildCanvas()
    {
        var canvas = Obj("Canvas", null).transform;
        var ui = canvas.gameObject.AddComponent<UIController>();
        ui.startWindows = Node("Start", canvas);
        ui.windowsGrid = Add<GridLayoutGroup>("Windows", ui.startWindows);
        var pages = ui.windowsGrid.transform;

        // The pages are children of windowsGrid, one screen width apart: Ships at 0, Trails at
        // 800, Home at 1600, Settings at 2400 and Statistics at 3200 while Screen.width is 800.
        var ships = ui.shopWindows = Node("Ships", pages);
        ui.SkinShopGrid = Grid("SkinShopGrid", ships, 23, 500, 4600, cell =>
        {
            Add<Text>("Text", cell);
            Add<Image>("Gold", cell);
            Add<Image>("use", cell);
        });
        ui.skinPriceText = Add<Text>("Price", ships);
        ui.randomSkinButton = Add<Image>("RandomSkin", ships);
        ui.randomLanguage = Add<Text>("Label", ui.randomSkinButton.transform);

        var trails = Node("Trails", pages, Screen.width);
        ui.TrailShopGrid = Grid("TrailShopGrid", trails, 15, 450, 750, cell =>
        {
            cell.gameObject.AddComponent<Image>();
            Add<Image>("Trail", cell);
        });
        ui.trailSkin = Node("TrailSkin", trails);
        Obj("Player", ui.trailSkin);
        ui.randomTrailButton = Add<Image>("RandomTrail", trails);

        var home = Node("Home", pages, 2 * Screen.width);
        ui.maxScore = Add<Text>("Best", home);
        var gift = Node("Gift", home, 0, -300);
        ui.getGift = Add<Button>("GetGift", gift);
        // The get-gift button starts hidden; the countdown button starts shown.
        ui.getGift.gameObject.SetActive(false);
        ui.GiftCountDown = Add<Button>("GiftCountDown", gift);
        ui.giftTimeText = Add<Text>("Time", ui.GiftCountDown.transform);
        ui.giftStartPos = Node("GiftStart", home, 0, -300);
        ui.giftEndPos = Node("GiftEnd", home, 300, 600);
        var anim = Add<AnimEvents>("GiftAnim", home, 0, -300);
        anim.gameObject.AddComponent<Animator>();
        anim.gameObject.AddComponent<Image>();
        Node("Gold", anim.transform, 0, 0, false);

        var settings = Node("Settings", pages, 3 * Screen.width);
        ui.setWindows = Node("Set", settings);
        Obj("NoADSNum", ui.setWindows);
        ui.sensitivitySlider = Add<Slider>("Sensitivity", ui.setWindows);
        ui.muteSlider = Add<Slider>("Sound", ui.setWindows);
        ui.muteButton = ui.MuteButton = Add<Image>("SoundButton", ui.setWindows);
        Obj("mute", ui.muteButton.transform);
        ui.BGMMuteSlider = Add<Slider>("Music", ui.setWindows);
        ui.BGMMuteButton = Add<Image>("MusicButton", ui.setWindows);
        Obj("mute", ui.BGMMuteButton.transform);
        ui.languageWindows = Node("Language", settings, 0, 0, false);
        ui.LanguageGrid = Grid("LanguageGrid", ui.languageWindows, 25, 600, 1000, cell =>
        {
            cell.gameObject.AddComponent<Image>();
            Obj("Confirm", cell);
        });

        var stats = Node("Statistics", pages, 4 * Screen.width);
        ui.gameNum = Number("Games", stats);
        ui.totalScore = Number("Total", stats);
        ui.record = Number("Record", stats);
        ui.mean = Add<Text>("Mean", stats);
        ui.maxGold = Number("MaxGold", stats);
        ui.LineGraph = Add<WMG_Axis_Graph>("LineGraph", stats);
        ui.recordLanguage = Add<Text>("Label", ui.LineGraph.transform);

        var tabs = Node("Tabs", ui.startWindows, 0, -600);
        // These loops fill arrays that UIController already holds, so their lengths come from
        // UIController.
        for (int i = 0; i < ui.changeUI.Length; i++) ui.changeUI[i] = Add<Image>("Tab" + i, tabs);
        for (int i = 0; i < ui.changeUI2.Length; i++) ui.changeUI2[i] = Add<Image>("Back" + i, tabs);
        ui.LVUP = Node("LevelUp", ui.startWindows, 0, 500);
        ui.LVDown = Node("LevelDown", ui.startWindows, 0, 300);
        ui.LVPos = Node("Level", ui.startWindows, 0, 300);
        ui.LVUI = Add<Text>("LV", ui.LVPos);
        ui.EXUI = Add<Text>("EX", ui.LVPos);
        ui.EXSlider = Add<Slider>("EXBar", ui.LVPos);
        ui.exEndpos = Node("EXEnd", ui.LVPos);
        ui.startScoreUI = Add<Text>("StartScore", ui.startWindows, 0, 100);
        ui.shopGold = Number("ShopGold", ui.startWindows, 300, 600);
        var labels = Node("Labels", ui.startWindows);
        for (int i = 0; i < ui.UIText.Length; i++) ui.UIText[i] = Add<Text>("Label" + i, labels);

        var stage = Node("Stage", canvas, 0, 560);
        ui.customsLV = Add<Text>("LV", stage);
        ui.lastCustomsLV = Add<Text>("NextLV", stage);
        ui.customsEX = Add<Image>("Bar", stage);

        // The game, revive and exit windows start hidden.
        ui.gameWindows = Node("Game", canvas, 0, 0, false);
        ui.gameScore = Number("Score", ui.gameWindows);
        ui.reStartText = Add<Text>("Countdown", ui.gameWindows);
        ui.score = Add<Text>("OverScore", ui.gameWindows);
        for (int i = 0; i < ui.OverAni.Length; i++) ui.OverAni[i] = Add<Animator>("Over" + i, ui.gameWindows);
        ui.reStartWindows = Node("ReStart", canvas, 0, 0, false);
        ui.waterPos = Node("Water", ui.reStartWindows, 0, 400);
        ui.waterDown = Node("WaterDown", ui.reStartWindows, 0, -400);
        ui.exitWindows = Node("Exit", canvas, 0, 0, false);
        ui.startplane = Node("StartPlane", canvas);
    }

    /// <summary>The blank placeholder for a Resources path: no art, just what the scripts look up.</summary>
    static Object MakeAsset(string path, Type type)
    {
        // A Sprite of any path is a blank sprite named after the path.
        if (type == typeof(Sprite)) return new Sprite { name = path };
        string[] p = path.Split('/');
        // i is the number in the second path segment, such as 3 for "Materials/3", and 0 when
        // there is none or it is not a number.
        int i = p.Length > 1 && int.TryParse(p[1], out int n) ? n : 0;
        if (type == typeof(Material))
        {
            // Indices above 5 load as null. "SkyMaterial/2" gives colour (0.2, 0.5, 0.8), and
            // "Materials/2" gives (0.8, 0.2, 0.3).
            if (i > 5) return null;
            if (p[0] == "SkyMaterial") return new Material { name = path, color = new Color(0.1f * i, 0.5f, 1 - 0.1f * i) };
            if (p[0] == "Materials") return new Material { name = path, color = new Color(1 - 0.1f * i, 0.1f * i, 0.3f) };
            return null;
        }
        var go = new GameObject(p[p.Length - 1]);
        switch (p[0])
        {
            case "PlayerSkin":
                Obj("Ship", go.transform);
                // A player skin holds Ship and a Trail object whose own Trail child starts
                // inactive.
                Node("Trail", Obj("Trail", go.transform).transform, 0, 0, false);
                break;
            case "TrailSkin":
                go.SetActive(false);
                // Trail skins come inactive, and only index 0 carries the Trail0 script.
                if (i == 0) go.AddComponent<Trail0>();
                break;
            case "TheGround":
                for (int b = 0; b < 2; b++)
                {
                    // Two barriers sit at x -1.5 and 1.5 and at z 20 and 44 on the ground piece;
                    // only the second has selfMotion.
                    var barrier = Add<Barrier>("Barrier", go.transform, 3 * b - 1.5f, Player.playerHight);
                    barrier.transform.localPosition += Vector3.forward * (20 + 24 * b);
                    barrier.selfMotion = b == 1;
                    barrier.gameObject.AddComponent<Animator>();
                    barrier.gameObject.AddComponent<Collider>();
                }
                // One Gold with a Collider lies at z 32, between the two barriers, at flight
                // height.
                Obj("Gold", go.transform, 0, Player.playerHight, 32).AddComponent<Collider>();
                break;
            case "GoldBoom":
                go.AddComponent<GoldBoom>();
                for (int k = 0; k < 6; k++) Obj("Gold", go.transform);
                break;
            case "Brand":
                go.AddComponent<Collider>();
                break;
            case "ExceedBrand":
            case "Line":
                break;
            default:
                // An unknown first segment gives null, which Resources.Load then caches and
                // returns.
                return null;
        }
        return go;
    }
}
