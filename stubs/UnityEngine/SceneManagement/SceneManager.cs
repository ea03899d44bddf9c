// A plain stand-in for the Unity engine (no rendering, no physics): scenes are numbered in the
// order they are first loaded, and the host builds their objects on sceneLoaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<string> names = new List<string>();
        internal static string requested;
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// The scene loads at the start of the next Engine.Frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => requested = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void Load()
        {
            Engine.Clear();
            if (!names.Contains(requested))
                names.Add(requested);
            active = new Scene { name = requested, buildIndex = names.IndexOf(requested) };
            requested = null;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            (requested, active, sceneLoaded) = (null, default, null);
            names.Clear();
        }
    }
}
