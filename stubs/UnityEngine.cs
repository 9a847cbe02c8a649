// Stand-in for the Unity engine: objects, components, the MonoBehaviour lifecycle and the frame
// step. Plain .NET, no rendering; it behaves as Unity does where the game's scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        /// <summary> A component's name is its object's. </summary>
        public string name
        {
            get { return this is Component c && !(c.gameObject is null) ? c.gameObject.name : objectName; }
            set { if (this is Component c && !(c.gameObject is null)) c.gameObject.name = value; else objectName = value; }
        }

        // Unity's equality: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        /// <summary>
        /// Gives only the name, where Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, true); }

        /// <summary> Copies the whole hierarchy with each component's serialized fields; a field that
        /// pointed into the original points at the copy's matching object. </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            foreach (var pair in map)
                if (pair.Key is Component c)
                    CopyFields(c, pair.Value, c.GetType(), map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            if (!Engine.loading) Engine.Awaken(copy.Hierarchy());
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { layer = source.layer, activeSelf = source.activeSelf };
            map[source] = copy;
            foreach (var c in source.components)
            {
                Component made = c is Transform ? copy.AddComponent(c.GetType()) : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) copy.Attach(made);
                map[c] = made;
            }
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (; type != null && type != typeof(Object); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value != null && value.GetType().IsSerializable && !value.GetType().IsPrimitive && !(value is string) && !value.GetType().IsEnum)
            {
                var copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            return value;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // A zero delay destroys at once here, so the object already compares equal to null on
            // the caller's next line; Unity defers every Destroy to the end of the current frame.
            if (t > 0f) Engine.delayed.Add((Time.time + t, obj));
            else DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                var all = go.Hierarchy().ToList();
                foreach (var c in all.SelectMany(g => g.components).OfType<MonoBehaviour>()) Engine.Disable(c, true);
                go.transform.SetParent(null, true);
                foreach (var g in all) { g.destroyed = true; Engine.objects.Remove(g); foreach (var c in g.components) c.destroyed = true; }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Engine.Disable(mb, true);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        /// <summary> Active scene objects only: prefabs and inactive objects are not found. </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.objects.ToList())
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.Root().gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep, prefab;
        public int layer;
        /// <summary>
        /// A plain writable field here: assigning it skips the Awake, OnEnable and OnDisable calls
        /// that SetActive makes, whereas Unity's activeSelf is read-only.
        /// </summary>
        public bool activeSelf = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Hierarchy()) yield return g;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (Engine.loading || prefab) return;
            if (value) Engine.Awaken(Hierarchy());
            else foreach (var c in Hierarchy().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) Engine.Disable(c, false);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary> A Transform type replaces the object's transform (as a RectTransform does in Unity). </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                t.localPosition = transform.localPosition;
                t.localRotation = transform.localRotation;
                t.SetParent(transform.parent, false);
                foreach (var child in transform.children.ToList()) child.SetParent(t, false);
                transform.SetParent(null, false);
                components.Remove(transform);
                c.gameObject = this;
                components.Insert(0, c);
                transform = t;
                return c;
            }
            Attach(c);
            if (!Engine.loading && !prefab && c is MonoBehaviour mb) Engine.Awaken(new[] { mb });
            return c;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Only a flag here: setting it calls neither OnEnable nor OnDisable, and the frame step
        /// goes by enabledNow, so a behaviour switched off this way still gets Update; in Unity,
        /// setting enabled does both.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enabledNow, started;
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only constructs the object, while Unity's CreateInstance also calls its Awake and
        /// OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (newParent != null && newParent.gameObject.prefab) Engine.MakePrefab(gameObject);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        internal Transform Root() { return parent == null ? this : parent.Root(); }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    /// <summary> The stand-in's own part: scene objects, lifecycle calls and the frame step. </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(float time, Object obj)> delayed = new List<(float, Object)>();
        internal static bool loading;
        internal static KeyCode keyDown;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary> Takes a hierarchy the start built out of the scene: a prefab gets no lifecycle
        /// calls and is not found by FindObjectOfType. </summary>
        public static GameObject MakePrefab(GameObject root)
        {
            foreach (var g in root.Hierarchy()) { g.prefab = true; objects.Remove(g); }
            return root;
        }

        /// <summary> The active scene objects so named, in the order they were made. </summary>
        public static IEnumerable<GameObject> FindAll(string name)
        {
            return objects.Where(g => g.name == name && g.activeInHierarchy).ToList();
        }

        /// <summary> One frame: advances Time by step, runs Start once and then Update on active objects. </summary>
        public static void Frame(float step, KeyCode key = KeyCode.None)
        {
            keyDown = key;
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += step;
            foreach (var d in delayed.Where(d => d.time <= Time.time).ToList()) { delayed.Remove(d); Object.Destroy(d.obj); }
            var live = objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().ToList();
            foreach (var mb in live.Where(m => !m.started && Runs(m))) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in live.Where(Runs)) Call(mb, "Update");
            keyDown = KeyCode.None;
        }

        /// <summary> Runs frames for that many seconds. </summary>
        public static void Wait(float seconds, float step = 0.1f)
        {
            for (float t = 0; t < seconds - 0.0001f; t += step) Frame(step);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabledNow && mb.gameObject.activeInHierarchy; }

        internal static void Awaken(IEnumerable<GameObject> gos) { Awaken(gos.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>()); }

        internal static void Awaken(IEnumerable<MonoBehaviour> list)
        {
            foreach (var mb in list.ToList())
            {
                if (mb.destroyed || mb.gameObject.prefab || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                if (!mb.enabledNow && mb.enabled && !mb.destroyed) { mb.enabledNow = true; Call(mb, "OnEnable"); }
            }
        }

        internal static void Disable(MonoBehaviour mb, bool destroying)
        {
            if (mb.enabledNow && (destroying || !mb.gameObject.activeInHierarchy)) { mb.enabledNow = false; Call(mb, "OnDisable"); }
            if (destroying && mb.awoken) Call(mb, "OnDestroy");
        }

        /// <summary> Finds a lifecycle method by name whatever its access; an exception is logged, as Unity does. </summary>
        static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (var t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            try { m?.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.Log("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException); }
        }

        internal static void LoadScene(Action build)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Object.DestroyImmediate(go);
            int first = objects.Count;
            loading = true;
            try { build(); }
            finally { loading = false; }
            Awaken(objects.Skip(first));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, U }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values that scripts may overwrite; Unity reports the real screen size.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Empty unless a script sets them; Unity reads these from the project's player settings
        /// and does not let them be assigned.
        /// </summary>
        public static string companyName = "", productName = "", bundleIdentifier = "";
        /// <summary>
        /// Only prints the address, where Unity opens it with the platform's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    /// <summary> Kept in the file at path, so progress survives a restart. </summary>
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        public static string path { get { return file; } set { file = value; values = null; } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (System.IO.File.Exists(file))
                        foreach (var line in System.IO.File.ReadAllLines(file))
                        {
                            int eq = line.LastIndexOf('=');
                            if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        /// <summary>
        /// Rewrites the whole file on every call, and only ints are kept; Unity holds changes in
        /// memory until Save or quitting, and also stores floats and strings.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() { System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }
    }

    /// <summary> Sign-in service stand-in: nobody is ever signed in. </summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public class LocalUser
        {
            public bool authenticated;
            public void Authenticate(Action<bool> callback) { callback(false); }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary> Prints what it plays. </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { Console.WriteLine("Sound: " + clip.name + (loop ? " (looped)" : "")); }
        public void PlayOneShot(AudioClip sound, float volume) { Console.WriteLine("Sound: " + sound.name + " at volume " + volume); }
    }
}
