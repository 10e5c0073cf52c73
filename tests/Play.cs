using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs typed steps, as the start reads them from stdin, and finds what the scene holds.
/// </summary>
public static class Play
{
    public static void Scene(string scene, int seed = 1)
    {
        Engine.Print = line => { };
        Scenes.Build(scene, seed);
    }

    public static void Steps(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects().First(g => g.name == name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The mashing game's button whose sprite is shown.
    /// </summary>
    public static string ShownButton(ButtonMasherController game)
    {
        Sprite shown = Get<UnityEngine.UI.Image>("ButtonImage").sprite;
        return game.ButtonNames[System.Array.IndexOf(Get<ButtonDisplay>("ButtonDisplayer").ButtonSprites, shown)];
    }

    public static int Logged(string line)
    {
        return Engine.Log.Count(l => l == line);
    }
}
