/*
 * Tests the smaller level scripts one at a time, on objects built by hand with Scenes.Make and
 * Scenes.Add instead of a loaded level. The constructor resets the engine and the static flags the
 * tests rely on. Frames steps the player loop with the given touches held, and Program.Click sends
 * a screen click to the GUI buttons. Drag builds the moved touches that the camera scripts turn
 * by.
 */
using UnityEngine;
using Xunit;

public class PropTests
{
    /// <summary>
    /// Wraps Scenes.Make so the position and parent can be left out, which puts the object at the
    /// origin with no parent.
    /// </summary>
    static GameObject New(string name, Vector3 at = default(Vector3), Transform parent = null)
    {
        return Scenes.Make(name, parent, at);
    }

    /// <summary>
    /// Steps the loop with nothing moving the car, as Level.Hold does, holding the same touches in
    /// every frame.
    /// </summary>
    static void Frames(int count, params Touch[] touches)
    {
        Input.SetTouches(touches);
        for (int i = 0; i < count; i++) Engine.Step(Program.Step);
    }

    /// <summary>
    /// Makes a moved touch at x, y whose deltaPosition is dx, dy, the movement since the last
    /// frame.
    /// </summary>
    static Touch Drag(float x, float y, float dx, float dy)
    {
        Touch touch = new Touch(x, y, TouchPhase.Moved);
        touch.deltaPosition = new Vector2(dx, dy);
        return touch;
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the shared engine before every one.
    /// controle_active is cleared because the orbit scripts ignore drags while it is set, and sound
    /// is turned on for the click sounds.
    /// </summary>
    public PropTests()
    {
        Engine.Reset();
        TouchControl.controle_active = false;
        LevelSelectionManager.sound = true;
    }

    [Fact]
    public void ChangeCameraSwapsTheSceneAndDriverViewsOnEachClick()
    {
        GameObject g = New("CameraSwitch");
        Add<AudioSource>(g);
        Change_camera change = Add<Change_camera>(g);
        change.camera_gui = Scenes.Button("CameraButton", null, 1180, 700, 80, 80);
        change.camera_scene = New("SceneCamera");
        change.camera_driver = New("DriverCamera");
        change.camera_driver_back = New("DriverBackCamera");
        change.GameDirectionalArrow = New("GameArrow");
        change.DiverDirectionalArrow = New("DriverArrow");
        change.audio_clip = new AudioClip();
        // After one frame the scene camera and its arrow are on and the driver views are off. Each
        // click on the button then swaps the two sets and flips driverBackCameraActive.
        Frames(1);
        Assert.True(change.camera_scene.active && change.GameDirectionalArrow.active);
        Assert.False(change.camera_driver.active || change.camera_driver_back.active || change.DiverDirectionalArrow.active);

        Program.Click(1200, 720);
        Assert.True(change.camera_driver.active && change.camera_driver_back.active && change.DiverDirectionalArrow.active);
        Assert.False(change.camera_scene.active || change.GameDirectionalArrow.active);
        Assert.True(Change_camera.driverBackCameraActive);
        Assert.Same(change.audio_clip, change.audio.lastPlayed);

        // With sound off the second click still swaps the views but plays nothing, so lastPlayed
        // is cleared first to tell the two cases apart.
        LevelSelectionManager.sound = false;
        change.audio.lastPlayed = null;
        Program.Click(1200, 720);
        Assert.True(change.camera_scene.active && change.GameDirectionalArrow.active);
        Assert.False(change.camera_driver.active || change.camera_driver_back.active || change.DiverDirectionalArrow.active);
        Assert.False(Change_camera.driverBackCameraActive);
        Assert.Null(change.audio.lastPlayed);
    }

    [Fact]
    public void ATouchDragOrbitsTheCameraRoundItsTargetWithinThePitchLimits()
    {
        // The camera starts at 0, 0, -10 with its target at 3, 0, 3. A 10 pixel sideways drag yaws
        // it to 50 degrees and leaves it 10 from the target, and a 100 pixel drag down is held at
        // a pitch of 80.
        Camera_rotation orbit = Add<Camera_rotation>(New("OrbitCamera", new Vector3(0, 0, -10)));
        orbit.target = New("Target", new Vector3(3, 0, 3)).transform;
        Frames(1, Drag(640, 400, 10, 0));
        Assert.Equal(50f, orbit.transform.eulerAngles.y, 2);
        Assert.Equal(10f, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);

        Frames(1, Drag(640, 400, 0, -100));
        Assert.Equal(80f, orbit.transform.eulerAngles.x, 2);

        // While a control is held the drag is ignored, so the yaw stays at 50.
        TouchControl.controle_active = true;
        Frames(1, Drag(640, 400, 10, 0));
        Assert.Equal(50f, orbit.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AOneFingerDragInTheMiddleTurnsTheCameraAndNotNearTheEdgesOrWhileDriving()
    {
        CameraOrbit orbit = Add<CameraOrbit>(New("Camera"));
        // A 5 pixel sideways drag in the middle yaws the camera to 10 degrees. Drags at x 100 and
        // 1200, a two-finger drag and a drag while controle_active is set all leave it at 10.
        Frames(1, Drag(640, 400, 5, 3));
        Assert.Equal(10f, orbit.transform.eulerAngles.y, 2);
        Frames(1, Drag(100, 400, 5, 0));
        Frames(1, Drag(1200, 400, 5, 0));
        Frames(1, Drag(640, 400, 5, 0), Drag(700, 400, 5, 0));
        TouchControl.controle_active = true;
        Frames(1, Drag(640, 400, 5, 0));
        Assert.Equal(10f, orbit.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void CameraRotateEasesTowardItsAngleWhileRotatingAndBackAfter()
    {
        GameObject g = New("Camera");
        g.transform.rotation = Quaternion.Euler(0, 120, 0);
        CameraRotate rotate = Add<CameraRotate>(g);
        // While isRotate is set, angleY is 30 and the yaw eases from 120 toward it: strictly
        // between the two after one frame, and at 30 after 300. Once the flag is cleared, the
        // rotation eases back to identity.
        CameraRotate.isRotate = true;
        Frames(1);
        Assert.Equal(30f, rotate.angleY);
        Assert.InRange(g.transform.eulerAngles.y, 30.1f, 119.9f);
        Frames(300);
        Assert.Equal(30f, g.transform.eulerAngles.y, 1);
        CameraRotate.isRotate = false;
        Frames(300);
        Assert.True(Quaternion.Angle(Quaternion.identity, g.transform.rotation) < 0.1f);
    }

    [Fact]
    public void TheArrowFacesItsTargetTurnedAndArrowParentCopiesThePlane()
    {
        // The target lies straight ahead of the pointer along z, yet the arrow is expected at a
        // yaw of -90, a quarter turn from facing it. Arrow_parent copies the plane's full
        // rotation, its 10 degree roll included.
        DirectionalArrow pointer = Add<DirectionalArrow>(New("Pointer", new Vector3(1, 0, 1)));
        pointer.targetGameObject = New("Target", new Vector3(1, 0, 11));
        pointer.Arrow = New("Arrow").transform;
        Arrow_parent follow = Add<Arrow_parent>(New("ArrowParent"));
        follow.Player_plane = New("Plane").transform;
        follow.Player_plane.rotation = Quaternion.Euler(0, 45, 10);
        Frames(1);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, -90, 0), pointer.Arrow.rotation) < 0.1f);
        Assert.True(Quaternion.Angle(follow.Player_plane.rotation, follow.transform.rotation) < 0.1f);
    }

    [Fact]
    public void TheCarPutsOutTheFireInTimedStepsAndOtherCollidersStartNothing()
    {
        // The fire trigger is a unit box at the origin. Each body starts at z 5, clear of the box,
        // and after one frame is moved in, so the overlap is new and OnTriggerEnter runs.
        Timer timer = Add<Timer>(New("Timer"));
        Add<TextMesh>(timer.gameObject);
        GameObject spot = New("FireTrigger");
        Add<BoxCollider>(spot).isTrigger = true;
        ExtinguishTrigger fire = Add<ExtinguishTrigger>(spot);
        fire.camera1 = New("Camera1").transform;
        fire.camera2 = New("Camera2").transform;
        fire.stopper = New("Stopper").transform;
        fire.parking = New("Parking").transform;
        fire.glow = New("Glow").transform;
        Transform[] water = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject pipe = New("Pipe" + i, new Vector3(i * 4, 2, 0));
            Add<PipeController>(pipe).target = New("PipeTarget" + i, new Vector3(i * 4 + 5, 2, 0)).transform;
            water[i] = New("Water" + i, Vector3.zero, pipe.transform).transform;
            Add<ParticleEmitter>(water[i].gameObject);
            fire.fire.Add(Add<ParticleEmitter>(New("Fire" + i)));
        }
        fire.water1 = water[0];
        fire.water2 = water[1];
        fire.TweekObjects(false);
        fire.camera2.active = false;
        foreach (string name in new[] { "Truck", "Player_car" })
        {
            GameObject body = New(name, new Vector3(0, 0, 5));
            Add<Rigidbody>(body);
            Add<BoxCollider>(body);
            Frames(1);
            body.transform.position = Vector3.zero;
            Frames(1);
            // When the Truck enters, nothing starts: the timer still runs and the stopper and
            // camera2 stay off. For Player_car the same expression must be false, and the asserts
            // after the loop show what started.
            Assert.Equal(name == "Truck", timer.enabled && !fire.stopper.active && !fire.camera2.active);
        }
        Assert.True(fire.stopper.active && fire.water1.active && fire.water2.active && fire.camera2.active);
        Assert.False(fire.camera1.active || fire.parking.active || fire.glow.active || timer.enabled);
        Transform pipe0 = fire.water1.parent;
        // Each pipe's target lies 5 along x from it, yet after 60 frames the first pipe's forward
        // points along -x. By then camera2 has rolled 8 degrees.
        Frames(60);
        Assert.Equal(-1f, pipe0.TransformDirection(Vector3.forward).x, 3);
        Assert.Equal(8f, fire.camera2.eulerAngles.z, 1);

        // The fires still emit after 60 plus 183 frames and stop within the next 10, when parking
        // appears. After 100 more frames camera1 replaces camera2 and the water stops emitting,
        // and 100 after that hide the stopper and water and disable the pipe's controller.
        Frames(183);
        Assert.True(fire.fire[0].emit && fire.fire[1].emit);
        Frames(10);
        Assert.False(fire.fire[0].emit || fire.fire[1].emit);
        Assert.True(fire.parking.active && fire.water1.active);
        Frames(100);
        Assert.True(fire.camera1.active);
        Assert.False(fire.camera2.active);
        Assert.False(((ParticleEmitter)fire.water1.GetComponent(typeof(ParticleEmitter))).emit);
        Assert.True(fire.stopper.active);
        Frames(100);
        Assert.False(fire.stopper.active || fire.water1.active || fire.water2.active);
        Assert.False(((PipeController)pipe0.GetComponent(typeof(PipeController))).enabled);
    }

    [Fact]
    public void TurntablesTurnAtTheirSpeedAndTheColourPingPongs()
    {
        // In 50 frames the turntable at speed 30 reaches a yaw of 30, and Rotation, left at its
        // defaults, reaches 340, 20 degrees the other way. The sign's green rises from near 0 to
        // that of Color.yellow in those frames and falls back to 0 in 50 more, while red stays 1.
        CarRotation turntable = Add<CarRotation>(New("Turntable"));
        turntable.rotation_speed = 30;
        Rotation rotation = Add<Rotation>(New("Rotation"));
        ColoreChanging colour = Add<ColoreChanging>(New("Sign"));
        Add<Renderer>(colour.gameObject).material = new Material();
        Frames(1);
        Assert.True(colour.renderer.material.color.g < 0.03f);
        Frames(49);
        Assert.Equal(30f, turntable.transform.eulerAngles.y, 1);
        Assert.Equal(340f, rotation.transform.eulerAngles.y, 1);
        Assert.Equal(Color.yellow.g, colour.renderer.material.color.g, 2);
        Frames(50);
        Assert.Equal(0f, colour.renderer.material.color.g, 2);
        Assert.Equal(1f, colour.renderer.material.color.r);
    }

    [Fact]
    public void LevelAudioAddsTwoSourcesTheFirstHoldingTheMusic()
    {
        // One frame lets LevelAudio add its two AudioSources. GetComponent finds the first, which
        // holds bg_clip, and the second has no clip.
        LevelAudio music = Add<LevelAudio>(New("Music"));
        music.bg_clip = new AudioClip();
        Frames(1);
        Assert.Same(music.bg_clip, ((AudioSource)music.GetComponent(typeof(AudioSource))).clip);
        Assert.Same(music.audio_source, music.GetComponent(typeof(AudioSource)));
        Assert.NotSame(music.audio_source, music.audio_source1);
        Assert.Null(music.audio_source1.clip);
    }

    [Fact]
    public void AClickOnTheTextureButtonShowsTheOtherTexture()
    {
        // The click at 300, 300 misses the button and leaves its texture named Picture. The click
        // at 150, 150 lands on it and swaps in hello.
        Test button = Add<Test>(New("Button"));
        button.hi = Scenes.Button("Picture", null, 100, 100, 100, 100);
        button.hello = new Texture();
        Frames(1);
        Program.Click(300, 300);
        Assert.Equal("Picture", button.hi.texture.name);
        Program.Click(150, 150);
        Assert.Same(button.hello, button.hi.texture);
    }

    /// <summary>
    /// Adds a component of type T through Scenes.Add and returns it already typed.
    /// </summary>
    static T Add<T>(GameObject g) where T : Component
    {
        return Scenes.Add<T>(g);
    }
}
