/*
 * Drives the first level's car through screen touches and checks what the controls set: direction,
 * torque, speed limits, the gauge arrow, the wheels, drag, the handbrake, paint and steering. Each
 * test builds a fresh Level and steps frames with Level.Hold, so the car moves only where a test
 * sets positions, rotations or wheel rpm by hand. The static fields TouchControl.moveCar and
 * controle_active carry the drive state that the asserts read between frames.
 */
using UnityEngine;
using Xunit;

public class DriveTests
{
    /// <summary>
    /// These are screen points in pixels from the bottom left: the forward control, a point that
    /// stops driving, and a spot that starts no control.
    /// </summary>
    static readonly Touch Forward = Level.At(1180, 620), Stop = Level.At(1180, 200), Nothing = Level.At(640, 400);

    /// <summary>
    /// Returns the angle in degrees between the gauge arrow's local rotation and the rotation for a
    /// given reading. That rotation is a turn about y with the arrow laid by 270 about z, so 0
    /// means the arrow points exactly at the reading.
    /// </summary>
    static float GaugeOff(Level level, float angle)
    {
        Transform arrow = GameObject.Find("GaugeArrow").transform;
        return Quaternion.Angle(arrow.localRotation, Quaternion.Euler(0, angle, 270));
    }

    /// <summary>
    /// Each row gives a screen point, then the expected moveCar, maxtorque, speed limit and gauge
    /// angle. The points at x 1180 drive forward and those at x 1060 reverse, and the lower the
    /// touch, the lower the torque and the limit.
    /// </summary>
    [Theory]
    [InlineData(1180, 620, 1, 35, 25, 60)]
    [InlineData(1180, 500, 1, 30, 20, 90)]
    [InlineData(1180, 380, 1, 20, 15, 115)]
    [InlineData(1060, 620, -1, 20, 15, 300)]
    [InlineData(1060, 500, -1, 15, 10, 270)]
    [InlineData(1060, 380, -1, 10, 8, 245)]
    public void AControlSetsDirectionTorqueLimitAndGauge(float x, float y, int move, int torque, float limit, float gauge)
    {
        Level level = new Level();
        float before = GaugeOff(level, gauge);
        level.Hold(1, Level.At(x, y));

        Assert.Equal(move, TouchControl.moveCar);
        Assert.True(TouchControl.controle_active);
        Assert.False(level.car.rigidbody.isKinematic);
        Assert.Equal(torque, level.drive.maxtorque);
        // The limit goes to topspeed when driving forward and to maxreversespeed in reverse, so
        // each row checks only the one for its direction.
        Assert.Equal(limit, move == 1 ? level.drive.topspeed : level.drive.maxreversespeed);
        // One frame only moves the arrow toward its reading; after 200 more frames it must be
        // within a degree of it.
        Assert.True(GaugeOff(level, gauge) < before);
        level.Hold(200, Level.At(x, y));
        Assert.True(GaugeOff(level, gauge) < 1);
    }

    [Fact]
    public void AnotherColliderOrACancelledTouchStopsFromTheNextFrameAndATouchOnNothingChangesNothing()
    {
        Level level = new Level();
        level.Hold(1, Forward);
        // A touch on Nothing leaves moveCar and controle_active at the values the forward control
        // gave them.
        level.Hold(1, Nothing);
        Assert.Equal(1, TouchControl.moveCar);
        Assert.True(TouchControl.controle_active);

        // The stop point clears controle_active in that same frame, but moveCar stays 1. After 200
        // frames with no touch it is 0 and the gauge rests at 180.
        level.Hold(1, Stop);
        Assert.False(TouchControl.controle_active);
        Assert.Equal(1, TouchControl.moveCar);
        level.Hold(200);
        Assert.Equal(0, TouchControl.moveCar);
        Assert.True(GaugeOff(level, 180) < 1);

        level.Hold(1, Forward);
        // A cancelled touch on the forward control also clears controle_active at once, and
        // moveCar drops to 0 one frame later.
        level.Hold(1, Level.At(1180, 620, TouchPhase.Canceled));
        Assert.False(TouchControl.controle_active);
        level.Hold(1);
        Assert.Equal(0, TouchControl.moveCar);
    }

    [Fact]
    public void TheCarStartsLoweredKinematicAndHeavyThenDrivesBrakesSpinsAndStaysUpright()
    {
        Level level = new Level();
        Assert.Equal(-0.9f, level.car.rigidbody.centerOfMass.y);
        Assert.True(level.car.rigidbody.isKinematic);
        Assert.Equal(1250f, level.car.rigidbody.mass);
        Assert.Equal(level.drive.deceleration, level.drive.wheel_RL.brakeTorque);

        // The car starts tilted on x and z. After two forward frames only its 30 degree yaw is
        // left, within 0.1 degrees.
        level.car.transform.rotation = Quaternion.Euler(10, 30, 5);
        level.Hold(2, Forward);
        Assert.Equal(35f, level.drive.wheel_RL.motorTorque);
        Assert.Equal(35f, level.drive.wheel_RR.motorTorque);
        Assert.Equal(0f, level.drive.wheel_RL.brakeTorque);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 30, 0), level.car.transform.rotation) < 0.1f);

        // 60 rpm is 360 degrees a second, so the expected 7.2 degree turn of the wheel mesh in one
        // frame is that rate over 0.02 seconds.
        level.drive.wheel_RL.rpm = 60;
        Quaternion wheel = level.drive.wheel_RL_Trans.localRotation;
        level.Hold(1, Forward);
        Assert.Equal(7.2f, Quaternion.Angle(wheel, level.drive.wheel_RL_Trans.localRotation), 2);
    }

    [Fact]
    public void TorqueStopsAtTheTopAndReverseSpeedAndTheHandbrakeOverridesIt()
    {
        Level level = new Level();
        level.Hold(1, Forward);
        // With the default 0.5 wheel radius, 200 rpm is about 10.5 m/s, or 23.4 miles an hour, and
        // 221 rpm is about 11.6 m/s, or 25.9. These lie either side of this point's limit of 25:
        // torque is kept below it and cut above it.
        level.drive.wheel_RL.rpm = 200;
        level.Hold(1, Forward);
        Assert.Equal(35f, level.drive.wheel_RL.motorTorque);
        level.drive.wheel_RL.rpm = 221;
        level.Hold(1, Forward);
        Assert.Equal(0f, level.drive.wheel_RL.motorTorque);

        level.Hold(1, Level.At(1060, 620));
        // Here -100 rpm is about 11.7 miles an hour and -133 about 15.6, either side of the
        // reverse limit of 15, so torque holds at -20 and is then cut.
        level.drive.wheel_RL.rpm = -100;
        level.Hold(1, Level.At(1060, 620));
        Assert.Equal(-20f, level.drive.wheel_RL.motorTorque);
        level.drive.wheel_RL.rpm = -133;
        level.Hold(1, Level.At(1060, 620));
        Assert.Equal(0f, level.drive.wheel_RL.motorTorque);

        level.drive.wheel_RL.rpm = 0;
        // The Jump button, and after its release the TouchControl.handbrake flag, each hold motor
        // torque at 0 and put 100 on the brakes. The flag still holds torque at 0 in reverse.
        Input.SetButton("Jump", true);
        level.Hold(2, Forward);
        Assert.Equal(0f, level.drive.wheel_RL.motorTorque);
        Assert.Equal(100f, level.drive.wheel_RR.brakeTorque);
        Input.SetButton("Jump", false);
        TouchControl.handbrake = true;
        level.Hold(1, Forward);
        Assert.Equal(0f, level.drive.wheel_RL.motorTorque);
        Assert.Equal(100f, level.drive.wheel_RR.brakeTorque);
        level.Hold(1, Level.At(1060, 620));
        Assert.Equal(0f, level.drive.wheel_RL.motorTorque);
    }

    [Fact]
    public void DragBuildsUpWithNoControlHeldUntilTheCarTurnsKinematic()
    {
        Level level = new Level();
        // Drag is 0.8 while a control is held. The expected 9.8 after the stop frame and 90 idle
        // frames equals 0.8 plus 90 times 0.1, and four more frames make the car kinematic with
        // moveCar back at 0.
        level.Hold(2, Forward);
        Assert.Equal(0.8f, level.car.rigidbody.drag);
        level.Hold(1, Stop);
        level.Hold(90);
        Assert.False(level.car.rigidbody.isKinematic);
        Assert.Equal(9.8f, level.car.rigidbody.drag, 2);
        level.Hold(4);
        Assert.True(level.car.rigidbody.isKinematic);
        Assert.Equal(0, TouchControl.moveCar);
    }

    [Fact]
    public void PaintOneToFourPicksTheMaterialsAndOtherValuesKeepThePrefabs()
    {
        // The paint must be set before the level loads, so each value from 0 to 5 gets its own
        // reset, register and load, as Level does. Only 1 to 4 bring numbered material names, and
        // 0 and 5 keep the plain ones.
        for (int paint = 0; paint <= 5; paint++)
        {
            Slider.car_apply_texture = paint;
            Engine.Reset();
            Scenes.Register();
            Application.LoadLevel(Scenes.FirstLevel);
            Engine.Step(Program.Step);
            Car_Controller drive = (Car_Controller)GameObject.Find("Player_car").GetComponent(typeof(Car_Controller));
            bool painted = paint >= 1 && paint <= 4;
            Assert.Equal(painted ? "body " + paint : "body", drive.shipBody.renderer.material.name);
            Assert.Equal(painted ? "top " + paint : "top", drive.shipTop.renderer.material.name);
        }
    }

    [Fact]
    public void SteeringFollowsTheTouchOnTheWheelAndTurnsTheFrontWheels()
    {
        Level level = new Level();
        SteeringControl steering = (SteeringControl)GameObject.Find("SteeringWheel").GetComponent(typeof(SteeringControl));
        // The expected x values fit a line through 160 with 120 pixels a side: 40 gives (40 - 160)
        // / 120 = -1, 220 gives 0.5, and 279.9 gives nearly 1.
        level.Hold(1, Level.At(40, 160));
        Assert.Equal(-1f, steering.x, 2);
        level.Hold(1, Level.At(279.9f, 160));
        Assert.Equal(1f, steering.x, 2);
        level.Hold(1, Level.At(220, 160));
        Assert.Equal(0.5f, steering.x, 2);
        // With a forward speed of 15 and x at 0.5, both front wheels take 12.5 degrees. With no
        // touch, x returns to 0.
        level.car.rigidbody.velocity = new Vector3(0, 0, 15);
        level.Hold(1, Level.At(220, 160));
        Assert.Equal(12.5f, level.drive.wheel_FL.steerAngle, 2);
        Assert.Equal(12.5f, level.drive.wheel_FR.steerAngle, 2);
        level.Hold(1);
        Assert.Equal(0f, steering.x);
    }
}
