// The start: does Unity's part and no more. It registers the scenes, runs frames and feeds the
// touches and clicks that a player would, and prints what comes back.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds per frame, fed to Engine.Step and used again by MoveCar to advance the car, so the
    /// two agree: 50 frames make one second of game time.
    /// </summary>
    public const float Step = 0.02f;

    // What Unity's vehicle physics would do, kept plain: the rear wheels' torque and brakes turn
    // them, every wheel turns alike, and the car rolls forward by the wheels' speed.
    public static void MoveCar(GameObject car, Car_Controller drive)
    {
        WheelCollider rear = drive.wheel_RL;
        // A kinematic car never turns its wheels; otherwise torque adds to last frame's rpm, so
        // rpm 0 with motorTorque 100 gives 20.
        float rpm = car.rigidbody.isKinematic ? 0 : rear.rpm + rear.motorTorque * 0.2f;
        // Braking pulls rpm toward zero by up to brakeTorque × 0.05 but never past it: rpm 20 with
        // brakeTorque 1000 loses min(20, 50) = 20 and stops at 0, not −30.
        rpm -= Math.Sign(rpm) * Math.Min(Math.Abs(rpm), rear.brakeTorque * 0.05f);
        foreach (WheelCollider w in new[] { drive.wheel_FL, drive.wheel_FR, drive.wheel_RL, drive.wheel_RR }) w.rpm = rpm;
        // Revolutions per minute to distance per second along the rim: rpm 20 on radius 0.3 gives
        // 20 / 60 × 2π × 0.3 ≈ 0.63.
        float speed = rpm / 60 * 2 * Mathf.PI * rear.radius;
        car.rigidbody.velocity = car.transform.TransformDirection(Vector3.forward) * speed;
        car.transform.position = car.transform.position + car.rigidbody.velocity * Step;
    }

    /// <summary>
    /// Press on one frame and release on the next: the stub's Input works out the down edge at the
    /// start of each Step, so GetMouseButtonDown is true only during the first Step.
    /// </summary>
    public static void Click(float x, float y)
    {
        Input.SetMouse(new Vector3(x, y, 0), true);
        Engine.Step(Step);
        Input.SetMouse(new Vector3(x, y, 0), false);
        Engine.Step(Step);
    }

    public static void Main()
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(Scenes.Splash);
        // LoadLevel only queues the index; this Step loads the splash at its start and then runs
        // the new scene's Awake and Start.
        Engine.Step(Step);
        Console.WriteLine("splash screen (scene " + Application.loadedLevel + "): click on SplashTab");
        Click(640, 400);
        // Stops as soon as the first level is the loaded one, or after 400 frames (8 seconds) if
        // it never is.
        for (int frame = 0; frame < 400 && Application.loadedLevel != Scenes.FirstLevel; frame++)
        {
            Engine.Step(Step);
            GameObject loading = GameObject.Find("Preloader");
            if (loading != null)
            {
                Preloader preloader = (Preloader)loading.GetComponent(typeof(Preloader));
                // Reports a preloader frame only when its timer reads exactly 0 and a texture is
                // set.
                if (preloader.timer == 0 && preloader.loading_gui_texture.texture != null)
                    Console.WriteLine("preloader (scene " + Application.loadedLevel + "): shows " + preloader.loading_gui_texture.texture.name
                        + ", loop " + preloader.process_count + ", loading level " + Preloader.level_int);
            }
        }
        // The level is built at the end of the Step that loaded it, so one more Step runs its
        // Awake and Start before the car is read.
        Engine.Step(Step);
        Console.WriteLine("level " + Application.loadedLevel + " loaded, unlocked level " + PlayerData.getLevel());

        GameObject car = GameObject.Find("Player_car");
        Car_Controller drive = (Car_Controller)car.GetComponent(typeof(Car_Controller));
        Car_parked park = (Car_parked)car.GetComponent(typeof(Car_parked));
        // (1180, 620) is the ForwardFull control's point in Scenes; (260, 160) lies inside the
        // steering wheel's inset, which spans 40 to 280, right of its centre at 160.
        Touch forward = new Touch(1180, 620, TouchPhase.Stationary);
        Touch steerRight = new Touch(260, 160, TouchPhase.Stationary);
        for (int frame = 1; frame <= 400 && !park.winscreen.active; frame++)
        {
            // Holds ForwardFull all the way; steers right for the first second.
            Input.SetTouches(frame <= 50 ? new[] { forward, steerRight } : new[] { forward });
            Engine.Step(Step);
            // Runs after Engine.Step so the torque the scripts set this frame moves the car in the
            // same frame.
            MoveCar(car, drive);
            // Prints every 20th frame (every 0.4 s) and on the frame the win screen appears.
            if (frame % 20 == 0 || park.winscreen.active)
                Console.WriteLine("frame " + frame + ": moveCar " + TouchControl.moveCar + ", motor torque " + drive.wheel_RL.motorTorque
                    + ", steer angle " + drive.wheel_FL.steerAngle.ToString("0.0") + ", car z " + car.transform.position.z.ToString("0.0")
                    + ", screen " + Shown(park) + ", unlocked level " + PlayerData.getLevel());
        }
        // No arguments means no touches: the player lets go before the last frame.
        Input.SetTouches();
        Engine.Step(Step);
        Console.WriteLine("end: screen " + Shown(park) + ", unlocked level " + PlayerData.getLevel()
            + ", Car_Controller enabled " + drive.enabled + ", kinematic " + car.rigidbody.isKinematic);
    }

    public static string Shown(Car_parked park)
    {
        // Checks the screens in this fixed order and names the first active one, so with several
        // active only the first is reported.
        foreach (GameObject screen in new[] { park.winscreen, park.congscreen, park.losescreen, park.timeupscreen, park.pausescreen })
            if (screen.active) return screen.name;
        return "none";
    }
}
