// Stand-in for Unity's engine (UnityEngine.dll): objects, components, the transform hierarchy and
// Instantiate/Destroy. Nothing is drawn; the objects keep what the scripts set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        public override string ToString() => name;

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        // Destroyed at the end of the frame, as Unity does.
        public static void Destroy(Object obj)
        {
            if (obj) Scene.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);
        public static Object Instantiate(Object original) => Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object =>
            Scene.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            copy.Awaken();
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component made;
                if (c is Transform) { made = copy.transform; if (c is RectTransform && !(made is RectTransform)) made = copy.AddRawComponent(typeof(RectTransform)); }
                else made = copy.AddRawComponent(c.GetType());
                map[c] = made;
            }
            var t = copy.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localEuler = source.transform.localEuler;
            t.localScale = source.transform.localScale;
            if (parent != null) t.SetParentRaw(parent);
            foreach (Transform child in source.transform.children.ToList())
                CopyTree(child.gameObject, t, map);
            return copy;
        }

        static readonly HashSet<string> skip = new HashSet<string> { "gameObjectRef", "destroyed", "objectName", "awoken", "started", "coroutines", "children", "parentRef", "enabledFlag" };

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (skip.Contains(f.Name) || f.IsInitOnly) continue;
                    // A script copies what Unity serializes: its public fields.
                    if (script && t.Assembly != typeof(Object).Assembly && (f.IsNotSerialized || !f.IsPublic))
                        continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o != null && map.TryGetValue(o, out var m) ? m : value;
            if (value is System.Array a && (typeof(Object).IsAssignableFrom(a.GetType().GetElementType())))
            {
                var copy = (System.Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is System.Array arr) return arr.Clone();
            if (value is Animator.Parameters p) return p.Copy();
            // Any other value is assigned by reference, so the copy shares the same instance with
            // the original. This includes a List or an instance of a plain serializable class.
            // Unity's Instantiate instead gives the copy its own instance.
            return value;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
                    Scene.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledFlag && gameObject.activeInHierarchy;
    }

    public enum Space { World, Self }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool prefab;
        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag not
        /// defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddRawComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Scene.objects.Add(this);
            foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was == activeInHierarchy) return;
            if (value) Awaken();
            else foreach (GameObject g in Tree())
                    foreach (var mb in g.components.OfType<MonoBehaviour>().Where(m => m.enabledFlag && m.awoken).ToList())
                    {
                        mb.StopAllCoroutines();
                        Scene.Send(mb, "OnDisable");
                    }
        }

        // Awake and OnEnable for the scripts of this tree that are active, as Unity does when an
        // object appears or is activated (deferred while the host builds a scene).
        internal void Awaken()
        {
            if (Scene.building || prefab || !activeInHierarchy) return;
            var scripts = Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var mb in scripts)
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.awoken) { mb.awoken = true; Scene.Send(mb, "Awake"); }
                if (mb.enabledFlag && mb.gameObject.activeInHierarchy) Scene.Send(mb, "OnEnable");
            }
        }

        // A prefab is an asset: it stays out of the scene and only its copies run.
        internal void MakePrefab()
        {
            foreach (GameObject g in Tree()) { g.prefab = true; Scene.objects.Remove(g); }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform c in transform.children.ToList())
                foreach (GameObject g in c.gameObject.Tree()) yield return g;
        }

        internal Component AddRawComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            if (c is Transform t)
            {
                if (transform != null)
                {
                    t.CopyFrom(transform);
                    components[components.IndexOf(transform)] = t;
                    foreach (Transform child in transform.children) child.parentRef = t;
                }
                else components.Add(t);
                transform = t;
                return t;
            }
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && transform is RectTransform) return transform;
            Component c = AddRawComponent(type);
            if (c is MonoBehaviour mb && !Scene.building && !prefab && activeInHierarchy)
            {
                mb.awoken = true;
                Scene.Send(mb, "Awake");
                if (mb.enabledFlag) Scene.Send(mb, "OnEnable");
            }
            if (c is EventSystems.EventSystem es) EventSystems.EventSystem.current = es;
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().FirstOrDefault();


        // Calls the named method on every script of this object, starting a coroutine where it
        // returns IEnumerator.
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no script implements is ignored without a word. Unity's
            // SendMessage, with its default option, logs an error that the message has no
            // receiver.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) Scene.Send(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/');
                foreach (var root in Scene.objects.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Scene.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Scene.objects.FirstOrDefault(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Scene.objects.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localEuler;
        public Vector3 localScale = Vector3.one;

        internal static float Normalize(double angle)
        {
            double a = angle % 360.0;
            if (a < 0) a += 360.0;
            if (a >= 359.99995) a = 0;
            return (float)a;
        }

        internal void CopyFrom(Transform t)
        {
            localPositionValue = t.localPositionValue; localRotationValue = t.localRotationValue;
            localEuler = t.localEuler; localScale = t.localScale; parentRef = t.parentRef;
            children.AddRange(t.children);
            if (parentRef != null) parentRef.children[parentRef.children.IndexOf(t)] = this;
        }

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }

        public Quaternion localRotation
        {
            get => localRotationValue;
            set { localRotationValue = value; localEuler = value.eulerAngles; }
        }

        public Vector3 localEulerAngles
        {
            get => localEuler;
            set
            {
                localEuler = new Vector3(Normalize(value.x), Normalize(value.y), Normalize(value.z));
                localRotationValue = Quaternion.Euler(value);
            }
        }

        public Transform parent
        {
            get => parentRef;
            set
            {
                // Keeps the world position, rotation and scale, as Unity's parent setter does.
                Vector3 p = position, s = lossyScale; Quaternion r = rotation; Vector3 e = eulerAngles;
                SetParentRaw(value);
                position = p;
                if (value == null) { localRotationValue = r; localEuler = e; }
                else rotation = r;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
            }
        }

        public void SetParent(Transform p) => parent = p;
        public void SetParent(Transform p, bool worldPositionStays) { if (worldPositionStays) parent = p; else SetParentRaw(p); }

        internal void SetParentRaw(Transform value)
        {
            parentRef?.children.Remove(this);
            parentRef = value;
            value?.children.Add(this);
            if (value != null && value.gameObject.prefab) gameObject.MakePrefab();
        }

        public Transform root => parentRef == null ? this : parentRef.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 lossyScale => parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale);

        public Vector3 position
        {
            get => parentRef == null ? localPositionValue : parentRef.TransformPoint(localPositionValue);
            set => localPositionValue = parentRef == null ? value : parentRef.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentRef == null ? localRotationValue : parentRef.rotation * localRotationValue;
            set => localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value;
        }

        // Reads back what was set (normalised to [0, 360)) when nothing above rotates it.
        public Vector3 eulerAngles
        {
            get => parentRef == null ? localEuler : rotation.eulerAngles;
            set
            {
                if (parentRef == null) localEulerAngles = value;
                else rotation = Quaternion.Euler(value);
            }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public void Translate(Vector3 v, Space space = Space.Self) =>
            position += space == Space.World ? v : rotation * v;

        public void Rotate(float x, float y, float z, Space space = Space.Self)
        {
            if (space == Space.Self && x == 0 && z == 0 && localEuler.x == 0 && localEuler.z == 0)
                localEulerAngles = new Vector3(0, localEuler.y + y, 0);
            else if (space == Space.Self) localRotation = localRotationValue * Quaternion.Euler(x, y, z);
            else rotation = Quaternion.Euler(x, y, z) * rotation;
        }
    }

    /// <summary>
    /// Only sizeDelta is kept. There are no anchors, pivot or layout, unlike Unity's RectTransform.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
