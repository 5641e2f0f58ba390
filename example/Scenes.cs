// Builds the game's three scenes in code, as Unity's scene files would hold them: each object with
// its scripts and the inspector values a level designer would set. Objects that a script shows
// start hidden.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The OnClick entry that Unity's inspector keeps on a button.</summary>
    class OnClick : Component
    {
        public Action action;
    }

    /// <summary>
    /// Engine.Start takes this array. Its first entry is loaded at start, each position is the
    /// index that Application.loadedLevel reports and LoadLevel(int) takes, and LoadLevel(string)
    /// matches these names.
    /// </summary>
    public static readonly (string name, Action build)[] BuildOrder =
    {
        ("NewMainMenu", MainMenu), ("LevelSelection", LevelSelection), ("GamePlay", GamePlay)
    };

    /// <summary>Clicks the active button with that tag; false when none is on screen.</summary>
    public static bool Click(string tag)
    {
        // Objects are searched in creation order and the first active match wins. A button under a
        // hidden layer is not active in the hierarchy, so it can't be clicked until a script shows
        // the layer.
        foreach (var o in Engine.Objects)
        {
            if (o.tag == tag && o.activeInHierarchy && o.GetComponent<Button>())
            {
                o.GetComponent<OnClick>().action();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Make sets position after the parent, and the position setter takes world coordinates, so
    /// position is a world position even for a child. Left at default, the object sits at the world
    /// origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = position;
        o.SetActive(active);
        return o;
    }

    static GameObject MakeButton(string name, string tag, Action<Button> handler, GameObject parent = null, bool active = true)
    {
        var o = Make(name, parent, active, tag);
        var button = o.AddComponent<Button>();
        // The closure captures the button, so the scene's one handler is told which button was
        // clicked.
        o.AddComponent<OnClick>().action = () => handler(button);
        return o;
    }

    static (GameObject, AudioSource) Sound(string name)
    {
        // The stub's AudioSource reports isPlaying only while its object is active, so these
        // sounds count as heard only once a script activates them.
        var o = Make(name, active: false);
        return (o, o.AddComponent<AudioSource>());
    }

    static GameObject Box(string name, string tag, Vector3 position, Vector3 size, GameObject parent = null)
    {
        var o = Make(name, parent, true, tag, position);
        // The stub's BoxCollider uses localScale as the box's full size about its position:
        // Ground, 1 high at y -0.5, spans y -1 to 0.
        o.transform.localScale = size;
        o.AddComponent<BoxCollider>();
        return o;
    }

    static void Wheels(GameObject car)
    {
        for (int i = 0; i < 4; i++)
        {
            // Offsets for i = 0..3 are (-1, -0.5, 1.5), (1, -0.5, 1.5), (-1, -0.5, -1.5) and (1,
            // -0.5, -1.5); even i go to -x, and the first two go to +z.
            var offset = new Vector3(i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f);
            // The offset is added to the car's position at build time, so Wheels must run after
            // the car is placed.
            var wheel = Make("Wheel" + (i + 1), car, position: car.transform.position + offset);
            wheel.AddComponent<WheelsRpm>().wheel = wheel.transform;
        }
    }

    static void MainMenu()
    {
        var menu = Make("MainMenu").AddComponent<MainMenuScript>();
        Action<Button> handler = menu.MenuButtonHandler;
        menu.SoundOn = MakeButton("SoundOn", "Sound", handler, active: false);
        menu.SoundOff = MakeButton("SoundOff", "SoundOff", handler, active: false);
        menu.Rateus = MakeButton("Rateus", "RateUs", handler);
        menu.MoreApps = MakeButton("MoreApps", "MoreApps", handler);
        menu.Play = MakeButton("Play", "Play", handler);
        menu.exitLayer = Make("exitLayer", active: false);
        MakeButton("Yes", "Yes", handler, menu.exitLayer);
        MakeButton("No", "No", handler, menu.exitLayer);
        menu.listner = Make("listner", active: false);
        (menu.click, menu.btnClick) = Sound("click");
        (menu.MainMenuSoundObj, menu.MainMenuSound) = Sound("MainMenuSoundObj");
    }

    static void LevelSelection()
    {
        var input = Make("LevelSelectCanvas").AddComponent<LevelSelectCanvasInput>();
        Action<Button> handler = input.LevelsSelectionHandler;
        for (int n = 1; n <= 10; n++)
            typeof(LevelSelectCanvasInput).GetField("Objective" + n).SetValue(input, Make("Objective" + n, active: false));
        // Buttons here are tagged with numbers, which is what the console's click takes: click 12
        // presses Start, click 11 presses Back and click 3 presses Level3.
        input.next = MakeButton("Start", "12", handler, active: false);
        MakeButton("Back", "11", handler);
        input.LockedMessage = Make("LockedMessage", active: false);
        MakeButton("Close", "13", handler, input.LockedMessage);
        input.loading = Make("Loading", active: false);
        input.listner = Make("listner", active: false);
        (input.btnClick, input.click) = Sound("btnClick");
        (input.levelSelectionBgSoundObj, input.levelSelectionBgSound) = Sound("LevelSelectionBgSound");
        input.bgSound = input.levelSelectionBgSound;

        var levels = Make("Level");
        Make("LevelController").AddComponent<LevelController>().Level = levels;
        for (int n = 1; n <= 10; n++)
            Make("Lock", MakeButton("Level" + n, n.ToString(), handler, levels));
    }

    static void GamePlay()
    {
        // The fire button comes first, so that its testEvent runs before GamePlayController hides it.
        var fireButton = Make("FireButton");
        var water = Make("Water", active: false);
        water.AddComponent<ParticleHit>();
        fireButton.AddComponent<testEvent>().water = water;
        var game = Make("GamePlayController").AddComponent<GamePlayController>();
        Action<Button> handler = game.ButtonController;
        game.FireButton = fireButton;
        game.timeAndlife = Make("timeAndlife");
        var bar = Make("TimeBar", game.timeAndlife).AddComponent<TimeHandler>();
        bar.timeBar = bar.gameObject;
        bar.totalTime = 1;
        bar.totalTime1 = 300;
        game.pause = MakeButton("PauseButton", "Pause", handler);
        game.timer = Make("Timer");
        game.timer.AddComponent<Text>();
        game.timer.AddComponent<TimeCounter>();
        game.CarTitleControl = Make("CarTitleControl");
        game.pauseLayer = Make("pauseLayer", active: false);
        game.levelCompleteLayer = Make("levelCompleteLayer", active: false);
        game.gameOverLayer = Make("gameOverLayer", active: false);
        // Each word becomes both the name and the tag of a button under that layer. Home and Retry
        // occur under all three layers, and Click picks the first active one, in the order
        // pauseLayer, levelCompleteLayer, gameOverLayer.
        foreach (var (layer, tags) in new[] { (game.pauseLayer, "Resume Home Retry"), (game.levelCompleteLayer, "Next Home Retry"), (game.gameOverLayer, "Retry Home") })
            foreach (var tag in tags.Split(' ')) MakeButton(tag, tag, handler, layer);
        (game.btnClickobj, game.btnClick) = Sound("btnClick");
        // Unlike the objects that Sound() makes, BgSound's object is active, so the music counts
        // as heard from the first frame.
        game.BgSound = Make("BgSound").AddComponent<AudioSource>();
        game.gameoversound = Make("GameOverSound", game.gameOverLayer).AddComponent<AudioSource>();
        // Both play on awake: the game-over clip is heard once its layer shows.
        game.BgSound.Play();
        game.gameoversound.Play();
        game.JoyStick = Make("RightJoystick");
        game.JoyStickBg = Make("RightJoystickBG");

        Box("Ground", "Untagged", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
        Box("ParkingPlace", "parkingPlace", new Vector3(20, 0.05f, 0), new Vector3(6, 0.1f, 10));
        Box("DestinationPad", "Destination_Pad", new Vector3(0, 0.05f, 100), new Vector3(6, 0.1f, 10));
        var car = Box("TargetCar", "MiniBus", new Vector3(0, 1, 0), new Vector3(2, 1.5f, 5));
        car.AddComponent<Rigidbody>();
        // A unit box at the car's centre, tagged Target; as a child, it follows the car when the
        // car moves.
        Box("TargetCollider", "Target", car.transform.position, Vector3.one, car);
        Wheels(car);
        // Cube1 to Cube4 lie inside the car's box (half size 1, 0.75, 2.5), and the stub's ray
        // test skips any box that holds the ray's origin, so rays from them miss the car. Their
        // world positions assume the car is at (0, 1, 0).
        Make("Cube1", car, position: new Vector3(-0.9f, 1, 2.3f)).AddComponent<cube1RayCast>();
        Make("Cube2", car, position: new Vector3(0.9f, 1, 2.3f)).AddComponent<cube2RayCast>();
        Make("Cube3", car, position: new Vector3(-0.9f, 1, -2.3f)).AddComponent<cube3RayCast>();
        Make("Cube4", car, position: new Vector3(0.9f, 1, -2.3f)).AddComponent<cube4RayCast>();

        // The trigger box sits over DestinationPad at z 100, and TargetDetection is handed the
        // same objects that GamePlayController holds.
        var detection = Box("Destination", "Untagged", new Vector3(0, 1, 100), new Vector3(6, 2, 10)).AddComponent<TargetDetection>();
        detection.levelCompleteLayer = game.levelCompleteLayer;
        detection.pauseButton = game.pause;
        detection.timer = game.timer;
        detection.CarTitleControl = game.CarTitleControl;
        detection.BgSound = game.BgSound;
        (detection.levelCompleteObj, detection.levelcompleteSound) = Sound("LevelCompleteSound");
        (detection.PanimationSoundObj, detection.PanimationSound) = Sound("PoliceSound");
        // PoliceCar starts hidden under PoliceAnimation at z 110; as with Make's other children,
        // its own position is the world origin.
        Make("PoliceCar", Make("PoliceAnimation", position: new Vector3(0, 0, 110)), false);

        // A circular path: after its last node the car drives back to the first.
        var path = Make("Path").AddComponent<PathWay>();
        path.isCircular = true;
        var corners = new[] { (-30, 20), (-30, 60), (-60, 60), (-60, 20) };
        for (int i = 0; i < corners.Length; i++)
            Make("Node" + (i + 1), path.gameObject, position: new Vector3(corners[i].Item1, 1, corners[i].Item2));
        var traffic = Box("AICar", "Untagged", new Vector3(-30, 1, 45), new Vector3(2, 1.5f, 4));
        var way = traffic.AddComponent<Way_Points>();
        way.path = path;
        way.speed = 8;
        way.turnSpeed = 2;
        way.isCustomStart = true;
        // Node2, at (-30, 1, 60), lies 15 ahead in z of AICar, which sits on the edge from Node1.
        way.objectToMoveTowards = path.transform.GetChild(1);
        traffic.AddComponent<CarsCollisionDetection>();
        Wheels(traffic);

        Make("Camera", position: new Vector3(0, 2.5f, -6)).AddComponent<SimpleSmoothFollow>().target = car.transform;
        var walker = Make("Pedestrian", position: new Vector3(10, 0, 10));
        walker.AddComponent<Animation>();
        var walk = walker.AddComponent<MoveTowardsCar>();
        walk.target = car.transform;
        walk.speed = 1.5f;
    }
}
