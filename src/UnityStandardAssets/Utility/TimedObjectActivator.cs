/*
 * Runs a configured list of timed actions on GameObjects: Awake walks every entry once and, by its
 * action, either hands the target to Destroy with the delay or starts a coroutine that waits the
 * delay in seconds before activating, deactivating or reloading the current level. All entries
 * start together, so each delay counts from Awake, not from the previous entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour

    {

        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call,
        }

        [System.Serializable]
        public class Entry
        {
            public GameObject target;
            public TimedObjectActivator.Action action;
            /// <summary>
            /// Seconds after Awake when the action fires.
            /// </summary>
            public float delay;
        }

        [System.Serializable]
        public class Entries
        {
            public TimedObjectActivator.Entry[] entries;
        }

        public TimedObjectActivator.Entries entries = new TimedObjectActivator.Entries();

        private void Awake()
        {
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case TimedObjectActivator.Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;
                    case TimedObjectActivator.Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;
                    case TimedObjectActivator.Action.Destroy:
                        // Destroy takes the delay itself, so this case needs no coroutine.
                        Destroy(entry.target, entry.delay);
                        break;
                    case TimedObjectActivator.Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        /// <summary>
        /// Coroutines stop if this object is disabled or destroyed before the delay ends, and the
        /// action then never runs.
        /// </summary>
        private IEnumerator Activate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);

            //Activate the target game object
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);

            //Deactivate the target game object
            entry.target.SetActive(false);
        }


        IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);

            // Reloads the scene that is currently loaded, by its index.
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
