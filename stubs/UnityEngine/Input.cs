// Stand-in for the Unity engine: input that the host sets for each frame, not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Return, Escape, Space,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftControl, Mouse0, Mouse1, Mouse2,
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), before = new();
        static readonly Dictionary<string, float> axes = new();

        /// <summary>For the host: the keys held in the coming frame.</summary>
        public static void Hold(params KeyCode[] keys) => held.UnionWith(keys);

        /// <summary>For the host: an axis value for the coming frame.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static bool anyKey => held.Count > 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        /// <summary>A set axis, else the default keys of Unity's input manager for Horizontal and Vertical.</summary>
        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out float value)) return value;
            return axisName switch
            {
                "Horizontal" => Pair(KeyCode.D, KeyCode.A),
                "Vertical" => Pair(KeyCode.W, KeyCode.S),
                _ => 0f,
            };
        }

        static float Pair(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1f : 0f) - (GetKey(negative) ? 1f : 0f);

        internal static void EndFrame()
        {
            (before, held) = (held, before);
            held.Clear();
            axes.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            before.Clear();
            axes.Clear();
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public enum CursorLockMode { None, Locked, Confined }
}
