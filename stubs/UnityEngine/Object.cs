// Stand-in for Unity's object model (UnityEngine.Object, GameObject, components): not Unity, only
// the plain behaviour that the game's scripts rely on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] string objectName;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // Unity's "fake null": a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This marks the root even when target is a child object; Unity applies
            // DontDestroyOnLoad only to root objects and warns about any other.
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T) found.Add(go as T);
                foreach (Component c in go.components)
                {
                    if (c is T && !c.destroyed) found.Add(c as T);
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isActive = true;
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] internal bool keptOnLoad;
        [NonSerialized] internal int layer;
        [NonSerialized] internal long order;
        [NonSerialized] readonly Transform ownTransform;
        string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }

        internal GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, so casting any transform to RectTransform
            // succeeds; in Unity only UI objects have one, and the rest have a plain Transform.
            ownTransform = new RectTransform();
            ownTransform.go = this;
            components.Add(ownTransform);
            Engine.Register(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return tagName; } set { tagName = value; } }
        public bool activeSelf { get { return isActive; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parentTransform)
                {
                    if (!t.go.isActive) return false;
                }
                return true;
            }
        }

        internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

        public void SetActive(bool value)
        {
            if (isActive == value) return;
            isActive = value;
            if (value) Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Engine.Attach(this, c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed) found.Add((T)(object)c);
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // As in Unity, inactive objects are skipped unless includeInactive is true.
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        internal T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) CollectInChildren(ownTransform, found, includeInactive);
            return found.ToArray();
        }

        static void CollectInChildren<T>(Transform t, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !t.go.isActive) return;
            found.AddRange(t.go.GetComponents<T>());
            foreach (Transform child in t.children.ToArray()) CollectInChildren(child, found, includeInactive);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                // Only whole names match here; Unity's GameObject.Find also reads a name that
                // contains slashes as a path down the hierarchy.
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Any tag string is accepted, and an unknown tag just gives an empty array; Unity throws
        /// when the tag is not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            }
            return found.ToArray();
        }
    }
}
