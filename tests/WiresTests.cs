/*
 * Tests the wire puzzle scene. One test checks that starting it picks three distinct ports, gives
 * them the three colours and moves ports, labels and icons into place. The others drag cords with
 * the mouse to check the win and lose rules. Drag turns positions on the puzzle's plane into mouse
 * coordinates, so the tests name spots on the puzzle instead of pixels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WiresTests
{
    /// <summary>
    /// Indexed by colour code minus one, so code 1 is red, 2 blue and 3 green.
    /// </summary>
    static readonly string[] Colours = { "red", "blue", "green" };

    /// <summary>
    /// Drags a cord from one spot on the puzzle's plane to another with the mouse.
    /// </summary>
    static void Drag(float fromX, float fromY, float toX, float toY)
    {
        // One plane unit is 50 pixels, and the plane point (-10, 5) sits at (400, 300). For
        // example, (-5, 2) maps to (650, 150) and (-15, 2) maps to (150, 150).
        Play.Steps(string.Format("1 mouse0=1 mouse={0},{1}", 400 + (fromX + 10) * 50, 300 + (fromY - 5) * 50),
            string.Format("1 mouse0=1 mouse={0},{1}", 400 + (toX + 10) * 50, 300 + (toY - 5) * 50), "1");
    }

    [Fact]
    public void StartColoursThreeDistinctPortsAndPlacesThem()
    {
        // Seeds 1 to 5 give different picks, and each pick must keep the same rules.
        for (int seed = 1; seed <= 5; seed++)
        {
            Play.Scene("wires", seed);
            Play.Steps("1");
            global puzzle = Play.Get<global>("WirePuzzle");
            int[] chosen = { puzzle.numberone, puzzle.numbertwo, puzzle.numberthree };
            int[] codes = { puzzle.firstColor, puzzle.secondColor, puzzle.thirdColor };
            Assert.Equal(3, chosen.Distinct().Count());
            Assert.Equal(new[] { 1, 2, 3 }, codes.OrderBy(c => c));
            for (int n = 1; n <= 10; n++)
            {
                int i = System.Array.IndexOf(chosen, n);
                string colour = Play.Get<Colorthing>("Port" + n).color;
                // A port that was not chosen keeps no colour and stays at (-20, n, 5).
                if (i < 0)
                {
                    Assert.Null(colour);
                    Assert.Equal(new Vector3(-20, n, 5), Play.Find("Port" + n).transform.position);
                    continue;
                }
                Assert.Equal(Colours[codes[i] - 1], colour);
                Assert.Equal(new Vector3(-15, n, -3), Play.Find("Port" + n).transform.position);
                // A label's height depends only on its colour: 6 for red, 1 for blue, 3 for green.
                Assert.Equal(new Vector3(-11, colour == "red" ? 6 : colour == "blue" ? 1 : 3, -14), Play.Find("Label" + n).transform.position);
                Assert.Equal(new Vector3(-15, n, -6), Play.Find("Icon" + n).transform.position);
            }
            // Apart from lines starting with "Minigame", starting the puzzle writes exactly 13 log
            // lines.
            Assert.Equal(13, Engine.Log.Count(l => !l.StartsWith("Minigame")));
        }
    }

    [Fact]
    public void AllThreeCordsInTheirPortsWinOnlyAfterTheThird()
    {
        Play.Scene("wires");
        Play.Steps("1");
        global puzzle = Play.Get<global>("WirePuzzle");
        Drag(-5, 2, -15, 2);
        Drag(-5, 5, -15, 5);
        Assert.True(puzzle.red.plugged && puzzle.blue.plugged);
        Assert.Equal(MiniGame.STATE.PLAYING, puzzle.GetState());
        // Only the third correct cord, into port 3, moves the state to WON.
        Drag(-5, 8, -15, 3);
        Assert.Equal(MiniGame.STATE.WON, puzzle.GetState());
        Assert.Equal(1, Play.Logged("MinigameCurrentState: WON"));
    }

    [Fact]
    public void ACordInAPortOfAnotherColourLosesAtOnce()
    {
        Play.Scene("wires");
        Play.Steps("1");
        global puzzle = Play.Get<global>("WirePuzzle");
        // Red into port 3 is a wrong port, which marks the cord incorrect and loses straight away.
        Drag(-5, 2, -15, 3);
        Assert.False(puzzle.red.correct);
        Assert.Equal(MiniGame.STATE.LOST, puzzle.GetState());
    }
}
