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

    public Level(int index = Scenes.FirstLevel)
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(index);
        Engine.Step(Program.Step);
        car = GameObject.Find("Player_car");
        drive = (Car_Controller)car.GetComponent(typeof(Car_Controller));
        park = (Car_parked)car.GetComponent(typeof(Car_parked));
    }

    public void Frames(int count, params Touch[] touches)
    {
        Input.SetTouches(touches);
        for (int i = 0; i < count; i++)
        {
            Engine.Step(Program.Step);
            Program.MoveCar(car, drive);
        }
    }
}
