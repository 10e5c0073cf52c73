/*
 * Checks separate game parts on small scenes or objects built by hand: the endgame timing, the
 * jitter and easing of the Nyet needle, the image effect's checks on its shader and its ownership
 * of its material, the camera rig following Player1, and the mapping from EaseType to easers.
 * Engine.Reset clears the world before each hand-built setup, and Engine.Frame advances one frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
    [Fact]
    public void EndgameExplodesAndBoomsOnceThenLoadsTheFirstLevel()
    {
        Play.Scene("endgame");
        // At 1/60 second a frame, the explosion must not exist at 400 frames (about 6.7 s). It
        // must exist exactly once, with one boom, by 600 frames (10 s), and level 0 must be loaded
        // 20 frames later.
        Play.Steps("400");
        Assert.Null(GameObject.Find("Explosion"));
        Assert.Equal(0, Play.Get<AudioSource>("Endgame").oneShots);
        Play.Steps("200");
        Assert.Single(Engine.Objects(), g => g.name == "Explosion");
        Assert.Equal(1, Play.Get<AudioSource>("Endgame").oneShots);
        Assert.Null(Engine.LoadedLevel);
        Play.Steps("20");
        Assert.Equal(0, Engine.LoadedLevel);
    }

    /// <summary>
    /// Maps an angle from 0 to 360 onto -180 to 180, so that 350 reads as -10.
    /// </summary>
    static float Signed(float angle) { return angle > 180 ? angle - 360 : angle; }

    [Fact]
    public void NyetNeedleJumpsWithinItsBandAndEachEaseEndsOnItsTarget()
    {
        Play.Scene("ship");
        NyetScript nyet = Play.Get<NyetScript>("NyetNeedle");
        Transform needle = nyet.transform;
        nyet.SetNyetValue(0.5f);
        Play.Steps("40");
        // Samples the needle once a frame for 180 frames; it must stay within about 16 degrees and
        // take many different angles.
        float[] angles = Enumerable.Range(0, 180).Select(i => { Play.Steps("1"); return Signed(needle.eulerAngles.z); }).ToArray();
        Assert.All(angles, a => Assert.InRange(a, -16.01f, 16.01f));
        Assert.True(angles.Distinct().Count() > 20);

        // The script and image are turned off so that the jitter no longer moves the needle while
        // the ease below runs.
        Play.Get<Image>("NyetNeedle").enabled = false;
        nyet.enabled = false;
        Play.Steps("40");
        nyet.StartCoroutine(needle.EulerRotateTo(-30f, 0.25f, Ease.QuadOut));
        Play.Steps("7");
        // 0.25 s is 15 frames; after 7 of them QuadOut is partway to -30, and after 16 frames it
        // rests at 330, which is -30.
        Assert.InRange(Signed(needle.eulerAngles.z), -29.9f, -10f);
        Play.Steps("9");
        Assert.Equal(330f, needle.eulerAngles.z, 3);
    }

    class Effect : ImageEffectBase
    {
        public Material Material { get { return material; } }
    }

    static Effect EffectOnCamera(Shader shader)
    {
        Engine.Reset();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        Effect effect = camera.AddComponent<Effect>();
        effect.shader = shader;
        return effect;
    }

    [Fact]
    public void ImageEffectRunsOnlyWithASupportedShaderAndOwnsItsMaterial()
    {
        Effect effect = EffectOnCamera(new Shader());
        SystemInfo.supportsImageEffects = false;
        Engine.Frame();
        Assert.False(effect.enabled);
        foreach (Shader shader in new[] { null, new Shader { isSupported = false } })
        {
            effect = EffectOnCamera(shader);
            Engine.Frame();
            Assert.False(effect.enabled);
        }

        effect = EffectOnCamera(new Shader());
        Engine.Frame();
        Assert.True(effect.enabled);
        Material material = effect.Material;
        Assert.Same(effect.shader, material.shader);
        Assert.Same(material, effect.Material);
        effect.enabled = false;
        // Turning the effect off destroys its material, and a destroyed Object compares equal to
        // null.
        Assert.True(material == null);
    }

    [Fact]
    public void CameraTakesPlayerOneOnceItExistsAndFollowsItWhileActive()
    {
        Engine.Reset();
        GameObject rig = new GameObject("CameraController");
        CameraController follow = rig.AddComponent<CameraController>();
        follow.DefaultCameraHeight = 20;
        follow.DefaultRotationX = 30;
        follow.DefaultRotationY = 90;
        new GameObject("Camera").AddComponent<Camera>().transform.parent = rig.transform;
        Engine.Frame();
        Engine.Frame();
        // Two frames without Player1 leave the rig with nothing to track.
        Assert.Null(follow.trackee);
        GameObject player = new GameObject("Player1");
        player.transform.position = new Vector3(5, 0, 5);
        Engine.Frame();
        Assert.Same(player, follow.trackee);
        Engine.Frame();
        Assert.Equal(player.transform.position, rig.transform.position);
        // With height 20 and pitch 30 degrees, the camera sits 20 / tan 30 ≈ 34.64 units back
        // along x and 20 up.
        Vector3 iso = new Vector3(-20 / Mathf.Tan(30 * Mathf.Deg2Rad), 20, 0);
        Assert.True(Vector3.Distance(iso, rig.GetComponentInChildren<Camera>().transform.localPosition) < 1e-3f);
        player.transform.position = new Vector3(-3, 0, 8);
        Engine.Frame();
        Assert.Equal(player.transform.position, rig.transform.position);
        player.SetActive(false);
        player.transform.position = new Vector3(9, 0, 9);
        Engine.Frame();
        // Once Player1 is inactive the rig stays at its last position and ignores the move.
        Assert.Equal(new Vector3(-3, 0, 8), rig.transform.position);
    }

    [Fact]
    public void EachEaseTypeGivesItsEaserAndAnUnlistedOneGivesLinear()
    {
        Assert.Equal(31, Enum.GetValues(typeof(EaseType)).Length);
        foreach (EaseType type in Enum.GetValues(typeof(EaseType)))
        {
            // Each EaseType name must map to the Ease field of the same name, and an unlisted
            // value like 99 must give Linear.
            Assert.Same(typeof(Ease).GetField(type.ToString()).GetValue(null), Ease.FromType(type));
        }
        Assert.Same(Ease.Linear, Ease.FromType((EaseType)99));
    }
}
