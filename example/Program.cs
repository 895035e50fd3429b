// The start: does the engine's and the player's part. It builds the four scenes as the game's
// scenes would hold them (no art, no parent and child objects), loads scene 0 and plays the
// commands read from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Register must come first: Load indexes the lists that AddScene fills in call order, so index 0
// here is the scene named Loading.
Game.Register();
Engine.Load(0);
// Input is read until it ends or a script calls Application.Quit. Frames run only inside a wait
// command, so Start, Update, coroutines and any requested scene load advance only there; a tap
// that asks for another scene takes effect at the end of the next waited frame.
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null) Game.Do(line);

public static class Game
{
    /// <summary>
    /// Maps the player's words to the trigger messages of the same meaning; Do also uses its keys
    /// to recognise the three contact commands.
    /// </summary>
    static readonly Dictionary<string, string> contacts = new Dictionary<string, string>
    {
        ["enter"] = "OnTriggerEnter", ["stay"] = "OnTriggerStay", ["exit"] = "OnTriggerExit",
    };

    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        // Call order sets the build index: Loading 0, Garage 1, MainPlay 2, GamePlay 3, so
        // Application.LoadLevel(2) runs Mission. Builders run while Engine.live is false, so
        // SetActive only records flags and scripts wake once the whole scene exists.
        Engine.AddScene("Loading", () => Make("Splash").AddComponent<loading>());
        Engine.AddScene("Garage", Menu);
        Engine.AddScene("MainPlay", Mission);
        Engine.AddScene("GamePlay", BoatLevel);
    }

    /// <summary>
    /// First match in creation order among the loaded scene's objects, or null; objects of an
    /// earlier scene were removed by Destroy and cannot match.
    /// </summary>
    public static GameObject Find(string name) { return Engine.Objects.Find(o => o.name == name); }

    /// <summary>Plays one command of the player's.</summary>
    public static void Do(string line)
    {
        // Runs of spaces give no empty words; an empty line gives no words, so command becomes the
        // empty string and falls through to the help text.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault() ?? "";
        // Each command needs its exact word count or the help text prints. wait runs
        // Math.Round(seconds × 50) frames of 1/50 s: wait 0.5 gives 25 frames, wait 0.005 rounds
        // 0.25 to none, a negative number runs none, and an unparsable one prints help.
        if (command == "tap" && words.Length == 2) Tap(words[1]);
        else if (command == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            for (int i = 0; i < Math.Round(seconds * 50); i++) Engine.Frame(1 / 50.0);
        else if (contacts.ContainsKey(command) && words.Length == 3) Touch(words[1], words[2], contacts[command]);
        else if (command == "show" && words.Length == 1) Show();
        else Console.WriteLine("commands: tap NAME | wait SECONDS | enter A B | stay A B | exit A B | show");
    }

    static void Tap(string name)
    {
        // Find and GetComponent can each give null; the null-conditional keeps a missing object
        // from throwing.
        Button button = Find(name)?.GetComponent<Button>();
        // Behaves as a pressed UI element would: a missing, locked or hidden button does nothing
        // and prints nothing.
        if (button == null || !button.interactable || !button.gameObject.activeSelf) return;
        // A listener that throws prints the exception's type and message, so the input loop keeps
        // going.
        try { button.onClick.Invoke(); }
        catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
    }

    /// <summary>Both objects get the message with the other's collider, as the physics engine sends it.</summary>
    static void Touch(string first, string second, string message)
    {
        // Both objects must exist and be active or nothing is sent; an object without a Collider
        // passes null as the other collider.
        GameObject a = Find(first), b = Find(second);
        if (a == null || b == null || !a.activeSelf || !b.activeSelf) return;
        // a gets its message first. For example, stay LoadFL WheelFL lets the Front_L script on
        // LoadFL see a collider whose object carries the Front_L tag, so it sets
        // animatoron.FrontL; WheelFL then gets the message too but has no script to take it.
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
    }

    static void Show()
    {
        // Active objects in creation order, each followed by its Text in quotes and by (locked)
        // when its Button is not interactable.
        IEnumerable<string> shown = Engine.Objects.Where(o => o.activeSelf).Select(o =>
            o.name + (o.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "")
            + (o.GetComponent<Button>() is Button button && !button.interactable ? " (locked)" : ""));
        Console.WriteLine(Engine.Scene + ": " + string.Join(", ", shown));
    }

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        // The constructor adds the object to Engine.Objects, so every object made here belongs to
        // the scene being built.
        GameObject o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    static GameObject[] Make(string prefix, int first, int last, bool active = false)
    {
        // Inclusive of both ends: Make("Lock", 2, 10, true) gives Lock2 through Lock10, nine
        // objects; they start hidden unless active is passed.
        return Enumerable.Range(first, last - first + 1).Select(i => Make(prefix + i, active)).ToArray();
    }

    /// <summary>An object that other objects can touch.</summary>
    static GameObject Body(string name, string tag = "Untagged", bool active = true)
    {
        GameObject o = Make(name, active, tag);
        // The Collider is what Touch passes to the other object, so only bodies give a non-null
        // collider in contact messages.
        o.AddComponent<Collider>();
        return o;
    }

    static Button Button(string name, UnityAction onClick, bool active = true)
    {
        Button button = Make(name, active).AddComponent<Button>();
        // The action is the button's only listener, and a button made inactive is ignored by Tap
        // until a script shows it.
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Place(GameObject o, Vector3 position, Quaternion rotation)
    {
        o.transform.position = position;
        o.transform.rotation = rotation;
        return o;
    }

    /// <summary>An object whose Animator waits for a script to switch it on.</summary>
    static GameObject Animated(string name)
    {
        GameObject o = Make(name);
        o.AddComponent<Animator>().enabled = false;
        return o;
    }

    static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

    /// <summary>Scene 1: the main menu, the garage and the level choice.</summary>
    static void Menu()
    {
        // Both panels are shared by LevelSelection and Garage, so the two scripts hold the same
        // objects.
        GameObject levelPanel = Make("LevelPanel", false), garagePanel = Make("GaragePanel", false);
        LevelSelection menu = Make("LevelSelection").AddComponent<LevelSelection>();
        menu.MainMenuPanel = Make("MainMenuPanel");
        menu.LevelPanel = levelPanel;
        menu.LoadinPanel = Make("LoadingPanel", false);
        menu.GaragePanel = garagePanel;
        menu.Image = Make("ExitImage", false);
        // Order matters: Select numbers from 0, so Level1 runs Mission1 and Level10 runs
        // Mission10.
        UnityAction[] missions = { menu.Mission1, menu.Mission2, menu.Mission3, menu.Mission4, menu.Mission5,
            menu.Mission6, menu.Mission7, menu.Mission8, menu.Mission9, menu.Mission10 };
        menu.levelButtons = missions.Select((mission, i) => Button("Level" + (i + 1), mission)).ToArray();
        Button("Play", menu.OnClickPlay);
        Button("Back", menu.OnClickBack);
        Button("Exit", menu.OnClickExit);
        Button("Yes", menu.OnClickExitYes);
        Button("No", menu.OnClickExitNo);
        Button("Rate", menu.OnClickRate);
        Button("More", menu.OnClickMore);

        Garage garage = Make("Garage").AddComponent<Garage>();
        garage.Boat1 = Make("Boat1");
        garage.Boat2 = Make("Boat2", false);
        garage.nextButton = Button("Next", garage.Next).gameObject;
        garage.PreviousButton = Button("Previous", garage.Previous).gameObject;
        garage.LevelPanel = levelPanel;
        garage.GaragePanel = garagePanel;
        Button("Select", garage.SelectButton);

        Transform mainView = Make("MainView").transform;
        // The rotation (0, 0.7071068, 0, 0.7071068) is a quarter turn about y: the y axis scaled
        // by sin 45° and w = cos 45°.
        Transform levelView = Place(Make("LevelView"), new Vector3(10, 2, 0), new Quaternion(0, 0.7071068f, 0, 0.7071068f)).transform;
        MainMenuButtonHandler menuCamera = Make("MenuCamera").AddComponent<MainMenuButtonHandler>();
        menuCamera.currentPos = mainView;
        menuCamera.LevelPostion = levelView;
        // BoatLock2 through BoatLock17: sixteen objects, all starting active.
        menuCamera.images = Make("BoatLock", 2, 17, true);
        Button("ToMain", () => menuCamera.MenuButtonHandler(mainView));
        Button("ToLevels", () => menuCamera.MenuButtonHandler(levelView));
        Button("Quit", menuCamera.QuitBtn);

        MeneLevelHandler boatLevels = Make("BoatLevels").AddComponent<MeneLevelHandler>();
        boatLevels.loading = Make("BoatLoading", false);
        for (int n = 1; n <= 17; n++)
        {
            // Copies the loop variable: the lambdas capture a variable, and n would read 18 for
            // every button once the loop ends.
            int level = n;
            Button("BoatLevel" + n, () => boatLevels.Levels(level));
        }
        Make("Easy").AddComponent<Easy>().EasyButtons = Buttons("Easy");
        Make("Medium").AddComponent<Medium>().MediumButtons = Buttons("Medium");
        Make("Hard").AddComponent<Hard>().HardButtons = Buttons("Hard");
        // Lock2 through Lock10, active from the start.
        Make("LockImages").AddComponent<LevelUnoclImages>().lockimages = Make("Lock", 2, 10, true);
    }

    /// <summary>Three level buttons of a difficulty; what they start is not in the project.</summary>
    static Button[] Buttons(string prefix)
    {
        return Enumerable.Range(1, 3).Select(i => Button(prefix + i, () => { })).ToArray();
    }

    /// <summary>Scene 2: a truck mission.</summary>
    static void Mission()
    {
        // FailPanel goes to both PlayerControl and Timer, so both hold the same panel object.
        GameObject complete = Make("CompletePanel", false), fail = Make("FailPanel", false);
        complete.AddComponent<LevelUnlock>();
        GameObject truck = Body("Truck", "Player");
        truck.AddComponent<Rigidbody>();
        PlayerControl player = truck.AddComponent<PlayerControl>();
        player.CompletePanel = complete;
        player.PausePanel = Make("PausePanel", false);
        player.FailPanel = fail;
        truck.AddComponent<camscrip>();
        Make("Camera", true, "camera").AddComponent<RCC_Camera>();
        // These tags are the ones the bay markers compare against, such as Front_L on the WheelFL
        // body.
        Body("WheelFL", "Front_L");
        Body("WheelFR", "Front_R");
        Body("WheelRL", "Rear_L");
        Body("WheelRR", "Rear_R");
        Button("Pause", player.OnCLickPause);
        Button("Resume", player.OnClickResume);
        Button("Replay", player.OnCLickRepaly);
        Button("Next", player.OnClickNext);
        Button("Home", player.OnClickHome);

        Timer timer = Make("Timer").AddComponent<Timer>();
        timer.timeText = Make("TimeText").AddComponent<Text>();
        timer.levelFail = fail;
        timer.startTime = 180;

        // Shared by both bays, which get the same three objects.
        GameObject truckbox = Make("TruckBox", false), truckLight = Make("TruckLight", false), truckCube = Make("TruckCube");
        // Machine0 to Machine6 and ReverseMachine0 to ReverseMachine6, seven each, hidden except
        // index 0 of each.
        GameObject[] machines = Make("Machine", 0, 6), reverseMachines = Make("ReverseMachine", 0, 6);
        machines[0].SetActive(true);
        reverseMachines[0].SetActive(true);

        animatoron loadingBay = Body("LoadingBay").AddComponent<animatoron>();
        loadingBay.Excavator = Animated("LoadExcavator");
        loadingBay.truck = truck;
        loadingBay.box = Make("LoadBox");
        loadingBay.truckbox = truckbox;
        loadingBay.truckLight = truckLight;
        loadingBay.truckCube = truckCube;
        // Markers returns FL, FR, RL, RR, so front1 is the FL marker, front2 FR, Rear1 RL and
        // Rear2 RR; Hints returns hints 1 to 3 in order.
        GameObject[] markers = Markers("Load"), hints = Hints("Load");
        (loadingBay.front1, loadingBay.front2, loadingBay.Rear1, loadingBay.Rear2) = (markers[0], markers[1], markers[2], markers[3]);
        (loadingBay.Animation1, loadingBay.Animation2, loadingBay.Animation3) = (hints[0], hints[1], hints[2]);
        loadingBay.nextArrow = Make("Arrow", 0, 6);
        loadingBay.shifting_machine_Reverce = reverseMachines;

        ReverceAnimation unloadingBay = Body("UnloadingBay").AddComponent<ReverceAnimation>();
        unloadingBay.Excavator = Animated("UnloadExcavator");
        unloadingBay.truck = truck;
        // The unloading box starts hidden, unlike LoadBox.
        unloadingBay.box = Make("UnloadBox", false);
        unloadingBay.truckbox = truckbox;
        unloadingBay.truckLight = truckLight;
        unloadingBay.truckCube = truckCube;
        markers = Markers("Unload");
        hints = Hints("Unload");
        (unloadingBay.front1, unloadingBay.front2, unloadingBay.Rear1, unloadingBay.Rear2) = (markers[0], markers[1], markers[2], markers[3]);
        (unloadingBay.Animation1, unloadingBay.Animation2, unloadingBay.Animation3) = (hints[0], hints[1], hints[2]);
        // Inactive at first, so Touch ignores EndPoint until a script shows it.
        unloadingBay.endPoint = Body("EndPoint", "EndPoint", false);
        unloadingBay.shifting_machine = machines;
        unloadingBay.shifting_machine_Reverce = reverseMachines;

        Body("GateTrigger").AddComponent<gateAnimator>().gate = Animated("Gate");
        GameObject workingTruck = Body("WorkingTruck");
        workingTruck.AddComponent<Rigidbody>();
        // Its Animator stays enabled, unlike those made by Animated.
        workingTruck.AddComponent<Animator>();
        workingTruck.AddComponent<animationworking>().TruckObject = workingTruck;
        Body("Crate", "collide");

        TaxiSpawn taxiSpawn = Make("TaxiSpawn").AddComponent<TaxiSpawn>();
        taxiSpawn.taxi = Make("Taxi");
        // (0, 1, 0, 0) is a half turn about y: the axis scaled by sin 90° and w = cos 90° = 0.
        taxiSpawn.point = Place(Make("TaxiPoint"), new Vector3(20, 0, 5), new Quaternion(0, 1, 0, 0));
        Make("Boy").AddComponent<boyrun>();
        Make("Follower").AddComponent<followthetarget>();
        Place(Make("Door", true, "Door"), new Vector3(5, 0, 5), Quaternion.identity);
    }

    /// <summary>The four wheel markers of a bay, each reporting its wheel.</summary>
    static GameObject[] Markers(string bay)
    {
        GameObject[] markers = { Body(bay + "FL"), Body(bay + "FR"), Body(bay + "RL"), Body(bay + "RR") };
        markers[0].AddComponent<Front_L>();
        markers[1].AddComponent<Front_R>();
        markers[2].AddComponent<Rear_L>();
        markers[3].AddComponent<Rear_R>();
        return markers;
    }

    /// <summary>The three hint animations of a bay; the third shows once the truck is in.</summary>
    static GameObject[] Hints(string bay)
    {
        GameObject[] hints = Make(bay + "Hint", 1, 3, true);
        hints[2].SetActive(false);
        return hints;
    }

    /// <summary>Scene 3: a boat level.</summary>
    static void BoatLevel()
    {
        GameObject levelObject = Make("LevelHandler");
        levelObject.AddComponent<AudioSource>().enabled = false;
        LevelHandler level = levelObject.AddComponent<LevelHandler>();
        level.GamePlaySpeek = new[] { Clip("HurryUp", 2), Clip("TimesUp", 2) };
        level.timerText = Make("TimerText").AddComponent<Text>();
        level.levelfailedPanel = Make("LevelFailed", false);
        level.LevelComplete = Make("LevelComplete", false);
        level.stayTimer = Make("StayTimer");
        level.DestinationPoint = Make("Marker").transform;
        // Level1 to Level17 start hidden; the loop tags each DestinationTag and spaces them 10
        // apart on x at z = 50, Level1 at (0, 0, 50) and Level17 at (160, 0, 50).
        level.LevelArray = Make("Level", 1, 17);
        for (int i = 0; i < level.LevelArray.Length; i++)
        {
            level.LevelArray[i].tag = "DestinationTag";
            level.LevelArray[i].transform.position = new Vector3(i * 10, 0, 50);
        }
        // Six cars, Car0 to Car5, hidden, with six white paints CarPaint0 to CarPaint5 to match
        // the count.
        level.Cars = Make("Car", 0, 5);
        level.CarMaterialcolor = Enumerable.Range(0, 6).Select(i => new Material { name = "CarPaint" + i, color = Color.white }).ToArray();

        GameHandler handler = Make("GameHandler").AddComponent<GameHandler>();
        handler.PauseMenuPanel = Make("PauseMenu", false);
        handler.LoadingPenel = Make("LoadingPanel", false);
        // Only Steering starts visible; Tilt and Buttons are inactive, so tapping them does
        // nothing until a script shows them.
        handler.steering = Button("Steering", handler.Onsteeting).gameObject;
        handler.tlte = Button("Tilt", handler.Ontlte, false).gameObject;
        handler.acceration = Button("Buttons", handler.Onacceration, false).gameObject;
        handler.instruction = Make("Instruction", false);
        handler.instruction.AddComponent<AudioSource>().clip = Clip("Instruction", 3);
        Button("Pause", handler.PauseBtn);
        Button("Resume", handler.OnResumeBtn);
        Button("Retry", handler.OnRetry);
        Button("Home", handler.OnHome);
        Button("Next", handler.NextLevel);
        Button("Quit", handler.OnQuit);
    }
}
