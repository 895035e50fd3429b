/*
 * Tests the game's jobs by loading a scene with Engine.Load, feeding text commands (wait, tap,
 * enter, stay) to Game.Do, and then checking the state that results. That state includes active
 * objects, component values, saved PlayerPrefs, Time.timeScale, and the Banner and FullScreenAds
 * values kept on AdsManager.Instance. The static constructor registers the game once. The instance
 * constructor resets shared static state before each test, because xunit builds a new instance for
 * every test and static values would otherwise carry over. Run captures console output so tests
 * can look for printed calls such as OpenURL and Application.Quit.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, through the scenes as the start builds them.</summary>
public class JobTests
{
    /// <summary>
    /// Runs once before the first test uses the class, so registration happens a single time for
    /// all tests.
    /// </summary>
    static JobTests() { Game.Register(); }

    /// <summary>
    /// Resets the state that survives a scene load, so each test starts as if nothing had been
    /// saved or played.
    /// </summary>
    public JobTests()
    {
        // Clears every saved key, so lock and unlock checks start from defaults and each test sets
        // only the keys it needs.
        PlayerPrefs.DeleteAll();
        // Pause, fail and the boat instruction change timeScale, and several tests assert on it,
        // so it is put back to 1.
        Time.timeScale = 1;
        // A fresh AdsManager lets counts such as FullScreenAds 1 or 2 reflect only the current
        // test.
        AdsManager.Instance = new AdsManager();
        PlayerControl.IsNextLevel = false;
        MainMenuButtonHandler.LevelSelectionPanel = false;
        // The chained assignment clears all four animatoron flags; the loading-bay test expects
        // them false again after loading.
        animatoron.FrontL = animatoron.FrontR = animatoron.RearL = animatoron.RearR = false;
    }

    /// <summary>Plays the start's commands and returns what they printed.</summary>
    static string Run(params string[] lines)
    {
        // Keeps the previous writer so that finally can restore it even when a command throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Commands run in order; an exception stops the rest and reaches the test only after the
        // console is restored.
        try { foreach (string line in lines) Game.Do(line); }
        finally { Console.SetOut(console); }
        // Each call uses its own writer, so the result holds only what this call printed.
        return output.ToString();
    }

    /// <summary>
    /// In these tests scene 1 holds the menu panels, scene 2 the truck missions and scene 3 the
    /// boat levels.
    /// </summary>
    static string Load(int scene, params string[] lines)
    {
        Engine.Load(scene);
        return Run(lines);
    }

    /// <summary>
    /// A missing object gives null, and null is not equal to true, so On returns false instead of
    /// throwing. activeSelf ignores parent objects.
    /// </summary>
    static bool On(string name) { return Game.Find(name)?.activeSelf == true; }
    /// <summary>
    /// Unlike On, this throws when the object is not found, because Find's result is used directly.
    /// </summary>
    static T Get<T>(string name) where T : Component { return Game.Find(name).GetComponent<T>(); }

    [Fact]
    public void Splash_loads_the_menu_after_8_seconds()
    {
        // The banner is checked after one short step. The scene is still Loading at 7.92 seconds
        // and becomes Garage at 8.02.
        Load(0, "wait 0.02");
        Assert.Equal("top-left", AdsManager.Instance.Banner);
        Run("wait 7.9");
        Assert.Equal("Loading", Engine.Scene);
        Run("wait 0.1");
        Assert.Equal("Garage", Engine.Scene);
    }

    [Fact]
    public void Main_menu_switches_panels_and_exits_on_yes()
    {
        Load(1, "wait 0.02");
        // At start only the main menu panel is active, and each tap swaps one panel for another.
        Assert.True(On("MainMenuPanel"));
        Assert.False(On("LevelPanel") || On("GaragePanel") || On("LoadingPanel") || On("ExitImage"));
        Run("tap Play");
        Assert.True(On("GaragePanel") && !On("MainMenuPanel"));
        Run("tap Back");
        Assert.True(On("MainMenuPanel") && !On("GaragePanel"));
        Assert.Equal("top", AdsManager.Instance.Banner);
        // Exit first shows a confirmation image. No hides it, and only Yes prints
        // Application.Quit.
        Run("tap Exit");
        Assert.True(On("ExitImage"));
        Run("tap No");
        Assert.False(On("ExitImage"));
        // Rate and More print OpenURL lines, which the asserts match by prefix.
        string output = Run("tap Rate", "tap More", "tap Yes");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev", output);
        Assert.Contains("Application.Quit", output);
    }

    [Fact]
    public void Level_buttons_unlock_from_the_saved_values_and_locked_ones_do_nothing()
    {
        Load(1, "wait 0.02");
        Assert.True(Get<Button>("Level1").interactable);
        Assert.False(Get<Button>("Level2").interactable);
        Assert.False(Get<Button>("Easy2").interactable || Get<Button>("Medium2").interactable || Get<Button>("Hard2").interactable);

        // Reached unlocks Level buttons up to its value: with 4, Level4 is interactable and Level5
        // is not. HardReached does the same for the Hard buttons.
        PlayerPrefs.SetInt("Reached", 4);
        PlayerPrefs.SetInt("HardReached", 2);
        Load(1, "wait 0.02");
        Assert.True(Get<Button>("Level4").interactable && Get<Button>("Hard2").interactable);
        Assert.False(Get<Button>("Level5").interactable || Get<Button>("Hard3").interactable);
        // Tapping a locked button must not show the loading panel.
        Run("tap Level5");
        Assert.False(On("LoadingPanel"));
    }

    [Fact]
    public void Lock_images_follow_the_saved_levels()
    {
        // The lowercase key level drives the Lock images and levelUnlocked drives the BoatLock
        // images. With level 4, Lock2 to Lock4 are hidden and Lock5 is shown.
        PlayerPrefs.SetInt("level", 4);
        PlayerPrefs.SetInt("levelUnlocked", 2);
        Load(1, "wait 0.02");
        Assert.False(On("Lock2") || On("Lock3") || On("Lock4"));
        Assert.True(On("Lock5"));
        // BoatLock3 is gone rather than inactive, so Null is asserted; On could not tell the two
        // cases apart.
        Assert.Null(Game.Find("BoatLock3"));
        Assert.True(On("BoatLock4"));
    }

    [Fact]
    public void Garage_shows_the_chosen_boat_and_then_the_levels()
    {
        // Next moves from boat 1 to boat 2. Next is hidden on boat 2 and Previous is hidden on
        // boat 1.
        Load(1, "wait 0.02", "tap Play", "tap Next");
        Assert.Equal(2, Garage.boat);
        Assert.True(On("Boat2") && On("Previous"));
        Assert.False(On("Boat1") || On("Next"));
        Run("tap Previous");
        Assert.Equal(1, Garage.boat);
        Assert.True(On("Boat1") && On("Next") && !On("Previous"));
        Run("tap Select");
        Assert.True(On("LevelPanel") && !On("GaragePanel"));
        Assert.Equal("bottom-right", AdsManager.Instance.Banner);
    }

    [Fact]
    public void Menu_camera_glides_to_the_anchor_and_to_the_level_view_after_a_boat_level()
    {
        // The camera moves toward x 10 for the level view and x 0 for the main view, and one
        // second is enough to land within 0.1.
        Load(1, "wait 0.02", "tap ToLevels", "wait 1");
        Assert.InRange(Game.Find("MenuCamera").transform.position.x, 9.9f, 10f);
        Run("tap ToMain", "wait 1");
        Assert.InRange(Game.Find("MenuCamera").transform.position.x, 0f, 0.1f);

        // Next in a boat level waits through 0.6 and 1 second, then opens Garage with the camera
        // already at the level view.
        Load(3, "wait 0.02", "tap Next", "wait 0.6", "wait 1");
        Assert.Equal("Garage", Engine.Scene);
        Assert.InRange(Game.Find("MenuCamera").transform.position.x, 9.9f, 10f);
        Assert.Contains("Application.Quit", Run("tap Quit"));
    }

    [Fact]
    public void Mission_button_shows_loading_and_starts_that_mission()
    {
        PlayerPrefs.SetInt("Reached", 3);
        // Reached 3 unlocks Level3. The scene is still Garage at 4.92 seconds and becomes MainPlay
        // at 5.12.
        Load(1, "wait 0.02", "tap Level3");
        Assert.True(On("LoadingPanel") && !On("MainMenuPanel"));
        Assert.Equal("smart top", AdsManager.Instance.Banner);
        Run("wait 4.9");
        Assert.Equal("Garage", Engine.Scene);
        Run("wait 0.2");
        Assert.Equal("MainPlay", Engine.Scene);
        // The mission is saved under Level with a capital L, the key the mission tests set before
        // loading scene 2.
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void Mission_countdown_shows_minutes_and_fails_once_at_zero()
    {
        Load(2, "wait 1");
        // One second into a three-minute count, the text shows minutes and seconds, 2:59.
        Assert.Equal("2:59", Get<Text>("TimeText").text);
        // Setting startTime to 0.5 makes the next second cross zero.
        Get<Timer>("Timer").startTime = 0.5f;
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("FailPanel"));
        // A further second shows no second full-screen ad, so failure is handled only once.
        Run("wait 1");
        Assert.Equal(1, AdsManager.Instance.FullScreenAds);
    }

    [Fact]
    public void Loading_bay_loads_the_truck_only_with_all_four_wheels_on_their_markers()
    {
        PlayerPrefs.SetInt("Level", 3);
        // Level 3 selects the third hint. With only three wheels on their markers, the truck stays
        // unfrozen.
        Load(2, "wait 0.02", "enter Truck LoadingBay", "stay WheelFR LoadFR", "stay WheelRL LoadRL", "stay WheelRR LoadRR", "stay Truck LoadingBay");
        Assert.True(On("LoadHint3") && !On("LoadHint2"));
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Truck").constraints);

        // Once the fourth wheel is on its marker, the next truck stay freezes the truck and starts
        // the excavator.
        Run("stay WheelFL LoadFL", "stay Truck LoadingBay");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("Truck").constraints);
        Assert.True(Get<Animator>("LoadExcavator").enabled);
        // After about 6 seconds, loading finishes: the cargo shows, the bay objects hide, the
        // wheel flags clear and the truck is released.
        Run("wait 6.1");
        Assert.True(On("TruckBox") && On("TruckLight") && On("Arrow5"));
        Assert.False(On("LoadBox") || On("TruckCube") || On("LoadFL") || On("LoadRR") || On("LoadHint1") || On("LoadHint3") || On("LoadingBay"));
        Assert.False(animatoron.FrontL || animatoron.FrontR || animatoron.RearL || animatoron.RearR);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Truck").constraints);
    }

    [Fact]
    public void Unloading_bay_unloads_and_shows_the_end_point()
    {
        PlayerPrefs.SetInt("Level", 3);
        // All four wheels are placed before the truck stays, so unloading starts at once.
        Load(2, "wait 0.02", "stay WheelFL UnloadFL", "stay WheelFR UnloadFR", "stay WheelRL UnloadRL", "stay WheelRR UnloadRR", "stay Truck UnloadingBay");
        Assert.True(On("UnloadBox") && On("TruckCube") && Get<Animator>("UnloadExcavator").enabled);
        Assert.False(On("TruckBox") || On("TruckLight"));
        // After 3 seconds, the bay is destroyed rather than hidden, and the end point appears.
        Run("wait 3");
        Assert.False(On("UnloadFL") || On("UnloadHint1") || On("UnloadHint3"));
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Truck").constraints);
        Assert.True(On("EndPoint"));
        Assert.Null(Game.Find("UnloadingBay"));

        // Free ride (level 0): after the bay goes, every machine is hidden, then one is shown with
        // a reverse machine of another index, if any.
        PlayerPrefs.SetInt("Level", 0);
        // With Level 0, a truck stay with no wheel stays is enough. After 4 seconds, all seven
        // Machine and ReverseMachine pairs are hidden.
        Load(2, "wait 0.02", "stay Truck UnloadingBay", "wait 4");
        Assert.Null(Game.Find("UnloadingBay"));
        Assert.False(On("EndPoint") || Enumerable.Range(0, 7).Any(i => On("Machine" + i) || On("ReverseMachine" + i)));
        Run("wait 2");
        // Two seconds later exactly one MachineN is on, and no ReverseMachine with the same N is
        // on.
        int[] shown = Enumerable.Range(0, 7).Where(i => On("Machine" + i)).ToArray();
        Assert.Single(shown);
        Assert.DoesNotContain(shown[0], Enumerable.Range(0, 7).Where(i => On("ReverseMachine" + i)));
    }

    [Fact]
    public void Working_truck_works_for_9_seconds_when_hit()
    {
        // A Crate hit starts the working truck, which holds FreezePositionZ until about 9 seconds
        // have passed.
        Load(2, "wait 0.02", "enter Crate WorkingTruck");
        Assert.True(Get<Animator>("WorkingTruck").GetBool("Working"));
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, Get<Rigidbody>("WorkingTruck").constraints);
        Run("wait 9.1");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("WorkingTruck").constraints);
    }

    [Fact]
    public void Gate_opens_for_the_player_for_3_4_seconds()
    {
        // A Crate entering does not open the gate; only Truck does, and the animator is off again
        // by 3.5 seconds.
        Load(2, "wait 0.02", "enter Crate GateTrigger");
        Assert.False(Get<Animator>("Gate").enabled);
        Run("enter Truck GateTrigger");
        Assert.True(Get<Animator>("Gate").enabled);
        Run("wait 3.5");
        Assert.False(Get<Animator>("Gate").enabled);
    }

    [Fact]
    public void Props_place_the_taxi_follow_the_truck_walk_and_face_the_door()
    {
        // The taxi sits on TaxiPoint and the camera follows Truck. Follower faces midway between
        // +x and +z; 0.7071 is the sine and cosine of 45 degrees.
        Load(2, "wait 1");
        Assert.Equal(Game.Find("TaxiPoint").transform.position, Game.Find("Taxi").transform.position);
        Assert.Equal(Game.Find("TaxiPoint").transform.rotation, Game.Find("Taxi").transform.rotation);
        Assert.Same(Game.Find("Truck").transform, Get<RCC_Camera>("Camera").playerCar);
        Assert.Equal(-1, Game.Find("Boy").transform.position.x, 3);
        Vector3 facing = Game.Find("Follower").transform.rotation * Vector3.forward;
        Assert.Equal(0.7071, facing.x, 3);
        Assert.Equal(0.7071, facing.z, 3);
    }

    [Fact]
    public void Finishing_a_mission_raises_Reached_but_never_lowers_it()
    {
        PlayerPrefs.SetInt("Reached", 3);
        Load(1, "wait 0.02", "tap Level3", "wait 5.1");
        // The end point is switched on directly, so the truck can finish without driving the
        // route.
        Game.Find("EndPoint").SetActive(true);
        Run("stay Truck EndPoint");
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(On("CompletePanel") && !On("PausePanel") && !On("FailPanel"));
        Assert.Equal("top-left", AdsManager.Instance.Banner);
        Assert.Equal(2, AdsManager.Instance.FullScreenAds);
        // Finishing mission 3 from Reached 3 saves 4 under both Reached and level.
        Assert.Equal(4, PlayerPrefs.GetInt("Reached"));
        Assert.Equal(4, PlayerPrefs.GetInt("level"));

        // Next returns to the level panel, where Level4 is now unlocked and Level5 is still
        // locked.
        Run("tap Next", "wait 8.1");
        Assert.True(Get<Button>("Level4").interactable);
        Assert.False(Get<Button>("Level5").interactable);
        // Finishing Level1 leaves Reached at 4, and so does finishing with Level set to 11.
        Run("tap Level1", "wait 5.1");
        Game.Find("EndPoint").SetActive(true);
        Run("stay Truck EndPoint");
        Assert.Equal(4, PlayerPrefs.GetInt("Reached"));
        PlayerPrefs.SetInt("Level", 11);
        Run("stay Truck EndPoint");
        Assert.Equal(4, PlayerPrefs.GetInt("Reached"));
    }

    [Fact]
    public void Mission_buttons_pause_resume_replay_and_leave()
    {
        PlayerPrefs.SetInt("Level", 2);
        // Pause stops time and counts one full-screen ad.
        Load(2, "wait 0.02", "tap Pause");
        Assert.True(Time.timeScale < 0.001f && On("PausePanel"));
        Assert.Equal(1, AdsManager.Instance.FullScreenAds);
        Run("tap Resume");
        Assert.True(Time.timeScale == 1 && !On("PausePanel"));
        GameObject truck = Game.Find("Truck");
        // Replay reloads MainPlay with new objects, so the old truck reference differs, and the
        // saved Level stays 2.
        Run("tap Replay", "wait 0.02");
        Assert.Equal("MainPlay", Engine.Scene);
        Assert.NotSame(truck, Game.Find("Truck"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));

        // Next goes through Loading and opens the menu on the level panel. A later plain load of
        // scene 1 shows the main panel again.
        Run("tap Next", "wait 0.02");
        Assert.Equal("Loading", Engine.Scene);
        Run("wait 8.1");
        Assert.True(On("LevelPanel") && !On("MainMenuPanel"));
        Load(1);
        Assert.True(On("MainMenuPanel") && !On("LevelPanel"));

        // Home also goes through Loading and opens on the main panel.
        Load(2, "wait 0.02", "tap Home", "wait 8.1");
        Assert.Equal("Garage", Engine.Scene);
        Assert.True(On("MainMenuPanel"));
    }

    [Fact]
    public void Boat_level_button_saves_the_level_and_loads_the_boat_scene()
    {
        // A boat level button saves its number under SelectedLevel and loads GamePlay.
        Load(1, "wait 0.02", "tap BoatLevel7", "wait 0.02");
        Assert.Equal(7, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal("GamePlay", Engine.Scene);
    }

    [Fact]
    public void Boat_level_turns_on_its_level_and_car_and_marks_the_destination()
    {
        // SelectedLevel 5 turns on Level5 and Car1. Car colour 1 is black, and Marker sits 4 units
        // above Level5.
        PlayerPrefs.SetInt("SelectedLevel", 5);
        Load(3, "wait 0.02");
        Assert.True(On("Level5") && On("Car1"));
        Assert.False(On("Level1") || On("Car0"));
        Assert.Equal(Color.black, Get<LevelHandler>("LevelHandler").CarMaterialcolor[1].color);
        Assert.Equal(Game.Find("Level5").transform.position + new Vector3(0, 4, 0), Game.Find("Marker").transform.position);
    }

    [Fact]
    public void Boat_countdown_turns_red_then_times_up()
    {
        PlayerPrefs.SetInt("SelectedLevel", 1);
        // After 55 seconds, between 1 and 11 remain, shown with two decimals in red while HurryUp
        // plays.
        Load(3, "wait 55");
        Text text = Get<Text>("TimerText");
        Assert.InRange(LevelHandler.Timer, 1f, 11f);
        Assert.Equal(LevelHandler.Timer.ToString("f2"), text.text);
        Assert.Equal(Color.red, text.color);
        Assert.Equal("HurryUp", Get<AudioSource>("LevelHandler").clip.name);
        // Ten more seconds end the countdown: the text reads Timer's Up, TimesUp plays, failure
        // shows and LevelComplete is gone.
        Run("wait 10");
        Assert.Equal("Timer's Up", text.text);
        Assert.Equal("TimesUp", Get<AudioSource>("LevelHandler").clip.name);
        Assert.True(On("LevelFailed") && !On("StayTimer"));
        Assert.Null(Game.Find("LevelComplete"));
    }

    [Fact]
    public void Boat_level_menu_runs_the_instruction_pauses_and_retries()
    {
        PlayerPrefs.SetInt("SelectedLevel", 1);
        // The instruction runs at timeScale 0.2 and is gone by 3.52 seconds, when the scale is
        // back to 1.
        Load(3, "wait 0.02");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(On("Instruction"));
        Run("wait 3.5");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("Instruction"));
        Run("tap Pause");
        Assert.True(Time.timeScale < 0.001f && On("PauseMenu"));
        Run("tap Resume");
        Assert.True(Time.timeScale == 1 && !On("PauseMenu"));
        Assert.Contains("Application.Quit", Run("tap Quit"));
        GameObject handler = Game.Find("GameHandler");
        // Retry reloads after about a second, so GameHandler is a new object.
        Run("tap Retry", "wait 1.02");
        Assert.NotSame(handler, Game.Find("GameHandler"));

        // Home lands in Garage with the camera at the main view, x 0, even with
        // LevelSelectionPanel set.
        MainMenuButtonHandler.LevelSelectionPanel = true;
        Run("tap Home", "wait 1.02", "wait 1");
        Assert.Equal("Garage", Engine.Scene);
        Assert.InRange(Game.Find("MenuCamera").transform.position.x, 0f, 0.1f);
    }

    [Fact]
    public void Steering_buttons_cycle_tilt_buttons_and_wheel()
    {
        PlayerPrefs.SetInt("SelectedLevel", 1);
        // Each tap switches the mode and shows only the button for the next one: Steering gives
        // tilt, Tilt gives buttons, and Buttons gives the wheel.
        Load(3, "wait 0.02", "tap Steering");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering && !RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(On("Tilt") && !On("Steering") && !On("Buttons"));
        Run("tap Tilt");
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering || RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(On("Buttons") && !On("Steering") && !On("Tilt"));
        Run("tap Buttons");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering && !RCC_Settings.instance.useAccelerometerForSteering);
        Assert.True(On("Steering") && !On("Tilt") && !On("Buttons"));
    }
}
