// A stand-in for the Unity engine: game objects, their components and transforms, scripts,
// coroutines, cloning and destroying.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original) => Clone(original);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Clone(original);
            clone.transform.localPosition = position;
            clone.transform.angle = 0;
            return clone;
        }

        /// <summary>Takes the object out of the scene at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        /// <summary>
        /// Clones the whole hierarchy. Public fields are copied; those that point into the original
        /// hierarchy are pointed at the clones, all others are kept.
        /// </summary>
        static GameObject Clone(GameObject original)
        {
            var clones = new Dictionary<object, object>();
            var copy = Copy(original, null, clones);
            copy.name = original.name + "(Clone)";
            foreach (var pair in clones)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var value = field.GetValue(pair.Key);
                    field.SetValue(pair.Value, value != null && clones.TryGetValue(value, out var clone) ? clone : value);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> clones)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.angle = original.transform.angle;
            clones[original] = copy;
            clones[original.transform] = copy.transform;
            foreach (var component in original.components)
                clones[component] = copy.AddComponent(component.GetType());
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, clones);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object stands at the root of the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf &&
            (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T GetComponentInChildren<T>() where T : Component
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Position, z rotation and scale against the parent. A negative scale.x mirrors the children.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float angle;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        /// <summary>Hangs this under parent, or at the scene's root for null; local values stay.</summary>
        public void SetParent(Transform parent)
        {
            if (this.parent == null) Engine.roots.Remove(gameObject);
            else this.parent.children.Remove(this);
            this.parent = parent;
            if (parent == null) Engine.roots.Add(gameObject);
            else parent.children.Add(this);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Vector3 localEulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

        float worldAngle => angle + (parent == null ? 0 : parent.worldAngle);

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + Turn(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
            return parent == null ? local : parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var local = Turn((parent == null ? p : parent.InverseTransformPoint(p)) - localPosition, -angle);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        /// <summary>Moves along this object's own axes, which its rotation turns and its scale does not.</summary>
        public void Translate(Vector3 translation) => position += Turn(translation, worldAngle);

        public void Rotate(Vector3 eulers) => angle += eulers.z;

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float cos = System.MathF.Cos(degrees * Mathf.Deg2Rad), sin = System.MathF.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(cos * v.x - sin * v.y, sin * v.x + cos * v.y, v.z);
        }
    }

    /// <summary>
    /// A script. Awake, Start (before its first Update), Update, FixedUpdate and OnTriggerEnter are
    /// found by name and called only while its object is active.
    /// </summary>
    public class MonoBehaviour : Component
    {
        bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal void Begin()
        {
            if (!awake) { awake = true; Send("Awake"); }
            if (!started) { started = true; Send("Start"); }
        }

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(this, args);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Plays no animation, so the parameters it is given go nowhere.</summary>
    public class Animator : Component
    {
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
    }
}
