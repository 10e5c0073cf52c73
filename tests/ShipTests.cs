/*
 * Drives the "ship" scene through scripted steps and checks several behaviours: turns passing
 * between two players, stick movement, rooms and doors, mini-games started from hazards,
 * end-of-turn ship damage and the turn timer. Every test loads the scene first. It then advances
 * the scene with Play.Steps strings, each made of a count and optional key=value inputs. It reads
 * state back through Play.Get, Play.Find, Engine.Labels and Play.Logged. The static helpers look
 * objects up by name on every call, so values such as turnNumber or shipHealth always come from
 * the current scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShipTests
{
    /// <summary>
    /// Stick inputs, each appended to a step string after its count.
    /// </summary>
    const string North = "c1x=0.707 c1y=0.707", East = "c1x=0.707 c1y=-0.707", West = "c1x=-0.707 c1y=0.707";

    static Game_Handler Game { get { return Play.Get<Game_Handler>("GameHandler"); } }

    static Character_handler Player(int n) { return Play.Get<Character_handler>("Player" + n); }

    static int ActiveOnFloor(int n)
    {
        // Tests take this count before a turn ends, because ending the turn brings it back to 0.
        return Play.Get<Settings>("Settings").GetHazardManager().GetAllActiveHazardsByPlayerNumber(n).Count;
    }

    /// <summary>
    /// The tests expect 3 of these "[AP]" labels at the start of a turn and 2 after one door or
    /// mini-game.
    /// </summary>
    static int Icons() { return Engine.Labels.Count(l => l.EndsWith("[AP]")); }

    [Fact]
    public void TurnsPassFromPlayerToPlayerWithCameraAndHud()
    {
        Play.Scene("ship");
        Play.Steps("2");
        Assert.True(Player(1).enabled);
        Assert.False(Player(2).enabled);
        Assert.Same(Play.Find("Player1"), Play.Get<CameraController>("CameraController").trackee);
        Assert.Contains("(400, 10) 180", Engine.Labels);
        Assert.Contains(Engine.Labels, l => l.StartsWith("(600, 10) 29.9"));
        Assert.Equal(3, Icons());
        // The c1s input ends the turn. The next 200 steps cover the pause before the next player,
        // which the damage test shows is between 176 and 186 steps.
        Play.Steps("1 c1s=1", "200");
        Assert.Equal(2, Game.turnNumber);
        Assert.True(Player(2).enabled);
        Assert.False(Player(1).enabled);
        Assert.Same(Play.Find("Player2"), Play.Get<CameraController>("CameraController").trackee);
        Play.Steps("1 c1s=1", "200");
        // With two players the turn number goes from 2 back to 1.
        Assert.Equal(1, Game.turnNumber);
        Assert.True(Player(1).enabled);
    }

    [Fact]
    public void StickMovesAndTurnsThePlayerWithTheWalkAnimation()
    {
        Play.Scene("ship");
        Play.Steps("2", "61 " + North);
        Transform player = Play.Find("Player1").transform;
        Assert.Equal(3f, player.position.z, 1);
        Assert.Equal(0f, player.position.x, 1);
        Assert.Equal("Walk", Play.Get<Animation>("Player1").playing);
        // A 0.05 stick deflection stops the walk animation and leaves the position unchanged, so
        // input this small counts as no movement.
        Play.Steps("1 c1x=0.05 c1y=-0.05", "10 c1x=0.05 c1y=-0.05");
        Assert.False(Play.Get<Animation>("Player1").isPlaying);
        Assert.Equal(3f, player.position.z, 1);
        Play.Steps("1 c1x=1");
        // A full push on x alone turns the player to a yaw of 45.
        Assert.Equal(45f, player.eulerAngles.y, 1);
        Play.Steps("1 Escape=1");
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void ClearRoomOpensItsDoorAndDoorsAdvanceToTheLastRoom()
    {
        Play.Scene("ship");
        Play.Steps("2");
        Transform room1 = Play.Find("FloorP1").transform.Find("Room"), room2 = room1.Find("Room");
        Assert.False(room1.Find("Door_Col").gameObject.activeSelf);
        // Between 1 and 3 of room2's hazards start active. The ready pool holds the rest of 6, so
        // 2 spawned leaves 4 ready.
        int spawned = new[] { "Breach", "Wires", "Fire" }.Count(h => room2.Find(h).gameObject.activeSelf);
        Assert.InRange(spawned, 1, 3);
        Assert.Equal(6 - spawned, Play.Get<Settings>("Settings").GetHazardManager().TotalReadyHazards());
        // After walking east, room1's Door is destroyed, one icon is spent and none of room2's
        // hazards remain active.
        Play.Steps("110 " + East, "1");
        Assert.Null(room1.Find("Door"));
        Assert.Equal(2, Icons());
        Assert.Equal(0, new[] { "Breach", "Wires", "Fire" }.Count(h => room2.Find(h).gameObject.activeSelf));
        Play.Steps("200 " + North);
        Assert.Equal(4, Engine.LoadedLevel);
    }

    [Fact]
    public void WonMiniGameFixesItsHazardAndLostOneEndsTheTurn()
    {
        // The scene is loaded with 7, so the path walked below reaches a fire mini-game first and
        // a wire mini-game after it.
        Play.Scene("ship", 7);
        Play.Steps("2", "261 " + North, "60 " + East, "1", "1 c1i=1", "1");
        Assert.NotNull(GameObject.Find("FireGame"));
        Assert.True(Play.Get<Camera>("MashCamera").enabled);
        Assert.False(Play.Get<Camera>("Main Camera").enabled);
        Assert.Equal(2, Icons());
        Vector3 at = Play.Find("Player1").transform.position;
        Play.Steps("30 " + North);
        // While the mini-game runs, stick input must not move the player.
        Assert.Equal(at, Play.Find("Player1").transform.position);
        ButtonMasherController game = Play.Get<ButtonMasherController>("FireGame");
        // Each pass presses the button the game shows, then waits one step. The loop has no cap,
        // so it relies on the game leaving PLAYING.
        while (game.GetState() == MiniGame.STATE.PLAYING)
        {
            Play.Steps("1 " + Play.ShownButton(game) + "=1", "1");
        }
        Play.Steps("3");
        Assert.Null(GameObject.Find("FireGame"));
        Assert.False(Play.Find("FloorP1").transform.Find("Room").Find("Room").Find("Fire").gameObject.activeSelf);
        Assert.True(Play.Get<Camera>("Main Camera").enabled);
        Assert.False(Play.Get<Camera>("MashCamera").enabled);
        Assert.Equal(1, Play.Logged("RandSideEffect"));
        Play.Steps("10 " + North);
        Assert.NotEqual(at, Play.Find("Player1").transform.position);

        Play.Steps("110 " + West, "1", "1 c1i=1", "1");
        Assert.NotNull(GameObject.Find("WireGame"));
        Assert.True(Play.Get<Camera>("WireCam").enabled);
        // 610 steps without input let the wire game end as LOST. That result must end the turn and
        // remove the game.
        Play.Steps("610");
        Assert.Equal(1, Play.Logged("LOST"));
        Assert.Equal(1, Play.Logged("EndTurn"));
        Assert.Null(GameObject.Find("WireGame"));
    }

    [Fact]
    public void TimerCuttingAMiniGameShortRemovesItAndEndsTheTurnOnce()
    {
        Play.Scene("ship");
        Play.Steps("2", "140 " + North, "1", "1 c1i=1", "1");
        Assert.True(Play.Get<Camera>("BreachCam").enabled);
        // 1700 steps run the turn timer out while the breach game is open. The timer must remove
        // the game, its Welder and its camera, and log EndTurn only once.
        Play.Steps("1700", "200");
        Assert.Equal(2, Game.turnNumber);
        Assert.Null(GameObject.Find("BreachGame"));
        Assert.Null(GameObject.Find("Welder"));
        Assert.False(Play.Get<Camera>("BreachCam").enabled);
        Assert.True(Play.Get<Camera>("Main Camera").enabled);
        Assert.Equal(1, Play.Logged("EndTurn"));
    }

    [Fact]
    public void EndOfTurnDamagesTheShipPerActiveHazardAndPausesBeforeTheNextPlayer()
    {
        Play.Scene("ship");
        Play.Steps("2");
        int active = ActiveOnFloor(1);
        Play.Steps("1 c1s=1", "1");
        // Each active hazard costs 15 health, so 2 active hazards take 180 down to 150.
        Assert.Equal(180 - active * 15, Game.shipHealth);
        Assert.Equal(0, ActiveOnFloor(1));
        Assert.Equal(6, Play.Get<Settings>("Settings").GetHazardManager().TotalReadyHazards());
        Play.Steps("175");
        // 176 steps after the turn ends it is still turn 1, and 10 more start turn 2.
        Assert.Equal(1, Game.turnNumber);
        Play.Steps("10");
        Assert.Equal(2, Game.turnNumber);
        Assert.Equal(1, Play.Logged("EndTurn"));

        // With health forced to 10, ending the next turn loads level 3, not the level 4 reached
        // through the doors.
        Game.shipHealth = 10;
        Play.Steps("1 c1s=1", "200");
        Assert.Equal(3, Engine.LoadedLevel);
    }

    [Fact]
    public void TurnEndedBySpentPointsLeavesTheNextTurnItsFullTime()
    {
        Play.Scene("ship");
        // A single action point means the first door walk spends it and ends the turn without c1s.
        Player(1).DefaultActionPoints = 1;
        Play.Steps("2", "110 " + East, "1", "185");
        Assert.Equal(1, Play.Logged("EndTurn"));
        Assert.Equal(2, Game.turnNumber);
        // Turn 2 is still running after 1770 steps, so its timer started afresh at handover rather
        // than carrying over turn 1's time.
        Play.Steps("1770");
        Assert.Equal(2, Game.turnNumber);
        int health = Game.shipHealth, active = ActiveOnFloor(2);
        // 50 more steps run out turn 2's timer, and 185 cover the pause before player 1.
        Play.Steps("50", "185");
        Assert.Equal(2, Play.Logged("EndTurn"));
        Assert.Equal(health - active * 15, Game.shipHealth);
        Assert.Equal(1, Game.turnNumber);
        Assert.True(Player(1).enabled);
    }
}
