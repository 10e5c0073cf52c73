/*
 * Exercises the breach welding minigame from outside, through the Play helper: load a scene, step
 * frames with held inputs, then assert on sounds, particles, cameras, logs and the game state.
 * WeldTo turns a target point into stick input, so each test reads as a route the welder follows.
 * The tests cover winning on a turned puzzle, losing by leaving the outer block while launched
 * from the ship, and a weld point counting only once.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BreachTests
{
    /// <summary>
    /// Drives the welder with the sticks to a spot in its puzzle's own frame: along the seam, then
    /// across it. C1V above 0 moves it down.
    /// </summary>
    static void WeldTo(float x, float y)
    {
        Vector3 at = Play.Find("Welder").transform.localPosition;
        // The sticks are held for one frame per sixth of a unit, so a distance becomes a frame
        // count: from x = 0 to x = -2 gives across = -12, so "12 C1H=-1". With at.y = 0 and y =
        // 1.5, down = -9 and C1V is -1, which moves it up. Each string passed to Play.Steps is a
        // frame count followed by name=value inputs.
        int across = (int)Math.Round((x - at.x) * 6), down = (int)Math.Round((at.y - y) * 6);
        Play.Steps(Math.Abs(across) + " C1H=" + Math.Sign(across), Math.Abs(down) + " C1V=" + Math.Sign(down));
    }

    [Fact]
    public void WeldingEveryPointOfATurnedPuzzleWins()
    {
        Play.Scene("breach", 2);
        Play.Steps("1");
        Controller game = Play.Get<Controller>("BreachController");
        GameObject puzzle = GameObject.FindGameObjectWithTag("puzzle");
        Assert.Equal(90f, puzzle.transform.eulerAngles.z, 1);
        Assert.Equal(Play.Find("Start").transform.position, Play.Find("Welder").transform.position);
        AudioSource sound = Play.Get<AudioSource>("Welder");
        Assert.Equal("Ignite", sound.clip.name);
        Assert.False(sound.loop);
        // After 30 frames the ignite clip has handed over to the looping weld clip, which is
        // playing.
        Play.Steps("30");
        Assert.Equal("Weld", sound.clip.name);
        Assert.True(sound.loop && sound.isPlaying);

        welderMovement welder = Play.Get<welderMovement>("Welder");
        // Points are read as localPosition to match WeldTo, which also works from the welder's
        // localPosition.
        Vector3[] points = GameObject.FindGameObjectsWithTag("weldPoint").Select(p => p.transform.localPosition).ToArray();
        foreach (Vector3 point in points)
        {
            Assert.Equal(MiniGame.STATE.PLAYING, game.GetState());
            WeldTo(point.x, point.y);
        }
        Assert.Equal(points.Length, welder.count);
        Assert.Equal(MiniGame.STATE.WON, game.GetState());
        // Exactly one log line shows the state change went out once, not once per frame.
        Assert.Equal(1, Play.Logged("MinigameCurrentState: WON"));
        Play.Steps("1");
        Assert.Null(GameObject.Find("BreachController"));
        Assert.Null(GameObject.FindGameObjectWithTag("puzzle"));
    }

    [Fact]
    public void LeavingTheOuterBlockFromTheShipLosesAndEndsTheTurn()
    {
        Play.Scene("ship");
        Play.Steps("2", "140 c1x=0.707 c1y=0.707", "1", "1 c1i=1", "1");
        Assert.True(Play.Get<Camera>("BreachCam").enabled);
        Assert.False(Play.Get<Camera>("Main Camera").enabled);
        ParticleSystem sparks = GameObject.FindGameObjectWithTag("sparksParticles").particleSystem;
        Assert.True(sparks.isPlaying);
        // Each move is a route whose result the next assertion checks: at (-4, 1.5) the sparks
        // stop and one WARNING is logged, back at (-4, 0) they restart, and at (-4, 2.5) the game
        // is lost two frames later.
        WeldTo(-4, 1.5f);
        Assert.False(sparks.isPlaying);
        Assert.Equal(1, Play.Logged("WARNING"));
        WeldTo(-4, 0);
        Assert.True(sparks.isPlaying);
        WeldTo(-4, 2.5f);
        Play.Steps("2");
        Assert.Equal(1, Play.Logged("LOST"));
        Assert.Equal(1, Play.Logged("EndTurn"));
        Assert.Null(GameObject.Find("BreachGame"));
        Assert.True(Play.Get<Camera>("Main Camera").enabled);
        Assert.Equal(165, Play.Get<Game_Handler>("GameHandler").shipHealth);
    }

    [Fact]
    public void AWeldPointCountsOnce()
    {
        Play.Scene("breach");
        Play.Steps("1");
        WeldTo(-2, 0);
        WeldTo(-3.5f, 0);
        // The welder comes back to (-2, 0) after going elsewhere, yet the count stays at 1 and the
        // game keeps going.
        WeldTo(-2, 0);
        Assert.Equal(1, Play.Get<welderMovement>("Welder").count);
        Assert.Equal(MiniGame.STATE.PLAYING, Play.Get<Controller>("BreachController").GetState());
    }
}
