// Stand-in for the Unity engine (UnityEngine): the object model (Object, GameObject, Transform,
// components), holding only what the game's scripts, the example and the tests call. Not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's operator also gives false for a destroyed object; this one only tests for null.
    /// </summary>
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) => o != null;

        // copies a GameObject with its children and components, named "name(Clone)"
        public static T Instantiate<T>(T original) where T : Object
        {
            Engine.building++;
            var clone = ((GameObject)(Object)original).Clone();
            Engine.building--;
            clone.name += "(Clone)";
            Engine.Refresh(clone);
            return (T)(Object)clone;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = Instantiate((GameObject)original);
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            return clone;
        }

        // only components are destroyed in this game (a finished tween)
        public static void Destroy(Object o)
        {
            // A component is removed at once and a GameObject passed here stays in the scene,
            // while Unity destroys either one at the end of the frame.
            if (o is Component c) c.gameObject.components.Remove(c);
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public override string ToString() => GetType().Name;

        // the copy on a clone of its object; a script's Awake, OnEnable and Start run again there
        internal Component CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            if (c is MonoBehaviour m) m.awoken = m.started = m.live = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // awoken: Awake ran; started: Start ran; live: OnEnable ran and OnDisable has not
        internal bool awoken, started, live;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        // calls the method by name on each script of this object, private ones too
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }

        // this object and all below it, depth first
        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

        internal GameObject Clone()
        {
            var g = new GameObject(name) { tag = tag, active = active };
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            foreach (var c in components) g.components.Add(c.CopyTo(g));
            foreach (var child in transform.children) child.gameObject.Clone().transform.SetParent(g.transform);
            return g;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// This adds only the parent's world position and ignores its rotation and scale, which
        /// Unity's world position takes into account.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // keeps the world position, as Unity does by default
        public void SetParent(Transform p)
        {
            var world = position;
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = p;
            if (p == null) Engine.roots.Add(gameObject); else p.children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }
    }

    public class RectTransform : Transform { }
}
