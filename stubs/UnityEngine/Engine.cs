// A plain stand-in for the Unity engine (no rendering, no physics): the host's loop that calls
// the scripts' messages and runs what they scheduled. Not a Unity API; the host drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(float due, MonoBehaviour owner, bool coroutine, Action run)> pending = new List<(float, MonoBehaviour, bool, Action)>();

        /// <summary>
        /// One frame: loads a scene that was asked for, then Awake and Start (once each), Update
        /// and LateUpdate of the enabled scripts on active objects, then what is due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            if (SceneManager.requested != null)
                SceneManager.Load();
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (!Application.isPlaying)
                return;
            foreach (var b in Live().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Live())
                Call(b, "Update");
            foreach (var b in Live())
                Call(b, "LateUpdate");
            var due = pending.Where(p => p.due <= Time.time).ToList();
            pending.RemoveAll(due.Contains);
            foreach (var p in due.Where(p => p.owner == null || (p.owner && (!p.coroutine || p.owner.gameObject.activeInHierarchy))))
                p.run();
        }

        /// <summary>
        /// Clears the scene, the schedule, the saved values and the time, for a new run.
        /// </summary>
        public static void Reset()
        {
            SceneManager.Reset();
            Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            Application.isPlaying = true;
        }

        internal static void Clear()
        {
            foreach (var o in objects.ToList())
                o.Remove();
            pending.Clear();
        }

        internal static void Schedule(float delay, MonoBehaviour owner, bool coroutine, Action run) =>
            pending.Add((Time.time + delay, owner, coroutine, run));

        static List<MonoBehaviour> Live() =>
            behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();

        /// <summary>
        /// Calls a script's message by name, private or public, with the value when it takes one.
        /// </summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
        }

        internal static void Step(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule((routine.Current as WaitForSeconds)?.seconds ?? 0, owner, true, () => Step(owner, routine));
        }
    }
}
