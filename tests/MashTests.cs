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
        int shown = System.Array.IndexOf(Play.Get<ButtonDisplay>("ButtonDisplayer").ButtonSprites, image.sprite);
        Assert.True(image.enabled);
        Assert.Equal(game.ButtonColors[shown], image.color);
        Assert.NotEqual(Vector3.one, image.transform.localScale);
        Play.Steps("36");
        Assert.Equal(Vector3.one, image.transform.localScale);

        Play.Get<EaseLookAtFireController>("Extinguisher").RotateToFireController();
        Play.Steps("31");
        Transform nozzle = Play.Find("Extinguisher").transform;
        Vector3 toFire = (Play.Get<FireControllerScript>("FireSystem").GetCurrentParticlePosition() - nozzle.position).normalized;
        Assert.True(Vector3.Distance(toFire, nozzle.forward) < 1e-4f);
    }
}
