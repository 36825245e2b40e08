using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels from its typed commands, as a user of the start command does.
/// </summary>
static class Game
{
    public static string Play(int level, params string[] commands)
    {
        Program.Load(level);
        return Then(commands);
    }

    // Returns what the commands printed.
    public static string Then(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Program.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // Whether the last OnGUI pass drew this texture, "button STYLE" or "label TEXT".
    public static bool Shows(string item)
    {
        return Engine.drawn.Any(drawn => drawn.StartsWith(item));
    }

    public static int Count(string output, string line)
    {
        return output.Split('\n').Count(printed => printed.StartsWith(line));
    }
}
