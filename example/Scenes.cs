// Unity's part, done in code: the scenes, built from the real classes with the fields that the
// inspector would set. Art is blank: textures, clips and materials are named placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Build indices: levels 1 to 20 are 3 to 22, the same mapping PlayerData.first_level gives,
    /// and the preloader is the index just after the last level.
    /// </summary>
    public const int Splash = 0, Selection = 2, FirstLevel = 3, LastLevel = 22, Preloader = 23;

    /// <summary>
    /// Every level index gets the same builder, so every level is the same scene. Call this after
    /// Engine.Reset, which empties this table.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[Splash] = BuildSplash;
        Engine.scenes[Selection] = BuildSelection;
        for (int i = FirstLevel; i <= LastLevel; i++) Engine.scenes[i] = BuildLevel;
        Engine.scenes[Preloader] = BuildPreloader;
    }

    public static GameObject Make(string name, Transform parent, Vector3 position)
    {
        GameObject g = new GameObject(name);
        // The parent is set before the position, so the given point is applied with the parent
        // already in place; null leaves the object at the root.
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component
    {
        // AddComponent returns a plain Component; the cast gives the typed one, so a builder can
        // set fields in the same expression.
        return (T)g.AddComponent(typeof(T));
    }

    // A box collider that a camera's ray through the screen point (x, y) meets.
    public static BoxCollider OnScreen(string name, Transform parent, Camera camera, float x, float y, float size)
    {
        Ray ray = camera.ScreenPointToRay(new Vector3(x, y, 0));
        // The box sits 10 units along the ray through (x, y), so a ray cast from that camera
        // through the same screen point meets it.
        BoxCollider box = Add<BoxCollider>(Make(name, parent, ray.origin + ray.direction * 10));
        box.size = new Vector3(size, size, 0.2f);
        return box;
    }

    public static GUITexture Button(string name, Transform parent, float x, float y, float width, float height)
    {
        GUITexture button = Add<GUITexture>(Make(name, parent, Vector3.zero));
        // Built at the origin; its screen area comes only from pixelInset.
        button.pixelInset = new Rect(x, y, width, height);
        button.texture = new Texture { name = name };
        return button;
    }

    static Camera MainCamera(Vector3 position)
    {
        GameObject g = Make("Main Camera", null, position);
        // MainCamera is the tag Unity's Camera.main looks up.
        g.tag = "MainCamera";
        return Add<Camera>(g);
    }

    static GameObject Screen(string name)
    {
        GameObject g = Make(name, null, Vector3.zero);
        Add<AudioSource>(g);
        // Screens start inactive, so their scripts get no Awake, Start or Update until something
        // activates them.
        g.active = false;
        return g;
    }

    public static void BuildSplash()
    {
        Camera ui = MainCamera(new Vector3(0, -2000, 0));
        // Renamed after the tag is set, so it keeps the MainCamera tag under another name.
        ui.name = "UICamera";
        // (640, 400) is the point Program clicks to leave the splash.
        OnScreen("SplashTab", null, ui, 640, 400, 3);
        OnScreen("Logo", null, ui, 640, 700, 1);
        SPlashScreen splash = Add<SPlashScreen>(Make("Splash", null, Vector3.zero));
        // Next_Screen is a build index: the splash leads on to the first level.
        splash.Next_Screen = FirstLevel;
        splash.audio_clip = new AudioClip { name = "splash" };
    }

    public static void BuildPreloader()
    {
        GameObject g = Make("Preloader", null, Vector3.zero);
        Preloader preloader = Add<Preloader>(g);
        preloader.loading_gui_texture = Add<GUITexture>(g);
        // Four loading frames named loading 0 to loading 3; the Preloader and the GUITexture it
        // draws on share one GameObject.
        preloader.texture = new Texture[4];
        for (int i = 0; i < 4; i++) preloader.texture[i] = new Texture { name = "loading " + i };
        preloader.playRate = 3;
    }

    public static void BuildSelection()
    {
        MainCamera(Vector3.zero);
        GameObject g = Make("LevelSelection", null, Vector3.zero);
        Add<AudioSource>(g);
        UISelection selection = Add<UISelection>(g);
        // Accept sits at the lower right and Back at the lower left, both 200 × 80.
        selection.accept = Button("Accept", g.transform, 1000, 60, 200, 80);
        selection.back = Button("Back", g.transform, 80, 60, 200, 80);
        selection.accept_down_texture = new Texture { name = "accept down" };
        selection.back_down_texture = new Texture { name = "back down" };
        selection.audio_clip = new AudioClip { name = "click" };
        // Accept leads to the first level and Back to the splash, both given as build indices.
        selection.gamelevel = FirstLevel;
        selection.backlevel = Splash;
    }

    // The level: the car in front of a bay of four corner triggers, a wall tagged Collision to
    // its right, the HUD with the drive controls, steering wheel and gauge, the timer and screens.
    public static void BuildLevel()
    {
        MainCamera(new Vector3(0, 12, -12));
        AudioClip click = new AudioClip { name = "click" };

        GameObject car = Make("Player_car", null, Vector3.zero);
        car.tag = "PlayerCar";
        Add<Rigidbody>(car);
        Add<BoxCollider>(car).size = new Vector3(2, 1.5f, 4);
        Car_Controller drive = Add<Car_Controller>(car);
        Car_parked park = Add<Car_parked>(car);
        WheelCollider[] wheels = new WheelCollider[4];
        Transform[] meshes = new Transform[4];
        string[] corners = { "FL", "FR", "RL", "RR" };
        for (int i = 0; i < 4; i++)
        {
            // Even i is the left side (x −0.9) and i below 2 the front (z 1.3), so i = 0 to 3
            // gives FL, FR, RL, RR, the order of corners and of the drive fields below.
            Vector3 at = new Vector3(i % 2 == 0 ? -0.9f : 0.9f, -0.4f, i < 2 ? 1.3f : -1.3f);
            wheels[i] = Add<WheelCollider>(Make("Wheel_" + corners[i], car.transform, at));
            wheels[i].radius = 0.3f;
            meshes[i] = Make("WheelMesh_" + corners[i], car.transform, at).transform;
        }
        // Index order matters: wheels[2] is the rear left, the wheel Program.MoveCar reads for the
        // whole car.
        drive.wheel_FL = wheels[0]; drive.wheel_FR = wheels[1]; drive.wheel_RL = wheels[2]; drive.wheel_RR = wheels[3];
        drive.wheel_FL_Trans = meshes[0]; drive.wheel_FR_Trans = meshes[1]; drive.wheel_RL_Trans = meshes[2]; drive.wheel_RR_Trans = meshes[3];
        drive.shipBody = Make("Body", car.transform, Vector3.zero);
        drive.shipTop = Make("Top", car.transform, new Vector3(0, 0.6f, 0));
        Add<Renderer>(drive.shipBody).material = new Material { name = "body" };
        Add<Renderer>(drive.shipTop).material = new Material { name = "top" };
        // Four body and four top paints, added as 1 to 4 into list places 0 to 3.
        for (int i = 1; i <= 4; i++)
        {
            drive.shipBodyMaterial.Add(new Material { name = "body " + i });
            drive.shipTopMaterial.Add(new Material { name = "top " + i });
        }

        string[] bay = { "TopLeft", "TopRight", "BottomLeft", "BottomRight" };
        for (int i = 0; i < 4; i++)
        {
            // Even i is left (x −0.8), i below 2 is the far pair (z 21.5) and the rest near (z
            // 18.5): a bay 1.6 wide and 3 deep, centred on z 20, straight ahead of the car.
            GameObject corner = Make(bay[i], null, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? 21.5f : 18.5f));
            BoxCollider box = Add<BoxCollider>(corner);
            // Triggers, so the car passes through them and they only report contact.
            box.isTrigger = true;
            box.size = new Vector3(0.5f, 0.5f, 0.5f);
        }
        // Found by name once all four exist, and each gets the script for its own corner.
        Add<Top_left>(GameObject.Find("TopLeft"));
        Add<Top_right>(GameObject.Find("TopRight"));
        Add<Bottom_left>(GameObject.Find("BottomLeft"));
        Add<Bottom_right>(GameObject.Find("BottomRight"));
        // At x 6, to the car's right, spanning z 7 to 13 with its length of 6.
        GameObject wall = Make("Wall", null, new Vector3(6, 0, 10));
        wall.tag = "Collision";
        Add<BoxCollider>(wall).size = new Vector3(1, 2, 6);

        // The HUD camera and its controls are placed 1000 units below the level.
        GameObject hud = Make("HUDCamera", null, new Vector3(0, -1000, 0));
        Camera hudCamera = Add<Camera>(hud);
        GameObject controls = Make("Controls", null, hud.transform.position);
        string[] names = { "ForwardFull", "ForwardHalf", "ForwardSlow", "ReverseFull", "ReverseHalf", "ReverseSlow" };
        for (int i = 0; i < 6; i++)
            OnScreen(names[i], controls.transform, hudCamera, i < 3 ? 1180 : 1060, 620 - (i % 3) * 120, 1.2f);
        OnScreen("Stop", controls.transform, hudCamera, 1180, 200, 1.2f);
        Transform arrow = Make("GaugeArrow", controls.transform, hud.transform.position).transform;
        arrow.localRotation = Quaternion.Euler(0, 180, 270);
        RayCastController rays = Add<RayCastController>(hud);
        // The same camera OnScreen placed the controls with, so rays from it through those screen
        // points meet them.
        rays.cam1 = hudCamera;
        rays.Arrow = arrow;

        GameObject wheel = Make("SteeringWheel", null, Vector3.zero);
        drive.joystickControl = Add<GUITexture>(wheel);
        // The steering wheel covers x and y 40 to 280 on screen; SteeringControl on the same
        // object reads this GUITexture.
        drive.joystickControl.pixelInset = new Rect(40, 40, 240, 240);
        Add<SteeringControl>(wheel);

        GameObject timer = Make("Timer", null, Vector3.zero);
        Add<TextMesh>(timer);
        Add<Timer>(timer);

        GameObject win = Screen("WinScreen");
        WinScreen winScreen = Add<WinScreen>(win);
        // The three win buttons share a row at y 300, 140 apart.
        winScreen.Playagain = Button("Playagain", win.transform, 440, 300, 120, 60);
        winScreen.NextLevel = Button("NextLevel", win.transform, 580, 300, 120, 60);
        winScreen.MenuButton = Button("Menu", win.transform, 720, 300, 120, 60);
        winScreen.audio_clip = click;
        GameObject congratulations = Screen("CongratulationsScreen");
        GameWin gameWin = Add<GameWin>(congratulations);
        gameWin.Playagain = Button("Playagain", congratulations.transform, 440, 300, 120, 60);
        // The congratulations screen has Playagain and Menu but no NextLevel.
        gameWin.menuButton = Button("Menu", congratulations.transform, 720, 300, 120, 60);
        gameWin.audio_clip = click;
        // The lose and time-up screens get the same script and buttons; list order decides which
        // is which below.
        List<GameObject> lost = new List<GameObject> { Screen("LoseScreen"), Screen("TimeUpScreen") };
        foreach (GameObject g in lost)
        {
            LoseScreen lose = Add<LoseScreen>(g);
            lose.Playagain = Button("Playagain", g.transform, 440, 300, 120, 60);
            lose.Levelselection = Button("LevelSelection", g.transform, 720, 300, 120, 60);
            // Level selection as a build index, 2.
            lose._levelselection = Selection;
            lose.audio_clip = click;
        }
        GameObject pause = Screen("PauseScreen");
        Add<PauseMenuScreen>(pause);

        park.winscreen = win;
        park.congscreen = congratulations;
        // lost[0] is LoseScreen and lost[1] is TimeUpScreen.
        park.losescreen = lost[0];
        park.timeupscreen = lost[1];
        park.pausescreen = pause;
        park.control = controls;
        park.timer = timer;
        park.MirrorFrame = Make("MirrorFrame", null, Vector3.zero);
        park.DriverBackCamera = Make("DriverBackCamera", null, new Vector3(0, 1, -2));
        Add<Camera>(park.DriverBackCamera);
        park.wheelController = wheel;
        park.car_start = new AudioClip { name = "car start" };
        park.car_crash_clip = new AudioClip { name = "crash" };
        park.BG_clip = new AudioClip { name = "music" };
        park.Acc = new AudioClip { name = "acceleration" };

        // PauseScript gets the same pause screen, mirror frame and back camera objects as
        // Car_parked.
        PauseScript pauseScript = Add<PauseScript>(Make("Pause", null, Vector3.zero));
        pauseScript.pausescreen = pause;
        pauseScript.mirrorframe = park.MirrorFrame;
        pauseScript.driverbackcamera = park.DriverBackCamera;
    }
}
