using System;
using System.IO;
using System.Reflection;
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

    /// <summary>A script whose unset engine fields each get an object of their own, as the scene's objects.</summary>
    protected static T Wired<T>(string name = "Object") where T : Component
    {
        T script = Make<T>(name);
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type type = f.FieldType;
            if (f.GetValue(script) != null || type.Assembly != typeof(GameObject).Assembly) continue;
            var owner = new GameObject(f.Name);
            f.SetValue(script, type == typeof(GameObject) ? owner : type == typeof(Transform) ? owner.transform
                : typeof(Component).IsAssignableFrom(type) ? owner.AddComponent(type) : Activator.CreateInstance(type));
        }
        return script;
    }

    /// <summary>Puts the interactable in front of the player, presses E, and moves it away again.</summary>
    protected static void Use(Component interactable)
    {
        interactable.gameObject.layer = GameplayScene.InteractableLayer;
        if (interactable.GetComponent<Collider>() == null) interactable.gameObject.AddComponent<BoxCollider>();
        interactable.transform.position = new Vector3(0, 1.6f, 1);
        Frame(KeyCode.E);
        interactable.transform.position = new Vector3(0, -100, 0);
        Frame();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Assert.Empty(Debug.errors);
    }
}
