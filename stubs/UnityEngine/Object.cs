// Stand-in for the Unity engine: objects, components and the transform hierarchy, with only the
// members that the game's scripts and the host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed or missing object equals null and is false, as in Unity.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>The components of type T on the scene's active objects.</summary>
        internal static IEnumerable<T> InScene<T>() {
            return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
        }

        public static T FindObjectOfType<T>() where T : Object => InScene<T>().FirstOrDefault();

        /// <summary>Destroys a GameObject with its children at once; its Invokes and coroutines stop.</summary>
        public static void Destroy(Object obj) {
            // Unlike Unity, which also takes components and destroys only at the end of the frame,
            // this stub ignores anything but a GameObject and removes it from the scene at once.
            if (!(obj is GameObject go) || !go) return;
            foreach (Transform child in go.transform) Destroy(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            SceneManager.objects.Remove(go);
        }

        /// <summary>Clones a prefab's components into a new scene object named "name(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject prefab = (GameObject)original;
            GameObject clone = new GameObject(prefab.name + "(Clone)");
            // Only the components on the prefab's own object are copied; Unity also clones the
            // prefab's children.
            foreach (Component c in prefab.components.Where(c => !(c is Transform))) {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, switching an object on or off here sends no OnEnable or OnDisable to its
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) {
            return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        /// <summary>Calls the script's method of that name, if it has one, as Unity sends its messages.</summary>
        internal void Send(string message, params object[] args) {
            MethodInfo method = GetType().GetMethod(message, Flags);
            if (method != null) Engine.Guard(() => method.Invoke(this, method.GetParameters().Length == 0 ? null : args));
        }

        public void Invoke(string methodName, float time) {
            Engine.Schedule(this, time, () => Send(methodName));
        }

        public void StartCoroutine(IEnumerator routine) {
            bool more = false;
            Engine.Guard(() => more = routine.MoveNext());
            // Here a coroutine keeps running after its object is deactivated, whereas Unity stops
            // it.
            if (more) Engine.Schedule(this, (routine.Current as WaitForSeconds)?.seconds ?? 0f, () => StartCoroutine(routine));
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Moves its children with it; rotation turns only the object itself.</summary>
    public class Transform : Component, IEnumerable {
        Vector3 localPosition;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        public Vector3 position {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent {
            get => parentTransform;
            set {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 eulerAngles => new Vector3(0, 0, (rotation.z % 360 + 360) % 360);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
