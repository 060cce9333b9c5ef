// Stand-in for the Unity engine (UnityEngine): only the types and members that the game's scripts call,
// and the engine's plain frame loop that the host (example/) drives through Engine: Start, Update,
// coroutines and LateUpdate on the scripts of active objects, 2D triggers, keys and mouse, prefabs,
// and PlayerPrefs in a text file. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);

        public static Color Lerp(Color from, Color to, float t) => new Color(Mathf.Lerp(from.r, to.r, t),
            Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        public static float PingPong(float t, float length)
        {
            float r = t % (2 * length);
            return r <= length ? r : 2 * length - r;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random(Environment.TickCount);

        // The host's seed, so that a run can be repeated.
        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);

        /// <summary>
        /// Never returns max, unlike Unity, whose float Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Input
    {
        internal static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

        public static bool GetKeyDown(string key) => down.Contains(key);

        public static bool GetKeyUp(string key) => up.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in the file "playerprefs.txt" of the folder the program runs in, one "key=value" a line.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> all() => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        /// <summary>
        /// The whole file is rewritten on each SetInt or removing DeleteKey, where Unity writes its
        /// preferences only on Save or when the application quits.
        /// </summary>
        static void save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));

        public static int GetInt(string key, int defaultValue) => all().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            all()[key] = value;
            save();
        }

        public static void DeleteKey(string key)
        {
            if (all().Remove(key)) save();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A copy of the original's object with its children and components, live in the scene at position;
        // the copied fields that pointed into the original point into the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Copy(source, copies);
            // All instance fields not marked NonSerialized are copied, private ones too, unlike
            // Unity, which copies only serialized fields; other objects a field points to are
            // shared rather than copied.
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(pair.Value, pointInto(f.GetValue(pair.Key), copies));
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copies[original];
        }

        static object pointInto(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o) return copies.TryGetValue(o, out Object c) ? c : o;
            if (!(value is Array array)) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(pointInto(copy.GetValue(i), copies), i);
            return copy;
        }

        // Takes an object with its children, or one component, out of the scene.
        public static void Destroy(Object o)
        {
            // Takes effect at once, where Unity destroys the object at the end of the current
            // frame.
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var g = (GameObject)o;
            g.transform.parent = null;
            foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
            GameObject.all.Remove(g);
            g.destroyed = true;
            foreach (Component component in g.components) component.destroyed = true;
        }

        public static Object FindObjectOfType(Type type) => Engine.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, prefab;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)add(new T());

        Component add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                copies[c] = copy.add((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        public bool activeInHierarchy => !destroyed && activeSelf &&
            (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public bool active
        {
            get => activeSelf;
            set => activeSelf = value;
        }

        public void SetActive(bool value) => activeSelf = value;

        public T[] GetComponentsInChildren<T>() where T : Component =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Matches the bare name only; Unity also accepts a path with "/" through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            if (!Engine.Call(components, methodName, args)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
    }

    // Moving a Transform moves its children: each keeps its offset from its parent.
    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        Vector3 offset;

        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Only the parent's position counts: its rotation and localScale do not move or scale
        /// children, unlike in Unity.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? offset : parentTransform.position + offset;
            set => offset = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool started;

        public static void print(object message) => Debug.Log(message);

        // Runs to the first yield; WaitForSeconds then waits in game time, any other yield one frame.
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, routine = routine });
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    // Plays nothing: a sound prints "sound" and the object's name, and lasts a second of game time.
    public class AudioSource : Component
    {
        float end;

        public bool isPlaying => Time.time < end;

        public void Play()
        {
            end = Time.time + 1;
            Debug.Log("sound " + name);
        }
    }

    // A box of size around the object's position.
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Overlaps(Collider2D o) =>
            Math.Abs(transform.position.x - o.transform.position.x) * 2 < size.x + o.size.x &&
            Math.Abs(transform.position.y - o.transform.position.y) * 2 < size.y + o.size.y;
    }

    // The host's side of the engine: it marks prefabs, runs the frames and hands on keys and mouse.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float until;
            public int frame;
        }

        const float step = 1f / 60;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // An object that the scene does not run, to be copied with Object.Instantiate.
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            return g;
        }

        public static void Press(string key) => Input.down.Add(key);

        public static void Release(string key) => Input.up.Add(key);

        public static void MouseDown(GameObject g) => mouse(g, "OnMouseDown");

        public static void MouseUp(GameObject g) => mouse(g, "OnMouseUp");

        static void mouse(GameObject g, string method)
        {
            if (g.activeInHierarchy) Call(g.components, method, new object[0]);
        }

        internal static List<T> Live<T>() where T : Component =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static bool alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        // One frame of 1/60 s of real time.
        public static void Frame()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += step;
            var behaviours = Live<MonoBehaviour>();
            // Of the event methods Unity calls, this loop runs only Start, Update and LateUpdate,
            // plus coroutines; Awake, OnEnable, OnDisable and FixedUpdate never run in this stub.
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                if (alive(b)) Call(new[] { b }, "Start", new object[0]);
            }
            triggers();
            foreach (MonoBehaviour b in behaviours) if (alive(b)) Call(new[] { b }, "Update", new object[0]);
            var waiting = routines.ToList();
            routines.Clear();
            foreach (Routine r in waiting.Where(r => alive(r.owner)))
            {
                if (r.frame < frame && Time.time >= r.until) Step(r);
                else routines.Add(r);
            }
            foreach (MonoBehaviour b in behaviours) if (alive(b)) Call(new[] { b }, "LateUpdate", new object[0]);
            Input.down.Clear();
            Input.up.Clear();
        }

        // When two active colliders begin to overlap, each object's scripts get OnTriggerEnter2D with the other.
        static void triggers()
        {
            // Any two overlapping colliders trigger, without the Rigidbody2D or isTrigger setting
            // that Unity requires, and no OnTriggerExit2D or OnTriggerStay2D is ever sent.
            var colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach ((Collider2D a, Collider2D b) in now.Where(p => !touching.Contains(p)))
            {
                if (a.gameObject.activeInHierarchy) Call(a.gameObject.components, "OnTriggerEnter2D", new object[] { b });
                if (b.gameObject.activeInHierarchy) Call(b.gameObject.components, "OnTriggerEnter2D", new object[] { a });
            }
            touching = now;
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
                return;
            }
            r.until = Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        // Calls the method of that name, whatever its access, on each script that has it; an exception is
        // written out and the frame goes on. False when no script has it.
        internal static bool Call(IEnumerable<Component> components, string name, object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                Type type = b.GetType();
                if (!methods.TryGetValue((type, name), out MethodInfo m))
                    methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m == null || b.destroyed) continue;
                found = true;
                try
                {
                    m.Invoke(b, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
            }
            return found;
        }
    }
}
