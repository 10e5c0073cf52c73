using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code as the editor would have saved them. README.md lists
/// their layout.
/// </summary>
public static class Scenes
{
    public static readonly string[] Names = { "ship", "mash", "breach", "wires", "endgame" };

    /// <summary>
    /// A fresh engine with Random seeded, and the scene's objects made.
    /// </summary>
    public static void Build(string scene, int seed = 1)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset(seed);
        switch (scene)
        {
            case "ship": Ship(); break;
            case "mash": Resources.Register(MashPath, MashPrefab()); Make("Tester").AddComponent<MiniGameTester>(); Object.Instantiate(Resources.Load(MashPath)); break;
            case "breach": Resources.Register(BreachPath, BreachPrefab()); Make("Tester").AddComponent<MiniGameTester>(); Object.Instantiate(Resources.Load(BreachPath)); break;
            case "wires": Wires(); break;
            case "endgame": Endgame(); break;
        }
    }

    public const string MashPath = "MashingMinigame/Prefabs/MashingMiniGame";
    public const string BreachPath = "Breach/Prefabs/BreachController";

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static BoxCollider Box(GameObject go, float size, bool trigger)
    {
        return Box(go, size, size, size, trigger);
    }

    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    static T Named<T>(string name) where T : Object, new()
    {
        T thing = new T();
        thing.name = name;
        return thing;
    }

    static Camera AddCamera(string name, GameObject parent, bool enabled)
    {
        Camera camera = Make(name, parent).AddComponent<Camera>();
        camera.enabled = enabled;
        return camera;
    }

    /// <summary>
    /// Two players, each with a floor of three nested rooms, 10 apart along z. Each room's exit
    /// (Door_Col) is open ground to the next room; its door trigger stands on its east wall.
    /// </summary>
    static void Ship()
    {
        Settings settings = Make("Settings").AddComponent<Settings>();
        settings.NumPlayers = 2;
        settings.HazardQuota = 6;
        settings.SideEffectsLimit = 1;
        settings.NyetLimit = 12;
        Make("GameHandler").AddComponent<Game_Handler>().timeOut = 30;

        GameObject rig = Make("CameraController");
        CameraController follow = rig.AddComponent<CameraController>();
        follow.DefaultCameraHeight = 20;
        follow.DefaultZoom = 10;
        follow.DefaultRotationX = 45;
        follow.DefaultRotationY = 45;
        AddCamera("Main Camera", rig, true).tag = "MainCamera";
        AddCamera("MashCamera", null, false);
        AddCamera("WireCam", null, false);
        AddCamera("BreachCam", null, false);

        GameObject needle = Make("NyetNeedle", Make("HUD"));
        needle.AddComponent<Image>();
        needle.AddComponent<NyetScript>();

        Texture2D ap = Named<Texture2D>("AP");
        for (int n = 1; n <= 2; n++)
        {
            GameObject floor = Make("FloorP" + n, null, 40 * (n - 1), 0, 0);
            floor.AddComponent<FloorController>().Player = n;
            GameObject room = floor;
            for (int r = 0; r < 3; r++)
            {
                room = Make("Room", room, 0, 0, r == 0 ? 0 : 10);
                Hazard("Breach", "Breach", room, 0, -3);
                Hazard("Wires", "Wire", room, -3, 3);
                Hazard("Fire", "Fire", room, 3, 3);
                Make("Door_Col", room, 0, 0, 5);
                GameObject door = Make("Door", room, 6, 0, 0);
                door.tag = "Door";
                Box(door, 1, 2, 4, true);
                door.AddComponent<Door_handler>();
            }

            GameObject player = Make("Player" + n, null, 40 * (n - 1), 0, 0);
            Character_handler handler = player.AddComponent<Character_handler>();
            handler.DefaultActionPoints = 3;
            handler.turnNum = n;
            handler.AP = ap;
            player.AddComponent<Animation>();
            Box(player, 1, false);
        }

        Resources.Register(MashPath, MashPrefab());
        Resources.Register(BreachPath, BreachPrefab());
    }

    static void Hazard(string name, string tag, GameObject room, float x, float z)
    {
        GameObject hazard = Make(name, room, x, 0, z);
        hazard.tag = tag;
        Box(hazard, 2, true);
        hazard.SetActive(false);
    }

    /// <summary>
    /// The mashing game: HUD, fire, foam and extinguisher under one root.
    /// </summary>
    public static GameObject MashPrefab()
    {
        GameObject root = Make("MashingMiniGame");
        ButtonMasherController game = root.AddComponent<ButtonMasherController>();
        game.ButtonNames = new[] { "c1a", "c1b", "c1c" };
        game.ButtonColors = new[] { Color.green, Color.red, Color.blue };
        game.MashStep = 0.25f;
        game.TimeLimit = 10;
        game.FireCount = 3;
        game.FireEmissionRate = 30;
        game.FireStartSpeed = 5;

        GameObject hudObject = Make("HUD", root);
        HudScript hud = hudObject.AddComponent<HudScript>();
        hud.YesText = Make("YesText", hudObject).AddComponent<Text>();
        hud.YesText.text = "YES!";
        hud.CountDownText = Make("CountDownText", hudObject).AddComponent<Text>();
        GameObject bar = Make("MashBar", hudObject);
        hud.MashBar = bar.AddComponent<Slider>();
        BarColorChanger tint = bar.AddComponent<BarColorChanger>();
        tint.LowColor = Color.red;
        tint.HighColor = Color.green;
        Make("Fill", bar).AddComponent<Image>();
        GameObject displayer = Make("ButtonDisplayer", hudObject);
        hud.ButtonDisplayer = displayer.AddComponent<Button>();
        displayer.AddComponent<Animator>();
        ButtonDisplay display = displayer.AddComponent<ButtonDisplay>();
        display.ButtonSprites = new[] { Named<Sprite>("ButtonA"), Named<Sprite>("ButtonB"), Named<Sprite>("ButtonC") };
        display.ButtonImage = Make("ButtonImage", displayer).AddComponent<Image>();

        GameObject fireObject = Make("FireSystem", root, 0, 0, 10);
        FireControllerScript fire = fireObject.AddComponent<FireControllerScript>();
        fire.PositioningType = FireControllerScript.PositioningTypeEnum.Discrete;
        fire.ValidParticleSystemPositions = new[] { new Vector3(-4, 0, 0), new Vector3(0, 2, 0), new Vector3(4, 0, 0) };
        fire.ValidParticleSystemEulerAngles = new[] { new Vector3(0, 90, 0), new Vector3(0, 90, 0), new Vector3(0, 90, 0) };
        foreach (string name in new[] { "FlameA", "FlameB" })
        {
            GameObject flame = Make(name, fireObject, -4, 0, 0);
            ParticleSystem particles = flame.AddComponent<ParticleSystem>();
            particles.emissionRate = 30;
            particles.startSpeed = 5;
            flame.AddComponent<AudioSource>();
        }

        GameObject foam = Make("Foam", root, 0, 0, 2);
        foam.AddComponent<ParticleSystem>().emissionRate = 30;
        foam.AddComponent<FoamParticles>();

        GameObject nozzle = Make("Extinguisher", root);
        nozzle.AddComponent<AudioSource>();
        ExtinguisherSoundScript sound = nozzle.AddComponent<ExtinguisherSoundScript>();
        sound.BasePitch = 1;
        sound.BaseVolume = 0.5f;
        sound.BoostPitch = 1.5f;
        sound.BoostVolume = 1;
        sound.BoostTime = 0.3f;
        EaseLookAtFireController look = nozzle.AddComponent<EaseLookAtFireController>();
        look.EaseFunction = EaseType.QuadOut;
        look.LookAtEaseTime = 0.5f;
        return root;
    }

    /// <summary>
    /// The breach game: a controller with three puzzles that differ in their weld points, given in
    /// the puzzle's own x along the seam and y across it.
    /// </summary>
    public static GameObject BreachPrefab()
    {
        GameObject root = Make("BreachController");
        Controller controller = root.AddComponent<Controller>();
        controller.puzzles = new[]
        {
            Puzzle("PuzzleA", new[] { -2f, 0, 0, 0, 2, 0 }),
            Puzzle("PuzzleB", new[] { -3f, 0, -1, 0, 1, 0, 3, 0 }),
            Puzzle("PuzzleC", new[] { -2f, 0.8f, 0, -0.8f, 2, 0.8f })
        };
        return root;
    }

    static GameObject Puzzle(string name, float[] welds)
    {
        GameObject puzzle = Make(name);
        puzzle.tag = "puzzle";
        puzzle.AddComponent<PuzzleSetup>();
        Make("Start", puzzle, -4, 0, 0).tag = "Respawn";
        for (int i = 0; i < welds.Length; i += 2)
        {
            GameObject point = Make("WeldPoint" + (i / 2 + 1), puzzle, welds[i], welds[i + 1], 0);
            point.tag = "weldPoint";
            Box(point, 1, true);
            point.AddComponent<DecalWaypoint>();
        }
        GameObject seam = Make("Seam", puzzle);
        seam.tag = "breachBlock";
        Box(seam, 10, 2, 1, true);
        GameObject hull = Make("Hull", puzzle);
        hull.tag = "breachBlockOuter";
        Box(hull, 12, 4, 1, true);

        GameObject welder = Make("Welder", puzzle);
        welder.tag = "welder";
        welder.AddComponent<AudioSource>();
        welder.AddComponent<welderMovement>();
        welderSound sound = welder.AddComponent<welderSound>();
        sound.IgniteClip = Named<AudioClip>("Ignite");
        sound.IgniteClip.length = 0.5f;
        sound.WeldClip = Named<AudioClip>("Weld");
        sound.WeldClip.length = 2;
        Box(welder, 0.5f, false);
        Make("Sparks", puzzle).AddComponent<ParticleSystem>().gameObject.tag = "sparksParticles";
        return Engine.Asset(puzzle);
    }

    /// <summary>
    /// The wire puzzle: ten ports behind the puzzle's plane (z 5), three cords on it (z -3), and a
    /// camera looking along z at 50 pixels a unit.
    /// </summary>
    static void Wires()
    {
        global puzzle = Make("WirePuzzle").AddComponent<global>();
        string[] numbers = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten" };
        for (int n = 1; n <= 10; n++)
        {
            GameObject port = Make("Port" + n, null, -20, n, 5);
            Box(port, 1, true);
            Set(puzzle, "port" + char.ToUpper(numbers[n - 1][0]) + numbers[n - 1].Substring(1), port.transform);
            Set(puzzle, numbers[n - 1], port.AddComponent<Colorthing>());
            Set(puzzle, "text" + numbers[n - 1], Make("Label" + n, null, -25, n, 5).transform);
            Set(puzzle, "Icon" + numbers[n - 1], Make("Icon" + n, null, -25, n, 6).transform);
        }
        puzzle.red = Cord("RedCord", "red", 2);
        puzzle.blue = Cord("BlueCord", "blue", 5);
        puzzle.green = Cord("GreenCord", "green", 8);
        Camera camera = AddCamera("Main Camera", null, true);
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(-10, 5, -20);
        camera.orthographicSize = 6;
        Make("Tester").AddComponent<MiniGameTester>();
    }

    static void Set(global puzzle, string field, object value)
    {
        typeof(global).GetField(field).SetValue(puzzle, value);
    }

    static MoveCord Cord(string name, string color, float y)
    {
        GameObject go = Make(name, null, -5, y, -3);
        Box(go, 1, false);
        MoveCord cord = go.AddComponent<MoveCord>();
        cord.color = color;
        return cord;
    }

    /// <summary>
    /// The level loaded when the ship's health runs out.
    /// </summary>
    static void Endgame()
    {
        GameObject end = Make("Endgame");
        end.AddComponent<Endgame>().explosion = Engine.Asset(Make("Explosion"));
        end.AddComponent<AudioSource>();
        end.AddComponent<BoomAudio>().Boom = Named<AudioClip>("Boom");
        end.AddComponent<EndLevelLoad>().EndTime = 10;
    }
}
