/*
 * Checks the win path: driving into the bay shows the win screen, shuts off the controls and the
 * drive, and saves the next level, but only when that level is past the one already stored.
 */
using UnityEngine;
using Xunit;

public class ParkingTests
{
    [Fact]
    public void ParkingInTheBayShowsTheWinScreenAndUnlocksTheNextLevel()
    {
        Level level = new Level();
        // Frames, unlike Hold, lets the host move the car each step, so 400 forward frames carry
        // it into the bay.
        level.Frames(400, new Touch(1180, 620, TouchPhase.Stationary));

        Assert.True(level.park.winscreen.active);
        Assert.False(level.park.congscreen.active);
        Assert.False(level.park.control.active);
        Assert.False(level.park.wheelController.active);
        Assert.False(level.drive.enabled);
        Assert.True(level.car.rigidbody.isKinematic);
        Assert.False(level.park.timer.active);
        Assert.False(level.park.MirrorFrame.active);
        Assert.False(level.park.audio_source2.isPlaying);
        Assert.Equal(4, PlayerData.getLevel());
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothing()
    {
        Level level = new Level(5);
        PlayerData.SetLevel(8);
        level.car.transform.position = new Vector3(0, 0, 20);
        level.Frames(2);

        Assert.True(level.park.winscreen.active);
        Assert.Equal(8, PlayerData.getLevel());
    }
}
