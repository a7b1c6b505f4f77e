// The rules the game rests on: the doors' side test and the pursuer's rules.
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

/// <summary>
/// Tests drive a scene through the GameTests helpers: Enter restarts it, Put moves named objects,
/// Play feeds scripted clicks, held keys and frame waits, and the asserts read animator triggers
/// and bools, audio state and host log lines. Every test calls Enter itself or through Pursuer, so
/// positions never carry between tests. The door test checks which side a door plays from, and the
/// pursuer tests check sight angle, blocking, chase timeout, hiding and noise.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DoorSides_ATiePlaysInAndTheOtherSideOut()
    {
        Enter();
        var flags = GManager.instance;
        (flags.backDoor, flags.entranceDoor, flags.lockedRoom, flags.storage2F) = (2, 4, 2, 2);
        Play("wait 1");
        // door, where the camera is level with it, where it is on the other side
        foreach (var (door, tie, other) in new[] {
            ("BackDoor", (8f, 1f), (10f, 1f)), ("EntranceDoor", (0f, 3f), (-2f, 3f)), ("StudyDoor", (23f, 4f), (23f, 2f)),
            ("2FStorageDoor", (19f, 4f), (19f, 2f)), ("LockedRoom", (15f, 4f), (15f, 6f)) })
        {
            Put("Player", tie.Item1, tie.Item2);
            Play("click " + door, "wait 1", "click " + door, "wait 1");
            Put("Player", other.Item1, other.Item2);
            Play("click " + door, "wait 1");
            // Open from the level spot, close, then open from the far side, so a tie must play In.
            Assert.Equal(new[] { "In", "Close", "Out" }, Anim(door).triggers);
        }
        Put("Player", 34, 0);
        Play("wait 1");
        Assert.Equal("In", Anim("HallDoor").triggers.Single());
    }

    /// <summary>
    /// Each chase that ends logs this line once, so the count is the number of ended chases.
    /// </summary>
    static int RunsEnded => Host.lines.Count(l => l == "Yandere-Chan: Run False");

    static void Pursuer(float x, float z, float playerX, float playerZ)
    {
        Enter();
        Put("Yandere-Chan", x, z);
        Put("Player", playerX, playerZ);
    }

    [Fact]
    public void Pursuer_ChasesOnlyWithin60DegreesAndNotThroughADoor()
    {
        Pursuer(100, 100, 100, 201);
        Play("wait 5");
        Assert.False(Anim("Yandere-Chan").GetBool("Run"));
        Assert.DoesNotContain(Host.lines, l => l.Contains("Exception"));
        // Offset (9.4, 3.4) lies about 70 degrees off the z axis.
        Put("Player", 109.4f, 103.4f);
        Play("wait 5");
        Assert.False(Anim("Yandere-Chan").GetBool("Run"));
        // The grill sits on the player's spot, between the two.
        Put("IronGrill", 100, 110);
        Put("Player", 100, 110);
        Play("wait 5");
        Assert.False(Anim("Yandere-Chan").GetBool("Run"));
        // Offset (3, 10) is about 17 degrees off the axis, and the grill no longer covers it.
        Put("Player", 103, 110);
        Play("wait 2");
        Assert.True(Anim("Yandere-Chan").GetBool("Run"));
        Assert.Equal(1.5f, Get<AudioSource>("Yandere-Chan").pitch);
    }

    [Fact]
    public void Pursuer_GivesUpAChaseAfter500Frames()
    {
        Pursuer(100, 100, 100, 140);
        // At 501 frames the chase still runs, and it ends within the next 4.
        Play("wait 501");
        Assert.True(Anim("Yandere-Chan").GetBool("Run"));
        Assert.True(Get<AudioSource>("Yandere-Chan").isPlaying);
        Assert.Equal(0, RunsEnded);
        Play("wait 4");
        Assert.Equal(1, RunsEnded);
    }

    [Fact]
    public void Pursuer_LosesAPlayerWhoHidesOnlyOffAStraightPath()
    {
        Pursuer(-10, -2, -10, 8);
        Play("wait 2", "click HidePointK", "wait 10");
        Assert.True(Get<Hide>("CameraController").hideMode);
        Assert.Equal(0, RunsEnded);
        // The wall sits midway on the straight line between pursuer and player.
        Put("Wall", -10, 3);
        Play("wait 2");
        Assert.Equal(1, RunsEnded);
    }

    [Fact]
    public void Pursuer_RunsToANoiseBeforeItsPatrol()
    {
        Pursuer(60, 0, 45.5f, 4.5f);
        Play("hold W 1", "wait 3");
        Assert.False(Anim("Yandere-Chan").GetBool("Run"));
        // Walking drew nothing, but running with Shift does.
        Play("hold LeftShift+W 1", "wait 2");
        Assert.True(Anim("Yandere-Chan").GetBool("Run"));
        Assert.True(Get<AudioSource>("Yandere-Chan").isPlaying);
        Assert.True(O("Yandere-Chan").transform.position.x < 60);
    }
}
