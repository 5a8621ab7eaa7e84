// Stand-in for Unity's scene graph: Object, GameObject, Component, Transform, MonoBehaviour.
// Only the members that src/ calls; the player loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool Alive => !destroyed;
        // Unity's test of an object: false for null or destroyed.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.Alive;
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroys.Add((obj, Time.time + t));
        }
        // Kept through scene loads; as in Unity, this holds for root objects only.
        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            // Copies keep the original's names, where Unity adds "(Clone)" to the root copy, so a
            // copy of "DT" is also found as "DT" until it is renamed.
            GameObject copy = Clone(src, map, null);
            // Fields that point into the copied tree point at the copy.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to)) f.SetValue(c, to);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }
        static GameObject Clone(GameObject s, Dictionary<Object, Object> map, Transform parent)
        {
            var g = new GameObject(s.name, parent == null) { tag = s.tag };
            g.activeSelf = s.activeSelf;
            map[s] = g;
            map[s.transform] = g.transform;
            if (parent != null) g.transform.Attach(parent);
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            foreach (var c in s.components.Where(c => !(c is Transform)))
            {
                // Components are copied field by field, so a list or other reference that is not
                // remapped below stays shared with the original, and private unserialized fields
                // are copied too; Unity serializes and rebuilds them, resetting the unserialized
                // ones.
                var n = (Component)c.Copy();
                n.gameObject = g;
                if (n is MonoBehaviour mb) mb.started = false;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in s.transform.children) Clone(ch.gameObject, map, g.transform);
            return g;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeSelf;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Host.roots.Add(transform);
        }
        /// <summary>
        /// Only the flag changes here: no Awake, OnEnable or OnDisable runs, as it would in Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once here; this stub never calls Awake, and Start waits for
            // Host.Frame.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.Where(c => c.Alive).OfType<T>().FirstOrDefault();
        /// <summary>
        /// Searches inactive objects as well, where Unity's form without includeInactive skips
        /// them.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T c = GetComponent<T>();
            foreach (var ch in transform.children)
                if (c == null) c = ch.gameObject.GetComponentInChildren<T>();
            return c;
        }
        // As in Unity, no message reaches an inactive object.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // A method name that no component has is skipped silently here, where Unity by default
            // logs an error.
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && c) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
        // A path "A/B/C" matches C under B under A, wherever A stands; a leading "/" means A is a root.
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var t in Host.Active())
            {
                var p = t;
                int i = parts.Length - 1;
                for (; i >= 0 && p != null && p.name == parts[i]; i--) p = p.parent;
                if (i < 0 && (!rooted || p == null)) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        internal override bool Alive => !destroyed && gameObject.Alive;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Host.invokes.Add((this, m, Time.time + time));
        }
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 d = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Transform parent => _parent;

        // Keeps the world pose.
        public void SetParent(Transform p)
        {
            Vector3 pos = position, sc = lossyScale;
            Quaternion rot = rotation;
            Attach(p);
            position = pos;
            rotation = rot;
            localScale = p == null ? sc : new Vector3(Div(sc.x, p.lossyScale.x), Div(sc.y, p.lossyScale.y), Div(sc.z, p.lossyScale.z));
        }
        internal void Attach(Transform p)
        {
            if (_parent != null) _parent.children.Remove(this); else Host.roots.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this); else Host.roots.Add(this);
        }
        public void Translate(Vector3 t, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * t : t;
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        // Walks down from here; finds inactive children too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                if ((t = t?.children.FirstOrDefault(c => c.name == part && c.Alive)) == null) return null;
            return t;
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
