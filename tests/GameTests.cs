/*
 * Drives the game through Program.Do in xUnit facts, checking each returned report or the console
 * text printed meanwhile. The constructor runs Restart before pointing Console at a fresh writer,
 * so captured output starts with each fact's own commands.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

public class GameTests {
    readonly StringWriter output = new();
    /// <summary>
    /// Read from Program.cats on each use, so it refers to the current scene's cat.
    /// </summary>
    static Cat Kit => cats[1];

    public GameTests() {
        Do("Restart");
        Console.SetOut(output);
    }

    /// <summary>
    /// Runs every command in order but returns only the last report.
    /// </summary>
    static string Play(params string[] commands) => Array.ConvertAll(commands, Do)[^1];

    [Fact]
    public void GodhandGrabsOnlyACatInTheFortress() {
        // Screen (900, 700) maps to x = 0 + 0.01 × 400 = 4 and y = 5 + 0.01 × 200 = 7, so the ray
        // reaches Kit at (4, 7, 0).
        Play("mouse 900 700", "down", "up", "touch Kit Tom", "mouse 900 700", "down");
        Assert.Matches("^cursor targeting\\s+cursor dragging\\s+sound angry meow", output.ToString());
        Assert.False(Kit.body.isKinematic);
    }

    [Fact]
    public void GrabbedCatTearsLooseFollowsTheHandAndIsLetGo() {
        Assert.Contains("Kit (4.0, 7.0", Play("touch Kit Tom", "mouse 900 700", "down", "mouse 910 700"));
        // Screen x 960 gives 0.01 × 460 = 4.6, as the report expects.
        Assert.Contains("Kit (4.6, 7.0, 0.0) midair True", Play("mouse 960 700", "up", "mouse 900 700"));
        Assert.Contains("Kit (6.0", Play("down", "mouse 1100 700", "mouse 900 700"));
    }

    [Fact]
    public void MidairCatClingsAndItsClawsComeBackAfterABreak() {
        var paw = Kit.paws[0];
        Play("touch Kit Tom");
        Assert.Equal(Kit.balance.catClingForce, paw.claw.breakForce);
        // Each wait 0.06 runs 3 frames of 0.02 s.
        Play("mouse 900 700", "down", "mouse 960 700", "wait 0.06");
        Assert.False(paw.clawSensor.enabled);
        Play("wait 0.06");
        Assert.True(paw.clawSensor.enabled);
    }

    [Fact]
    public void CatCountsInsideAndLeapsBackFromASpotOnItsSide() {
        var landed = Play("touch Tom LeftTower", "mouse 100 700", "down", "mouse -100 700", "up", "touch Tom Ground");
        Assert.Matches("Tom \\(-[34]\\.\\d, 6\\.0, \\S+ midair True in fortress False", landed);
        var spot = cats[0].jumpSpot;
        Assert.True(spot.occupied);
        Play("touch Tom LeftTower");
        Assert.False(spot.occupied);
    }

    [Fact]
    public void BreakingLevelShakesTheCameraAndStopsTheMeter() {
        Play("touch Tom LeftTower", "touch Kit Tom");
        Assert.NotEqual(new Vector3(0, 5, -10), Camera.main.transform.position);
        Assert.Contains("sound level up", output.ToString());
        Assert.False(meter.enabled);
        // Ten more frames, after which the camera is expected back at its start.
        Assert.Contains("camera (0.0, 5.0, -10.0)", Play("wait 0.2"));
    }

    [Fact]
    public void EscapePausesAndResumes() {
        Assert.Contains("time scale 0 | menu True | pause True", Play("key Escape"));
        Assert.Contains("time scale 1 | menu True | pause False", Play("key Escape"));
    }

    [Fact]
    public void MenuPlaysRestartsAndExits() {
        var quit = false;
        Application.quitting += () => quit = true;
        Assert.Contains("menu False", Play("Play", "touch Tom LeftTower"));
        Play("Restart");
        Assert.Empty(Cat.catsInFortress);
        Play("Exit");
        Assert.True(quit);
    }

    [Fact]
    public void SliderKeepsTheVolumeForAManagerThatWakesLater() {
        Play("volume 0.8");
        AudioListener.volume = 1;
        Assert.EndsWith("volume 0.8", Play("Restart"));
    }
}
