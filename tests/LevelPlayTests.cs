/*
 * Plays the first level with the tests standing in for physics: they place the car by hand, step
 * frames, and then read the screens, sounds, body and flags that Car_parked and the level scripts
 * set. The tests cover losing on a collision object, a crash after a win, the two-minute clock,
 * pausing, and the level's sounds with sound on and off.
 */
using UnityEngine;
using Xunit;

public class LevelPlayTests
{
    [Fact]
    public void HittingACollisionObjectLosesWithACrashSoundAndOtherContactsDoNot()
    {
        Level level = new Level();
        // A cone placed near the car stands for a contact that must not lose the level. The point
        // 4.8, 0, 10, used next, lies on something the level itself placed that does.
        BoxCollider cone = Scenes.Add<BoxCollider>(Scenes.Make("Cone", null, new Vector3(-3, 0, 5)));
        level.car.transform.position = new Vector3(-2, 0, 5);
        level.Hold(1);
        Assert.False(level.park._collision);
        Assert.False(level.park.losescreen.active);

        level.car.transform.position = new Vector3(4.8f, 0, 10);
        level.Hold(1);
        Assert.True(level.park.losescreen.active);
        Assert.Same(level.park.car_crash_clip, level.park.audio_source1.lastPlayed);
        Assert.True(level.car.rigidbody.isKinematic);
        Assert.False(level.drive.enabled);
        Assert.False(level.park.control.active);
    }

    [Fact]
    public void ACrashAfterAWinKeepsTheWinAndPlaysNoCrashSound()
    {
        Level level = new Level();
        // Moving to 0, 0, 20 wins the level first, so the crash that follows must leave the win
        // screen up and play no crash clip.
        level.car.transform.position = new Vector3(0, 0, 20);
        level.Hold(1);
        level.car.transform.position = new Vector3(4.8f, 0, 10);
        level.Hold(1);
        Assert.True(level.park.winscreen.active);
        Assert.False(level.park.losescreen.active);
        Assert.Null(level.park.audio_source1.lastPlayed);
    }

    [Fact]
    public void TheClockCountsDownFromTwoMinutesAndThenShowsTheTimeUpScreen()
    {
        Level level = new Level();
        TextMesh clock = (TextMesh)level.park.timer.GetComponent(typeof(TextMesh));
        Assert.Equal("1:59:98", clock.text);
        string shown = clock.text;
        int frames = 0;
        // This steps a quarter second at a time until Timer.timeup, for at most 600 steps. The
        // text read before the last step must begin with "0:0:", and the steps taken, times 0.25,
        // must come to 120 to 121.5 seconds.
        for (; frames < 600 && !Timer.timeup; frames++)
        {
            shown = clock.text;
            Engine.Step(0.25f);
        }
        Assert.StartsWith("0:0:", shown);
        Assert.InRange(frames * 0.25f, 120f, 121.5f);
        // One further step must leave timeup set, show the time up screen and disable the drive.
        Engine.Step(0.25f);
        Assert.True(Timer.timeup);
        Assert.True(level.park.timeupscreen.active);
        Assert.False(level.drive.enabled);
    }

    [Fact]
    public void PauseStopsTimeAndResumingBringsTheDriverViewBack()
    {
        Level level = new Level();
        Change_camera.driverBackCameraActive = true;
        // With the back camera flag on, pausing sets timeScale to 0, shows the pause screen and
        // hides the driver back camera.
        PauseScript.isPaused = true;
        level.Hold(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(level.park.pausescreen.active);
        Assert.False(level.park.DriverBackCamera.active);

        // While restartClicked is set, the pause screen stays up.
        PauseMenuScreen.restartClicked = true;
        level.Hold(1);
        Assert.True(level.park.pausescreen.active);

        // Clearing both flags and isCollided resumes at timeScale 1. Because
        // driverBackCameraActive is still set, the mirror frame and the back camera come back.
        PauseMenuScreen.restartClicked = false;
        PauseScript.isPaused = false;
        Car_parked.isCollided = false;
        level.Hold(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(level.park.pausescreen.active);
        Assert.True(level.park.MirrorFrame.active);
        Assert.True(level.park.DriverBackCamera.active);
    }

    [Fact]
    public void WithSoundOnTheLevelPlaysItsLoopsAndTheAccelerationFollowsTheDrive()
    {
        Level level = new Level();
        Assert.Same(level.park.car_start, level.park.audio_source.lastPlayed);
        Assert.True(level.park.audio_source2.isPlaying && level.park.audio_source2.loop);
        Assert.True(level.park.audio_source3.isPlaying);

        // The acceleration loop's volume follows the drive: 0.15 after two forward frames, 0.65
        // after thirty more, and 0 once the stop point and ten idle frames have passed.
        level.Hold(2, Level.At(1180, 620));
        Assert.Equal(0.15f, level.park.audio_source3.volume, 3);
        level.Hold(30, Level.At(1180, 620));
        Assert.Equal(0.65f, level.park.audio_source3.volume, 3);
        level.Hold(1, Level.At(1180, 200));
        level.Hold(10);
        Assert.Equal(0f, level.park.audio_source3.volume);
    }

    [Fact]
    public void WithSoundOffNothingPlaysNotEvenACrash()
    {
        // Sound off goes to Level, which sets LevelSelectionManager.sound before the load. After
        // that, no source may record any clip, the crash included.
        Level level = new Level(Scenes.FirstLevel, false);
        level.car.transform.position = new Vector3(4.8f, 0, 10);
        level.Hold(1);
        Assert.True(level.park.losescreen.active);
        foreach (AudioSource source in new[] { level.park.audio_source, level.park.audio_source1, level.park.audio_source2, level.park.audio_source3 })
            Assert.Null(source.lastPlayed);
    }
}
