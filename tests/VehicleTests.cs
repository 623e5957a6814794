/*
 * Vehicle tests for the car, plane, steering wheel, cutscene and base boundary. Each loads a
 * level, then steps the engine with waits, frames, key holds, pointer events and trigger commands.
 * The physics checks set plane speed or rigidbody fields directly, clear the recorded forces and
 * compare what one or more frames add. The steering tests feed screen points and read the wheel's
 * static output and drawn angle.
 */
using EVP;
using UnityEngine;
using Xunit;

public class VehicleTests : Play
{
    static planeControl Plane => Get<planeControl>("airPlane");
    static Rigidbody Body => Get<Rigidbody>("airPlane");

    [Fact]
    public void CarFiresAtMostOncePerFireRateAndFinishCompletes()
    {
        PlayerPrefs.SetInt("volume", 1);
        // The first shot spawns a bullet at (0, 0.5, 1.5). A second press right away is refused,
        // so only one sound has played and the first bullet has moved forward.
        Do("load 3", "key LeftControl");
        Assert.Equal(new Vector3(0, 0.5f, 1.5f), Get<Transform>("bullet(Clone)").position);
        Do("key LeftControl");
        Assert.Equal(1, Get<AudioSource>("car").played);
        Assert.True(Get<Transform>("bullet(Clone)").position.z > 1.5f);
        Assert.Equal(1f, AudioListener.volume);
        // After half a second the fire rate allows another shot, making two sounds.
        Do("wait 0.5", "key LeftControl");
        Assert.Equal(2, Get<AudioSource>("car").played);
        Do("enter car finish");
        Assert.True(Shown("levelCompleteDg"));
    }

    [Fact]
    public void PlaneSpeedStepsAndIsClamped()
    {
        // One second of Space raises the plane's speed to 50. Half a second of LeftAlt, then a
        // race tap, leaves it at 30.
        Do("load 3", "key G", "hold Space", "wait 1", "release Space");
        Assert.Equal(50, Plane.speed);
        Do("hold LeftAlt", "wait 0.5", "release LeftAlt", "tap airPlane race_pressed");
        Assert.Equal(30, Plane.speed);
        // Out-of-range speeds are clamped on the next frame: 150 becomes 100 and -5 becomes 0.
        Plane.speed = 150;
        Engine.Frame();
        Assert.Equal(100, Plane.speed);
        Plane.speed = -5;
        Engine.Frame();
        Assert.Equal(0, Plane.speed);
    }

    [Fact]
    public void PlaneThrustAndLiftFollowItsSpeed()
    {
        Do("load 3", "key G");
        Plane.speed = 20;
        // A second of play is 50 physics steps, at any frame rate.
        foreach (int framesPerSecond in new[] { 60, 30 })
        {
            // Forces are cleared before each pass so only this second is summed. At speed 20, each
            // step adds lift 5 and thrust 20.
            Body.force = Body.relativeForce = default;
            for (int frame = 0; frame < framesPerSecond; frame++) Engine.Frame(1f / framesPerSecond);
            Assert.Equal(5 * 50, Body.force.y, 2);
            Assert.Equal(20 * 50, Body.relativeForce.z, 2);
        }
        // At speed 60 one fixed step adds lift 30, while at speed 40 no force is added at all.
        Plane.speed = 60;
        Body.force = default;
        Engine.Frame(Time.fixedDeltaTime);
        Assert.Equal(new Vector3(0, 30, 0), Body.force);
        Plane.speed = 40;
        Body.force = default;
        Engine.Frame();
        Assert.Equal(default, Body.force);
    }

    [Fact]
    public void PlaneYawsOnTheGroundAndRollsInTheAir()
    {
        // On the ground, half a second of left input turns the heading to 329 degrees.
        Do("load 3", "key G", "tap airPlane left_pressed", "wait 0.5");
        Assert.Equal(329, Get<Transform>("airPlane").eulerAngles.y, 3);
        Body.velocity = new Vector3(0, 0, 100);
        // After leaving the ground at speed 100, left input rolls the plane (torque z 0.5/60 in
        // one frame) instead of yawing it, so the heading stays 329.
        Do("exit airPlane ground");
        Body.relativeTorque = default;
        Engine.Frame();
        Assert.False(Plane.isGrounded);
        Assert.Equal(0.5f / 60, Body.relativeTorque.z, 5);
        Assert.Equal(329, Get<Transform>("airPlane").eulerAngles.y, 3);
        Do("stay airPlane ground");
        Assert.True(Plane.isGrounded);
        // Back on the ground, roll is clamped to 90 or -90 while a pitch of 10 is kept.
        Body.rotation = Quaternion.Euler(10, 0, 120);
        Engine.Frame();
        Assert.Equal(90, Body.rotation.eulerAngles.z, 3);
        Assert.Equal(10, Body.rotation.eulerAngles.x, 3);
        Body.rotation = Quaternion.Euler(0, 0, -120);
        Engine.Frame();
        Assert.Equal(-90, Body.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void WheelTurnsWithADragAndReturnsToCentre()
    {
        PlayerPrefs.SetString("mode", "steering");
        // Pressing on the wheel and dragging to this point turns it to 90 degrees and gives 0.45.
        // The move is sent twice before the value is read.
        Do("load 3", "pointer 214 396 down", "pointer 414 196.4", "pointer 414 196.4");
        Assert.Equal(0.45f, SteeringWheel.returningvalue, 3);
        Assert.Equal(90, Engine.Drawn.angle, 2);
        // After release the output falls back: between 0.1 and 0.3 after 0.3 s, and 0 after 0.6 s.
        Do("pointer 414 196.4 up", "wait 0.3");
        Assert.InRange(SteeringWheel.returningvalue, 0.1f, 0.3f);
        Do("wait 0.3");
        Assert.Equal(0, SteeringWheel.returningvalue);
    }

    [Fact]
    public void WheelIgnoresPressesOutsideAndTheDeadZoneAndClamps()
    {
        PlayerPrefs.SetString("mode", "steering");
        // A press far from the wheel leaves the output at 0.
        Do("load 3", "pointer 1000 500 down", "pointer 1200 500", "pointer 1200 500 up");
        Assert.Equal(0, SteeringWheel.returningvalue);
        // Moving to (220, 200) after the turn leaves 0.45 unchanged.
        Do("pointer 214 396 down", "pointer 414 196.4", "pointer 220 200", "pointer 220 200");
        Assert.Equal(0.45f, SteeringWheel.returningvalue, 3);
        // Dragging further around the wheel, past its limit, holds the output at 1.
        Do("pointer 214 396", "pointer 414 196.4", "pointer 215 -3.6", "pointer 14 96.4", "pointer 14 96.4");
        Assert.Equal(1, SteeringWheel.returningvalue);
    }

    [Fact]
    public void CutsceneMovesThenOpensTheDoorAndStartsTheAnimation()
    {
        // In scene 2 the cutscene reaches z 5 after 1 s. The door swings to 120 between 3.93 s and
        // 3.94 s, and by 3.99 s the animator flag is set and the heading is 270.
        Do("load 2", "wait 1");
        Assert.Equal(5, Get<Transform>("cutscene").position.z, 3);
        Do("wait 2.93");
        Assert.Equal(0, Get<Transform>("door").eulerAngles.y);
        Do("wait 0.01");
        Assert.Equal(120, Get<Transform>("door").eulerAngles.y, 3);
        Assert.False(Get<Animator>("cutscene").GetBool("set"));
        Do("wait 0.05");
        Assert.True(Get<Animator>("cutscene").GetBool("set"));
        Assert.Equal(270, Get<Transform>("cutscene").eulerAngles.y, 3);
    }

    [Theory]
    [InlineData(3, 180)]
    [InlineData(5, 90)]
    public void CutsceneHeadingDependsOnTheLevel(int scene, float heading)
    {
        // After 4.1 s the heading is 180 in scene 3 and 90 in scene 5.
        Do("load " + scene, "wait 4.1");
        Assert.Equal(heading, Get<Transform>("cutscene").eulerAngles.y, 3);
    }

    [Fact]
    public void TwoSecondsOutsideBaseShowTheGameOverReason()
    {
        // Leaving Base starts a two-second countdown. At 1.9 s no reason shows, and at 2.0 s it
        // does.
        Do("load 3", "exit car Base", "wait 1.9");
        Assert.False(Shown("GameOverReason"));
        Do("wait 0.1");
        Assert.True(Shown("GameOverReason"));
    }

    [Fact]
    public void ComingBackInsideBaseCancelsTheCountdown()
    {
        // Staying in Base resets the countdown, so the last exit has had only 1.5 s and no reason
        // shows.
        Do("load 3", "exit car Base", "wait 1.5", "stay car Base", "wait 3", "exit car Base", "wait 1.5");
        Assert.False(Shown("GameOverReason"));
    }
}
