// Jobs 1 to 7: the UnityScript scripts, played from the start's scene.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Plays the look-and-move scripts from Scene.Build's scene and checks what a number of 0.02 s
/// frames does to the Fade alpha, the Gyro and Camera rotations, the Tilt position and the Glow
/// light. Turned compares a rotation with the one expected, given as Quaternion values.
/// </summary>
public class LookAndMoveTests
{
    [Fact]
    public void FadeLowersAlphaThenHidesTheObjectAtTimerMinusFive()
    {
        // Alpha falls from 1 to 0.70 in one second. The object is still active at 14.9 s and
        // inactive by 15 s.
        Start(true);
        Assert.Equal(1f, Find("Fade").GetComponent<Renderer>().material.color.a);
        Lines("wait 1");
        Assert.Equal(0.70f, Find("Fade").GetComponent<Renderer>().material.color.a, 3);
        Lines("wait 13.9");
        Assert.True(Find("Fade").activeSelf);
        Lines("wait 0.1");
        Assert.False(Find("Fade").activeSelf);
    }

    [Fact]
    public void GyroscopePitchesAboutRightAndYawsAboutWorldUp()
    {
        // A rate of 0.5 for one second pitches -30°. The later yaw is multiplied on the left, so
        // it turns about world up and not about the pitched axis.
        Start(true, "gyro 0.5 0 0", "wait 1");
        Turned(Quaternion.Euler(-30, 0, 0), "Gyro");
        Lines("gyro 0 1 0", "wait 1");
        Turned(Quaternion.AngleAxis(-60, Vector3.up) * Quaternion.Euler(-30, 0, 0), "Gyro");
    }

    [Fact]
    public void GyroscopeRatesWithinTheDeadZoneTurnNothing()
    {
        // Both rates fall inside the dead zone, so the rotation stays at identity.
        Start(true, "gyro 0.05 -0.1 0", "wait 1");
        Turned(Quaternion.identity, "Gyro");
    }

    [Fact]
    public void WithoutAGyroscopeNothingTurnsAndTheErrorIsLogged()
    {
        string output = Start(false, "gyro 0.5 1 0", "wait 1");
        Turned(Quaternion.identity, "Gyro");
        Assert.Contains("The device's gyroscope can't be detected", output);
    }

    [Fact]
    public void KeysTurnSixDegreesEachCall()
    {
        // Each call turns 6° per held key: w pitches -6 and a yaws -6. Holding s and d together
        // undoes both at once.
        Start(true, "keys w", "send Gyro calibrateMovementEditor");
        Turned(Quaternion.Euler(-6, 0, 0), "Gyro");
        Lines("keys", "send Gyro calibrateMovementEditor", "keys a", "send Gyro calibrateMovementEditor");
        Turned(Quaternion.Euler(-6, -6, 0), "Gyro");
        Lines("keys sd", "send Gyro calibrateMovementEditor");
        Turned(Quaternion.identity, "Gyro");
    }

    [Fact]
    public void SensorReadoutLogsTheDeviceValuesOnlyWithGyroscopeAndDebug()
    {
        string output = Start(true, "gyro 0.5 0 0", "send Gyro debug3DSensors");
        Assert.Contains("Gyro attitude: (0.00000, 0.00000, 0.00000, 1.00000)", output);
        Assert.Contains("Gyro gravity: (0.00, 0.00, 0.00)", output);
        Assert.Contains("Gyro rotation rate (0.50, 0.00, 0.00)", output);

        Find("Gyro").GetComponent<GyroRotate>().onDebug = false;
        // With onDebug off, or with no gyroscope, the readout prints nothing.
        Assert.Equal("", Lines("send Gyro debug3DSensors"));
        Assert.DoesNotContain("Gyro attitude", Start(false, "send Gyro debug3DSensors"));
    }

    [Fact]
    public void TiltMovesTheObjectAndIsClampedToLengthOne()
    {
        // A tilt of length 0.5 for one second moves 5 units, to (4, 0, 3). The tilt (1, -1, 0) has
        // length √2, is clamped to 1, and moves 10 units.
        Start(true, "tilt 0.3 -0.4 0", "wait 1");
        Vector3 moved = Find("Tilt").transform.position;
        Assert.True((moved - new Vector3(4, 0, 3)).magnitude < 1e-3f, moved.ToString());
        Lines("tilt 1 -1 0", "wait 1");
        Assert.Equal(10f, (Find("Tilt").transform.position - moved).magnitude, 3);
    }

    [Fact]
    public void TouchDragTurnsFromWhereTheDragBegan()
    {
        // Dragging 540 px across yaws -90°, and lifting the touch keeps that turn. The next drag,
        // 540 px across and 960 px down, adds a further -90° of yaw and 45° of pitch.
        Start(true, "touch began 100 500", "wait 0.02", "touch moved 370 500", "wait 0.02", "touch moved 640 500", "wait 0.02");
        Turned(Quaternion.Euler(0, -90, 0), "Camera");
        Lines("touch up", "wait 1");
        Turned(Quaternion.Euler(0, -90, 0), "Camera");
        Lines("touch began 100 500", "wait 0.02", "touch moved 640 1460", "wait 0.02");
        Turned(Quaternion.Euler(45, -180, 0), "Camera");
    }

    [Fact]
    public void LightGoesOffAfterOneSecondAndOnAfterTwo()
    {
        // 0.98 s is 49 frames, so the light is still on. The 50th frame switches it off, and one
        // more second switches it back on.
        Start(true, "wait 0.98");
        Assert.True(Find("Glow").GetComponent<Light>().enabled);
        Lines("wait 0.02");
        Assert.False(Find("Glow").GetComponent<Light>().enabled);
        Lines("wait 1");
        Assert.True(Find("Glow").GetComponent<Light>().enabled);
    }
}
