// A stand-in for the Unity engine: the running scene and the frame step, which the host calls
// with the keys held in that frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static int frame;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float time)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
        const float slack = 0.001f;

        /// <summary>Keeps the object out of the running scene, with no messages and no physics, until it is cloned in.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            roots.Remove(gameObject);
            return gameObject;
        }

        /// <summary>Empties the scene and sets the clock and the keys back to the start.</summary>
        public static void Reset()
        {
            frame = 0;
            roots.Clear();
            destroys.Clear();
            waiting.Clear();
            Input.held.Clear();
            Input.before.Clear();
            Physics.Reset();
        }

        /// <summary>
        /// One frame: FixedUpdate, the physics step, Start and Update, the coroutines that are due,
        /// then the destroys that are due and a scene load.
        /// </summary>
        public static void Step(IEnumerable<KeyCode> held)
        {
            SceneManager.LoadPending();
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            frame++;
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            foreach (var (owner, routine, time) in waiting.ToArray())
            {
                bool active = owner.gameObject.activeInHierarchy;
                if (active && time > Time.time + slack) continue;
                waiting.Remove((owner, routine, time));
                if (active) Resume(owner, routine);
            }
            foreach (var (target, time) in destroys.ToArray())
            {
                if (time > Time.time + slack) continue;
                destroys.Remove((target, time));
                if (target.transform.parent == null) roots.Remove(target);
                else target.transform.parent.children.Remove(target.transform);
            }
            SceneManager.LoadPending();
        }

        /// <summary>Runs the coroutine to its next yield and has it wait for that.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Wakes and starts each active script that is not yet, then sends it the message, if any.</summary>
        internal static void Send(string message)
        {
            foreach (var go in Objects())
                foreach (var component in go.components.ToArray())
                    if (component is MonoBehaviour script && go.activeInHierarchy)
                    {
                        script.Begin();
                        if (message != null) script.Send(message);
                    }
        }

        /// <summary>Every active object of the running scene, roots and children.</summary>
        internal static List<GameObject> Objects()
        {
            var found = new List<GameObject>();
            void Add(GameObject go)
            {
                if (!go.activeSelf) return;
                found.Add(go);
                foreach (var child in go.transform.children) Add(child.gameObject);
            }
            roots.ForEach(Add);
            return found;
        }
    }
}
