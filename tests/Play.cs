// Builds the scene as the start does and plays command lines on it, as a user types them.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // The console output of building the scene and playing the lines.
    public static string Start(bool gyroscope, params string[] lines)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        return Capture(() => Scene.Build(gyroscope)) + Lines(lines);
    }

    public static string Lines(params string[] lines) => Capture(() => Array.ForEach(lines, Scene.Run));

    private static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string name) => Scene.Find(name);

    // The object's rotation is expected's, within a fraction of a degree.
    public static void Turned(Quaternion expected, string name)
    {
        Quaternion q = Find(name).transform.rotation;
        Assert.True(Math.Abs(q.x * expected.x + q.y * expected.y + q.z * expected.z + q.w * expected.w) > 0.999999f, $"{name} is at {q}, not {expected}");
    }
}
