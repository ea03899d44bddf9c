// A plain stand-in for the Unity engine (no rendering, no physics): data holders for the
// components that the scripts set, and the engine's static services.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    public enum RigidbodyConstraints { None, FreezeRotation, FreezeAll }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// A contact with another object, made by the host.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other) => gameObject = other;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        /// <summary>
        /// There is no browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>
        /// Unity closes the player; this stub only clears isPlaying, so Engine.Frame then calls no
        /// script messages.
        /// </summary>
        public static void Quit() => isPlaying = false;

        /// <summary>
        /// Indexes count scenes in the order this run first loaded them, not Unity's build
        /// settings; an index not yet loaded throws.
        /// </summary>
        public static void LoadLevel(int index) => SceneManager.LoadSceneAsync(SceneManager.names[index]);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Unity adds the required component along with the script; this stub ignores the argument.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
