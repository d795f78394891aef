// Stand-in for the Unity engine: scene loading without scene files, not the engine itself.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// Loading destroys every object not kept by DontDestroyOnLoad and raises sceneLoaded, where the
    /// host builds the new scene's objects.
    /// </summary>
    public static class SceneManager
    {
        static int active;
        static AsyncOperation pending;
        static int pendingIndex;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new() { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            foreach (GameObject o in Engine.objects.Where(o => !o.keptOnLoad).ToList()) Engine.Remove(o);
            active = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene(), mode);
        }

        /// <summary>Progress rises by 0.3 a frame up to 0.9, and the scene loads on the frame after.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            pendingIndex = sceneBuildIndex;
            return pending = new AsyncOperation();
        }

        internal static void Tick()
        {
            if (pending == null) return;
            if (pending.progress < 0.9f)
            {
                pending.progress = Math.Min(0.9f, pending.progress + 0.3f);
                return;
            }
            AsyncOperation done = pending;
            pending = null;
            LoadScene(pendingIndex);
            done.progress = 1f;
            done.isDone = true;
        }

        internal static void Reset()
        {
            active = 0;
            pending = null;
            sceneLoaded = null;
        }
    }
}
