/*
 * Drives the game through Host with the same lines a player would type, and checks menus, driving,
 * the camera, damage, traffic, sounds, music, the wheel and the turn trigger. Each test builds a
 * fresh Host, whose constructor resets the static quit flag, keys and scene index, and most enter
 * the driving scene by clicking Play. Steps runs lines in turn and checks a state after each, so
 * order matters: key presses are judged against the keys of the previous line.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's input, scene and quit state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The click loads scene 2 once the line ends.
    /// </summary>
    static Host Driving()
    {
        var host = new Host();
        host.Run("click Play");
        return host;
    }

    /// <summary>
    /// Yaw in degrees, from 0 to 360.
    /// </summary>
    static float Heading(Host host) => host.car.transform.rotation.eulerAngles.y;

    static void Steps<T>(Host host, Func<T> state, params (string line, T expected)[] steps)
    {
        foreach (var (line, expected) in steps)
        {
            host.Run(line);
            Assert.Equal(expected, state());
        }
    }

    [Fact]
    public void MenuOpensDrivingAndControlsAndExitEnds()
    {
        var host = new Host();
        // A fresh host for each click, since the menu is gone once a click loads another scene.
        host.Run("click Control");
        Assert.Equal(1, host.scene);
        host = new Host();
        host.Run("click Play");
        Assert.Equal(2, host.scene);
        host = new Host();
        host.Run("click Exit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void BackButtonsReturnToMenu()
    {
        var host = new Host();
        host.Run("click Control");
        // Messages are found by exact, case-sensitive method name, so the button name is spelt as
        // it is.
        host.Run("click BacK");
        Assert.Equal(0, host.scene);
        SceneManager.LoadScene(3);
        // LoadScene only records the index; this empty line runs a frame, after which Run builds
        // scene 3.
        host.Run("");
        host.Run("click BacKtoMenu");
        Assert.Equal(0, host.scene);
    }

    [Fact]
    public void WDrivesForwardAndSteeringTurnsTheOtherWayInReverse()
    {
        var host = Driving();
        // Fifty frames of 0.02 s are one second of game time.
        host.Run("W 50");
        Assert.Equal(0, (host.car.transform.position - new Vector3(0, 0, 12)).magnitude, 0.001);
        // Headings carry over: W A takes 0 to 310 in 25 frames, 2 degrees a frame; W D adds 20; S
        // A also adds 20, steering being reversed; S D takes 50 off.
        Steps(host, () => MathF.Round(Heading(host)), ("W A 25", 310f), ("W D 10", 330f), ("S A 10", 350f), ("S D 25", 300f));
    }

    [Fact]
    public void CameraClosesOnItsPlaceBehindTheCar()
    {
        var host = Driving();
        // The target point is given in the car's local space, so TransformPoint scales it by 2 and
        // turns it with the car.
        Func<float> gap = () => (host.camera.transform.position - host.car.transform.TransformPoint(new Vector3(-0.22f, 1, -5))).magnitude;
        var before = gap();
        host.Run("");
        // One frame leaves 0.8 of the gap.
        Assert.Equal(before * 0.8f, gap(), 0.001);
        host.Run("W A 100");
        host.Run("100");
        Assert.True(gap() < 0.001);
        var towardCar = host.car.transform.position - host.camera.transform.position;
        Assert.True((host.camera.transform.rotation * new Vector3(0, 0, 1) - towardCar * (1 / towardCar.magnitude)).magnitude < 0.01);
    }

    [Fact]
    public void CentreOfMassIsTheMarkersOffsetScaledByTheCar()
    {
        var host = Driving();
        // The marker sits at (0, -0.25, 0.5) and the car is scaled by 2, so the expected centre is
        // that offset doubled.
        Assert.Equal("(0.00, -0.50, 1.00)", host.car.GetComponent<Rigidbody>().centerOfMass.ToString());
    }

    [Fact]
    public void HitsCostHpAndTheThirdHeavyOneEndsTheGame()
    {
        var host = Driving();
        host.Run("hit box 1");
        // The HP text is read only after a frame has run.
        host.Run("");
        Assert.Equal("89", host.hp.text);
        host.Run("hit house 1");
        host.Run("hit obstacle 1");
        host.Run("");
        Assert.Equal("29", host.hp.text);
        Assert.Equal(2, host.scene);
        host.Run("hit house 1");
        Assert.Equal(0, host.car.GetComponent<HPScript>().HP);
        // No frames run on a hit line, yet the scene change is picked up after it.
        Assert.Equal(3, host.scene);
    }

    [Fact]
    public void TrafficDrivesUntilTheCarHitsIt()
    {
        var host = Driving();
        Func<float> z = () => host.traffic.transform.position.z;
        host.Run("50");
        Assert.Equal(35, z(), 0.001);
        // A collision sent to the traffic without the car involved leaves it driving: 30 to 35,
        // then 40.
        host.traffic.SendMessage("OnCollisionEnter", new Collision { gameObject = host.others["house"] });
        host.Run("50");
        Assert.Equal(40, z(), 0.001);
        host.Run("hit traffic 1");
        host.Run("50");
        Assert.Equal(40, z(), 0.001);
    }

    [Fact]
    public void EngineSoundStartsOnWOrSAndStopsWhenEitherIsReleased()
    {
        var host = Driving();
        var engine = host.engine.GetComponent<AudioSource>();
        // Releasing S while W is still held stops the engine.
        Steps(host, () => engine.isPlaying, ("W", true), ("", false), ("S", true), ("S W", true), ("W", false));
    }

    [Fact]
    public void ExhaustStartsOnWOrSAndStopsWhenEitherIsReleased()
    {
        var host = Driving();
        // In the frame where S is pressed and W released, the exhaust ends up off.
        Steps(host, () => host.exhaust.isPlaying, ("W", true), ("", false), ("S", true), ("S W", true), ("W", false), ("S", false));
    }

    [Fact]
    public void HornSoundsWhileFIsHeld()
    {
        var host = Driving();
        var horn = host.horn.GetComponent<AudioSource>();
        Steps(host, () => horn.isPlaying, ("F", true), ("F W", true), ("W", false));
    }

    [Fact]
    public void TurnSoundPlaysOnSteeringOnlyWhileDriving()
    {
        var host = Driving();
        var turn = host.turn.GetComponent<AudioSource>();
        Steps(host, () => turn.isPlaying, ("A", false), ("W", false), ("W A", true), ("W", false), ("S D", true), ("S", false));
    }

    [Fact]
    public void CrashVolumeIsATenthOfTheImpulseAtMostOne()
    {
        var host = Driving();
        var crash = host.car.GetComponent<AudioSource>();
        host.Run("hit box 5");
        Assert.True(crash.isPlaying);
        // Impulse 5 gives 0.5; impulse 30 would give 3, held at 1.
        Assert.Equal(0.5, crash.volume, 0.001);
        host.Run("hit box 30");
        Assert.Equal(1, crash.volume);
    }

    [Fact]
    public void MusicKeysWrapStopPauseAndResume()
    {
        var host = Driving();
        var music = host.music.GetComponent<AudioSource>();
        // T and R step forward and back through three songs, wrapping at both ends; each key acts
        // only on its press, as the empty lines between show.
        Steps(host, () => music.clip.name + (music.isPlaying ? " on" : " off"), ("", "song1 on"),
            ("T", "song2 on"), ("", "song2 on"), ("R", "song1 on"), ("", "song1 on"), ("R", "song3 on"), ("", "song3 on"), ("T", "song1 on"),
            ("U", "song1 off"), ("", "song1 off"), ("U", "song1 on"), ("Y", "song1 off"), ("", "song1 off"), ("U", "song1 on"));
    }

    [Fact]
    public void WheelTurnsPastAQuarterTurn()
    {
        var host = Driving();
        host.Run("100");
        // Atan2 in WheelAngle tells 100 from 80, which an angle read from one component alone
        // could not.
        Assert.Equal(100, host.WheelAngle(), 0.01);
    }

    [Fact]
    public void TurnTriggerTurnsTheCarEachTime()
    {
        var host = Driving();
        // Each entry adds 90 degrees to the heading.
        Steps(host, () => MathF.Round(Heading(host)), ("enter", 90f), ("enter", 180f));
    }
}
