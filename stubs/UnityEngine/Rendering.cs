// Stand-in for the Unity engine: cameras, lights, animators, settings and logging as stored state, not the engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Light : Behaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        public void Emit(int count) => particleCount += count;
    }

    /// <summary>Parameters only, no clips: an animation event is a public method that the host calls.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        readonly Dictionary<string, int> ints = new();

        /// <summary>
        /// The trigger stays true until SetBool or Rebind clears it, unlike Unity, where a
        /// transition that uses a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => bools[name] = true;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.GetValueOrDefault(name);

        public void Rebind()
        {
            bools.Clear();
            ints.Clear();
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogDensity;
    }

    public struct RefreshRate
    {
        public double value;
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public RefreshRate refreshRateRatio;
    }

    public static class Screen
    {
        public static Resolution[] resolutions = Array.Empty<Resolution>();
        public static Resolution currentResolution;
        public static bool fullScreen;

        /// <summary>
        /// Takes effect at once, unlike Unity, which switches the resolution when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution.width = width;
            currentResolution.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            resolutions = Array.Empty<Resolution>();
            currentResolution = default;
            fullScreen = false;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;

        internal static void Reset() => level = vSyncCount = 0;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only sets the flag, unlike Unity, where Quit closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;

        internal static void Reset()
        {
            targetFrameRate = -1;
            quitRequested = false;
        }
    }

    public static class Debug
    {
        public static readonly List<string> logs = new();
        public static readonly List<string> errors = new();

        public static void Log(object message) => logs.Add(message?.ToString());
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }

        public static void LogError(object message)
        {
            errors.Add(message?.ToString());
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception) => LogError(exception);

        internal static void Reset()
        {
            logs.Clear();
            errors.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }
}
