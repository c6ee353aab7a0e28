// Stands in for Unity's engine, which can't run here: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members that the game's scripts and the example use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = NextId();
        internal bool destroyed;
        string ownName;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        internal static int NextId() { return ++lastId; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.Alive; }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return id; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        // Removed at the end of the frame in which the delay has run out.
        public static void Destroy(Object obj, float t) { if (obj) Host.pending.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            // The copies keep the original names, while Unity appends "(Clone)" to the name of the
            // root copy.
            GameObject copy = source.Clone(null, map);
            // A script's references into the copied hierarchy point at the copies, as in Unity.
            foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>())
                foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    object value = f.GetValue(m);
                    Object[] items = value as Object[];
                    if (items != null)
                    {
                        Array copies = (Array)items.Clone();
                        for (var i = 0; i < items.Length; ++i) copies.SetValue(Copied(map, items[i]), i);
                        f.SetValue(m, copies);
                    }
                    else if (value is Object) f.SetValue(m, Copied(map, (Object)value));
                }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The root copy is always activated here, while Unity gives the clone the original's
            // active state.
            copy.SetActive(true);
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }

        static Object Copied(Dictionary<Object, Object> map, Object o)
        {
            Object copy;
            return !ReferenceEquals(o, null) && map.TryGetValue(o, out copy) ? copy : o;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// The name is compared whole; Unity's Find also accepts a path with "/" separators.
        /// </summary>
        public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            map[this] = copy;
            map[transform] = copy.transform;
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component c in components.Skip(1))
            {
                Component k = (Component)c.Copy();
                k.id = NextId();
                k.gameObject = copy;
                MonoBehaviour m = k as MonoBehaviour;
                if (m != null) m.awoken = m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Alive { get { return !destroyed && gameObject; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public Component GetComponentInChildren(Type type)
        {
            Component c = GetComponent(type);
            foreach (Transform child in transform.children)
                if (!c && child.gameObject.activeInHierarchy) c = child.GetComponentInChildren(type);
            return c;
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            // options is ignored, where Unity with RequireReceiver reports an error when no
            // receiver is found.
            for (Transform t = transform; t != null; t = t.parent) Host.Send(t.gameObject, methodName, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs to the first yield at once; null then waits a frame and WaitForSeconds scaled time.
        public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, body = routine }); }

        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Routine { owner = this, method = methodName, due = Time.time + time }); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Vector3 euler;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value.normalized : Quaternion.Inverse(parent.rotation) * value.normalized; }
        }

        // Gives back the angles last set through it.
        public Vector3 eulerAngles { get { return euler; } set { rotation = Quaternion.Euler(value); euler = value; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // Keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// Only direct children are searched, by exact name; Unity's lookup also accepts a path.
        /// </summary>
        public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void DetachChildren() { foreach (Transform child in children.ToArray()) child.parent = null; }
    }
}
