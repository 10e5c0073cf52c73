using System;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- SCENE [SEED]. Builds the scene, then runs the steps
/// typed on stdin (see Host.Run) until the input ends or the game loads a level or quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || !Array.Exists(Scenes.Names, n => n == args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- " + string.Join("|", Scenes.Names) + " [SEED]");
            return 2;
        }
        Scenes.Build(args[0], args.Length > 1 ? int.Parse(args[1]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.Run(line))
            {
                break;
            }
        }
        return 0;
    }
}
