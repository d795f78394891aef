using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world in a temporary folder, and fails if a script logged an error.
/// </summary>
public abstract class World : IDisposable
{
    readonly string home = Directory.GetCurrentDirectory();

    protected World()
    {
        Engine.Reset();
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
    }

    /// <summary>Runs one frame with these keys held.</summary>
    protected static void Frame(params KeyCode[] keys)
    {
        Input.Hold(keys);
        Engine.Step(1f / 60f);
    }

    /// <summary>Runs frames of a tenth of a second for this long.</summary>
    protected static void Wait(float seconds, params KeyCode[] keys)
    {
        for (float t = 0; t < seconds - 1e-4f; t += 0.1f)
        {
            Input.Hold(keys);
            Engine.Step(0.1f);
        }
    }

    protected static T Make<T>(string name = "Object") where T : Component => GameplayScene.Make<T>(name);

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Assert.Empty(Debug.errors);
    }
}
