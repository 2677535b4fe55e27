using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScreenFlowTests
{
    static void Load(int index)
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(index);
        Engine.Step(Program.Step);
    }

    // Clicks, checks that nothing has loaded 0.4 s later, then runs on to 0.6 s.
    static void ClickAndWait(float x, float y, GameObject stays)
    {
        int loaded = Application.loadedLevel;
        Program.Click(x, y);
        for (int i = 0; i < 18; i++) Engine.Step(Program.Step);
        Assert.Equal(loaded, Application.loadedLevel);
        Assert.Contains(stays, GameObject.scene);
        for (int i = 0; i < 10; i++) Engine.Step(Program.Step);
    }

    [Fact]
    public void AClickOnTheSplashTabOpensThePreloaderForTheNextScreenAndOtherClicksDoNothing()
    {
        // Clicks at (640, 700) and (100, 100), followed by 40 steps, must leave the splash level
        // loaded, so neither point acts as the tab.
        Load(Scenes.Splash);
        GameObject splash = GameObject.Find("Splash");
        Program.Click(640, 700);
        Program.Click(100, 100);
        for (int i = 0; i < 40; i++) Engine.Step(Program.Step);
        Assert.Equal(Scenes.Splash, Application.loadedLevel);

        // Cleared first so the assertion below shows that this click set the target level.
        Preloader.level_int = 0;
        // The splash object must still be in the scene during the first 18 steps after the click,
        // and the preloader level must not load before then.
        ClickAndWait(640, 400, splash);
        Assert.Equal(Scenes.FirstLevel, Preloader.level_int);
        Assert.Equal(Scenes.Preloader, Application.loadedLevel);
    }

    [Fact]
    public void ThePreloaderShowsEveryTextureAndLoadsOnceTheStreamIsCompleteFromTheThirdLoop()
    {
        Engine.Reset();
        Scenes.Register();
        // Level 7 is the target, and its stream is half done, which is where the expected 50
        // percent comes from.
        Preloader.level_int = 7;
        Application.streamProgress[7] = 0.5f;
        Application.LoadLevel(Scenes.Preloader);
        List<string> shown = new List<string>();
        Preloader preloader = null;
        // 36 frames sampled every third frame give 12 texture names. Samples 9 to 12 (frames 27,
        // 30, 33 and 36) must run through the four loading textures in order.
        for (int frame = 1; frame <= 36; frame++)
        {
            Engine.Step(Program.Step);
            preloader = (Preloader)GameObject.Find("Preloader").GetComponent(typeof(Preloader));
            if (frame % 3 == 0) shown.Add(preloader.loading_gui_texture.texture.name);
        }
        Assert.Equal(new[] { "loading 0", "loading 1", "loading 2", "loading 3" }, shown.GetRange(8, 4));
        Assert.Equal(3, preloader.process_count);
        Assert.Equal(50f, preloader.percentageLoaded);
        Assert.Equal(Scenes.Preloader, Application.loadedLevel);

        // Once the stream reports complete, level 7 has to load within 12 steps.
        Application.streamProgress[7] = 1f;
        for (int frame = 0; frame < 12; frame++) Engine.Step(Program.Step);
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void SelectionButtonsShowTheirPressedTextureAndAddThePreloaderForTheirLevel()
    {
        Load(Scenes.Selection);
        UISelection selection = (UISelection)GameObject.Find("LevelSelection").GetComponent(typeof(UISelection));
        // A click in the middle of the screen hits neither button, so both keep their normal
        // textures.
        Program.Click(640, 400);
        Assert.Equal("Accept", selection.accept.texture.name);
        Assert.Equal("Back", selection.back.texture.name);

        ClickAndWait(1100, 100, selection.gameObject);
        Assert.Same(selection.accept_down_texture, selection.accept.texture);
        Assert.Same(selection.audio_clip, selection.audio.lastPlayed);
        Assert.Equal(Scenes.FirstLevel, Preloader.level_int);
        // Both objects are found, so the preloader is added next to the selection screen rather
        // than replacing it.
        Assert.NotNull(GameObject.Find("Preloader"));
        Assert.NotNull(GameObject.Find("LevelSelection"));

        // Reloading gives the back button a fresh selection screen.
        Load(Scenes.Selection);
        selection = (UISelection)GameObject.Find("LevelSelection").GetComponent(typeof(UISelection));
        ClickAndWait(180, 100, selection.gameObject);
        Assert.Same(selection.back_down_texture, selection.back.texture);
        Assert.Equal(selection.backlevel, Preloader.level_int);
        Assert.NotNull(GameObject.Find("Preloader"));
    }

    [Fact]
    public void WinScreenButtonsReplayGoToTheNextLevelOrTheMenuAndTheAdShowsOnTheTwentiethFrame()
    {
        // The expected level for each button, from left to right: replay 5, go on to 6, or return
        // to selection.
        int[] expected = { 5, 6, Scenes.Selection };
        for (int button = 0; button < 3; button++)
        {
            Level level = new Level(5);
            // Moving the car to z = 20 is what brings up the win screen after one frame.
            level.car.transform.position = new Vector3(0, 0, 20);
            level.Hold(1);
            WinScreen win = (WinScreen)level.park.winscreen.GetComponent(typeof(WinScreen));
            // The screen's counter reaches 19 after 19 more frames, and the ad must not exist yet.
            // It appears on the next frame.
            level.Hold(19);
            Assert.Equal(19, win.tim);
            Assert.Null(GameObject.Find("houseadpop(Clone)"));
            level.Hold(1);
            Assert.NotNull(GameObject.Find("houseadpop(Clone)"));

            // The buttons sit at x = 500, 640 and 780, and the car must survive the 18-step delay.
            ClickAndWait(500 + 140 * button, 330, level.car);
            Assert.Same(win.audio_clip, win.audio.lastPlayed);
            Assert.Equal(expected[button], Application.loadedLevel);
            Assert.DoesNotContain(level.car, GameObject.scene);
        }
    }

    [Fact]
    public void LoseAndCongratulationsScreensReplayOrLeaveAndSoundOffClicksSilently()
    {
        // Expected levels for the left button (x = 500) and the right button (x = 780) on each
        // screen.
        int[] lose = { 3, Scenes.Selection }, congratulations = { Scenes.LastLevel, Scenes.Selection };
        for (int button = 0; button < 2; button++)
        {
            // The false argument goes with the check below that the lose screen plays no sound.
            Level level = new Level(Scenes.FirstLevel, false);
            // This car position leads to the lose screen.
            level.car.transform.position = new Vector3(4.8f, 0, 10);
            level.Hold(1);
            ClickAndWait(500 + 280 * button, 330, level.car);
            Assert.Null(level.park.losescreen.audio.lastPlayed);
            Assert.Equal(lose[button], Application.loadedLevel);
            Assert.DoesNotContain(level.car, GameObject.scene);

            level = new Level(Scenes.LastLevel);
            level.car.transform.position = new Vector3(0, 0, 20);
            level.Hold(1);
            // On the last level, reaching z = 20 shows the congratulations screen instead of the
            // win screen.
            Assert.True(level.park.congscreen.active);
            Assert.False(level.park.winscreen.active);
            ClickAndWait(500 + 280 * button, 330, level.car);
            // Unlike the lose screen in the loop above, this screen plays a clip on the click.
            Assert.NotNull(level.park.congscreen.audio.lastPlayed);
            Assert.Equal(congratulations[button], Application.loadedLevel);
            Assert.DoesNotContain(level.car, GameObject.scene);
        }
    }
}
