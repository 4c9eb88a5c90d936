/*
 * Plays scripted command sequences through Level.Run and checks where the player lands, what is
 * targeted, how colours and active flags change, and how the pivot, camera and hedgehog turn.
 * xUnit makes a new instance for each test, so the constructor rebuilds the level first. Find uses
 * GameObject.Find and sees only active objects, and Near allows 0.01 of float error.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    public LevelTests() => Level.Build();

    static GameObject Find(string name) => GameObject.Find(name);

    static Color ColorOf(string name) => Find(name).GetComponent<MeshRenderer>().material.color;

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f);

    static void Run(params string[] lines)
    {
        foreach (string line in lines) Level.Run(line);
    }

    [Fact]
    public void ClickJumpsToTheTargetAndTheCameraFollows()
    {
        Run("mouse 36 0", "click");
        Assert.Equal(Vector3.zero, Find("Player").transform.position);
        Run("mouse -36 0");
        Assert.Equal(Find("Ahead"), JumpPreview.target);
        Assert.Equal(Color.white, ColorOf("Ahead"));
        Run("click", "wait 40");
        Assert.Equal(new Vector3(0, 0, 8), Find("Player").transform.position);
        Assert.Equal(Find("Ahead"), Jump.startingObj);
        Assert.False(Object.FindObjectOfType<Jump>().deerMeshs.activeSelf);
        Near(new Vector3(0, 1, 8), Find("Pivot").transform.position);
    }

    [Fact]
    public void MouseTurnsThePivotAndLocksTheCursor()
    {
        Run("mouse 9 0");
        // 0.7071 is the cosine and sine of 45 degrees, so 9 units of mouse X turn the pivot 45
        // degrees from +z toward +x.
        Near(new Vector3(0.7071f, 0, 0.7071f), Find("Pivot").transform.forward);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void AimGlowsTheTargetNearestTheCentreUnlessAnObstacleHidesIt()
    {
        Color own = ColorOf("Ahead");
        Find("Hedgehog").GetComponent<MeshRenderer>().material.color = Color.white;
        GameObject cursor = Object.FindObjectOfType<JumpPreview>().cursor;
        Run("wait 1", "mouse 9 0");
        Assert.Equal(Find("Hedgehog"), JumpPreview.target);
        Assert.True(cursor.activeSelf);
        Run("mouse 27 0");
        Assert.Null(JumpPreview.target);
        Assert.Equal(own, ColorOf("Ahead"));
        Assert.Equal(Color.white, ColorOf("Hedgehog"));
        Run("mouse -36 0", "click", "wait 1");
        Assert.False(cursor.activeSelf);
    }

    [Fact]
    public void DeadlyLayerAndSpikesSendThePlayerBack()
    {
        foreach (string turn in new[] { "mouse 18 0", "mouse -36 0" })
        {
            Run(turn, "click", "wait 40");
            Assert.Equal(Find("Sphere"), Jump.startingObj);
        }
    }

    [Fact]
    public void SwitchTurnsTheSpikesOff()
    {
        // Fetched before the run, because Find no longer returns the spikes once they are
        // inactive.
        GameObject spikes = Find("Spikes");
        Run("mouse -9 0", "click", "wait 50");
        Assert.False(spikes.activeSelf);
        // -9 then -27 makes -36 in all, half a turn, so the player on Switch at (-8, 0, 8) faces
        // -z toward Beyond spikes at (-8, 0, 0).
        Run("mouse -27 0", "click", "wait 50");
        Assert.Equal(Find("Beyond spikes"), Jump.startingObj);
    }

    [Fact]
    public void EnemyDiesOnceThePlayerLeavesIt()
    {
        Run("mouse 9 0", "click", "wait 40");
        Assert.Equal(Find("Hedgehog"), Jump.startingObj);
        Run("mouse -36 0", "click", "wait 40");
        Assert.Null(Find("Hedgehog"));
    }

    [Fact]
    public void HedgehogTurnsTheShortWayTowardThePlayer()
    {
        Transform hedgehog = Find("Hedgehog").transform;
        Run("wait 10");
        // From (5, 0, 5), the player at the origin lies along (-0.7071, 0, -0.7071), which is 135
        // degrees away through -x against 225 the other way. 0.0523 is the sine of 3 degrees, the
        // turn after 10 frames.
        Near(new Vector3(-0.0523f, 0, 0.9986f), hedgehog.forward);
        Run("wait 500");
        Near(new Vector3(-0.7071f, 0, -0.7071f), hedgehog.forward);
    }

    [Fact]
    public void WhatStandsBetweenCameraAndPlayerTurnsSeeThrough()
    {
        Run("wait 1");
        // Bush at (0, 0, -2.5) lies between the camera at (0, 1, -5) and the player.
        Assert.Equal(0.2f, ColorOf("Bush").a);
        Assert.Equal(1f, ColorOf("Sphere").a);
        Run("mouse 18 0");
        Assert.Equal(1f, ColorOf("Bush").a);
    }

    [Fact]
    public void ZoomMovesTheCameraAlongItsForward()
    {
        Run("zoom 5", "wait 50");
        // The camera starts at (0, 1, -5), and 5 units along +z bring it to the pivot.
        Near(new Vector3(0, 1, 0), Find("Camera").transform.position);
    }
}
