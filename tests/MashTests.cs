/*
 * Tests the button-mashing fire minigame through the Play helper. They check the shown button's
 * sprite and colour, the extinguisher turning to the fire, and the bar, foam and sound reacting to
 * each press. They also check fires moving until the game is won, and losing when only wrong
 * buttons are pressed until the countdown runs out. Steps whose string names a button hold it for
 * that many frames. A following plain step releases it, because Input only reports a press when
 * the button was not held the frame before.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MashTests
{
    [Fact]
    public void ButtonShowsInItsColourAndNozzleTurnsToTheFire()
    {
        Play.Scene("mash");
        Play.Steps("1");
        Image image = Play.Get<Image>("ButtonImage");
        ButtonMasherController game = Play.Get<ButtonMasherController>("MashingMiniGame");
        // The index of the shown sprite picks the colour the image is expected to have.
        int shown = System.Array.IndexOf(Play.Get<ButtonDisplay>("ButtonDisplayer").ButtonSprites, image.sprite);
        Assert.True(image.enabled);
        Assert.Equal(game.ButtonColors[shown], image.color);
        // The image starts scaled and settles back to one within 36 frames.
        Assert.NotEqual(Vector3.one, image.transform.localScale);
        Play.Steps("36");
        Assert.Equal(Vector3.one, image.transform.localScale);

        Play.Get<EaseLookAtFireController>("Extinguisher").RotateToFireController();
        Play.Steps("31");
        Transform nozzle = Play.Find("Extinguisher").transform;
        // After 31 frames the nozzle's forward should match the direction to the active fire to
        // within 1e-4.
        Vector3 toFire = (Play.Get<FireControllerScript>("FireSystem").GetCurrentParticlePosition() - nozzle.position).normalized;
        Assert.True(Vector3.Distance(toFire, nozzle.forward) < 1e-4f);
    }

    [Fact]
    public void MashingPutsOutEachFireUntilWon()
    {
        Play.Scene("mash");
        Play.Steps("1");
        ButtonMasherController game = Play.Get<ButtonMasherController>("MashingMiniGame");
        FireControllerScript fire = Play.Get<FireControllerScript>("FireSystem");
        ParticleSystem[] flames = fire.GetComponentsInChildren<ParticleSystem>();
        Play.Steps("1 " + Play.ShownButton(game) + "=1");
        // One held frame of the shown button fills the bar by a quarter; 1.5 for the pitch is what
        // one press is expected to give.
        Assert.Equal(0.25f, Play.Get<Slider>("MashBar").value);
        Assert.Equal(250, Play.Get<ParticleSystem>("Foam").emissionRate);
        Assert.Equal(1.5f, Play.Get<AudioSource>("Extinguisher").pitch);
        Play.Steps("1");
        // The fill colour catches up one frame later, lerping from red to green by the bar's
        // value.
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.25f), Play.Get<Image>("Fill").color);
        Play.Steps("30");
        // Thirty idle frames later the foam has dropped to 30 and the volume to 0.5.
        Assert.Equal(30, Play.Get<ParticleSystem>("Foam").emissionRate);
        Assert.Equal(0.5f, Play.Get<AudioSource>("Extinguisher").volume);

        Text yes = Play.Get<Text>("YesText");
        Button display = Play.Get<Button>("ButtonDisplayer");
        int moves = 0;
        Vector3 at = fire.GetCurrentParticlePosition();
        while (game.GetState() == MiniGame.STATE.PLAYING)
        {
            // Before each press exactly the flame at the current fire position must be burning.
            Assert.Contains(flames, f => f.enableEmission && f.emissionRate > 0 && f.transform.position == fire.GetCurrentParticlePosition());
            Play.Steps("1 " + Play.ShownButton(game) + "=1");
            // A change in the current position counts as the fire moving to a new spot.
            moves += at == fire.GetCurrentParticlePosition() ? 0 : 1;
            at = fire.GetCurrentParticlePosition();
            if (game.GetState() == MiniGame.STATE.PLAYING)
            {
                Play.Steps("1");
            }
        }
        Assert.Equal(MiniGame.STATE.WON, game.GetState());
        // The fire moves after each fire that is put out except the last, so moves ends at
        // FireCount - 1.
        Assert.Equal(game.FireCount - 1, moves);
        Assert.True(yes.enabled);
        Assert.False(display.interactable);
        Assert.All(flames, f => Assert.True(f.emissionRate < game.FireEmissionRate));
        Play.Steps("1");
        Assert.Null(GameObject.Find("MashingMiniGame"));
        Assert.Equal(1, Play.Logged("MinigameCurrentState: WON"));
    }

    [Fact]
    public void OtherButtonsDoNothingAndTheCountdownLoses()
    {
        Play.Scene("mash");
        Play.Steps("1");
        ButtonMasherController game = Play.Get<ButtonMasherController>("MashingMiniGame");
        foreach (string button in game.ButtonNames)
        {
            if (button != Play.ShownButton(game))
            {
                // Each wrong button is held for a frame and then released; the bar must stay at 0.
                Play.Steps("1 " + button + "=1", "1");
            }
        }
        Assert.Equal(0, Play.Get<Slider>("MashBar").value);
        // At a fixed 1/60 second per frame, 60 frames are one second, and the countdown then shows
        // "9".
        Play.Steps("60");
        Assert.Equal("9", Play.Get<Text>("CountDownText").text);
        Play.Steps("530");
        Assert.Equal(MiniGame.STATE.PLAYING, game.GetState());
        // The countdown runs out between 530 and 540 frames later.
        Play.Steps("10");
        Assert.Equal(MiniGame.STATE.LOST, game.GetState());
        Assert.Equal(1, Play.Logged("MinigameCurrentState: LOST"));
    }

    [Fact]
    public void DiscreteFireNeverMovesToTheSpotItIsOn()
    {
        Play.Scene("mash");
        Play.Steps("1");
        FireControllerScript fire = Play.Get<FireControllerScript>("FireSystem");
        for (int i = 0; i < 30; i++)
        {
            Vector3 before = fire.GetCurrentParticlePosition();
            // Asked to move 30 times in a row, the fire must land on a different spot each time.
            fire.ActivateOtherSystemAtRandomPositionAndAngle();
            Assert.NotEqual(before, fire.GetCurrentParticlePosition());
        }
    }
}
