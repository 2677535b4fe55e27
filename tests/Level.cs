// The engine stand-in is static: tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A level scene as the example builds it, loaded and started, with its parts at hand.
public class Level
{
    public GameObject car;
    public Car_Controller drive;
    public Car_parked park;

    public Level(int index = Scenes.FirstLevel, bool sound = true)
    {
        Engine.Reset();
        LevelSelectionManager.sound = sound;
        Slider.car_apply_texture = 0;
        TouchControl.handbrake = false;
        PauseMenuScreen.restartClicked = false;
        Car_parked.isCollided = false;
        Scenes.Register();
        Application.LoadLevel(index);
        Engine.Step(Program.Step);
        car = GameObject.Find("Player_car");
        drive = (Car_Controller)car.GetComponent(typeof(Car_Controller));
        park = (Car_parked)car.GetComponent(typeof(Car_parked));
    }

    public static Touch At(float x, float y, TouchPhase phase = TouchPhase.Stationary)
    {
        return new Touch(x, y, phase);
    }

    // Frames in which the host moves the car, as the example does.
    public void Frames(int count, params Touch[] touches)
    {
        Input.SetTouches(touches);
        for (int i = 0; i < count; i++)
        {
            Engine.Step(Program.Step);
            Program.MoveCar(car, drive);
        }
    }

    // Frames in which nothing moves the car or turns its wheels.
    public void Hold(int count, params Touch[] touches)
    {
        Input.SetTouches(touches);
        for (int i = 0; i < count; i++) Engine.Step(Program.Step);
    }
}
