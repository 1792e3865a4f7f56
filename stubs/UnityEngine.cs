// Stand-in for the Unity engine: objects, transforms, a fixed-step loop, coroutines, box collisions, scenes and UI values, with no renderer or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
    public enum Space { World, Self }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => N.Length();
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
        public static Vector3 operator -(Vector3 a) => From(-a.N);
        public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);
        public static Vector3 operator *(float d, Vector3 a) => From(a.N * d);
        public static Vector3 operator /(Vector3 a, float d) => From(a.N / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Angle(Vector3 a, Vector3 b) => (float)(Math.Acos(Math.Clamp(Num.Vector3.Dot(a.normalized.N, b.normalized.N), -1, 1)) * 180 / Math.PI);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public static Vector3 Scale(Vector3 a, Vector3 b) => From(a.N * b.N);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        const float Rad = (float)(Math.PI / 180);
        public float x, y, z, w;
        public static Quaternion identity => From(Num.Quaternion.Identity);
        public static Quaternion Euler(float x, float y, float z) => From(Num.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public static Quaternion AngleAxis(float angle, Vector3 axis) => From(Num.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Rad));
        public static Quaternion Inverse(Quaternion q) => From(Num.Quaternion.Inverse(q.N));
        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.N * b.N);
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.N, q.N));
        Num.Quaternion N => new Num.Quaternion(x, y, z, w);
        static Quaternion From(Num.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        static int count;
        [NonSerialized] internal readonly int id = ++count;
        [NonSerialized] internal bool destroyed;
        public string name;
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Clones by copying every instance field not marked NonSerialized, private ones included,
        /// and remapping references into the copy; only arrays and lists get new containers. Unity
        /// copies only serialized fields, deep-copies serializable classes and calls Awake on the
        /// clone, which never happens here.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null) => Engine.Clone(original, parent);
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add((GameObject)target);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => transform.parent == null ? !prefab : transform.parent.gameObject.inScene;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnDisable or OnEnable on the object's
        /// behaviours, and no such message is sent in this stub.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        /// <summary>
        /// Reaches only the object's MonoBehaviours, passes no argument and does nothing when no
        /// method matches, while Unity by default logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName) => Engine.Send(this, methodName);
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.inScene);

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Register(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool started;
        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine handle; only WaitForSeconds
        /// delays a resume here, and any other yielded value, a nested enumerator included, just
        /// waits for the next step.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        public Transform parent { get => parentTransform; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                localScale = Vector3.From(s.N / (value == null ? Vector3.one : value.lossyScale).N);
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            var p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Vector3.From((Quaternion.Inverse(localRotation) * (p - localPosition)).N / localScale.N);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers, Space relativeTo) => rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);

        public void LookAt(Vector3 worldPosition)
        {
            var d = (worldPosition - position).normalized;
            rotation = Quaternion.Euler((float)(-Math.Asin(d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class TrailRenderer : Component
    {
        public Color startColor, endColor;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Writes the clip name and volume to the console instead of playing a sound as Unity does.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"♪ {clip.name} {volumeScale}");
    }

    // The host's side of the engine: it steps the world 0.02 s of game time at a time.
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        internal static double now;
        internal static bool stepping;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<BoxCollider> colliders = new List<BoxCollider>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Tween> tweens = new List<Tween>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public double at; }
        class Tween { public Object target; public float duration, elapsed; public Action<float> apply; }

        public static GameObject Prefab(GameObject original)
        {
            original.prefab = true;
            return original;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FixedStep); i > 0; i--)
            {
                Step();
            }
        }

        public static void Step()
        {
            stepping = true;
            float dt = Time.deltaTime = FixedStep * Time.timeScale;
            foreach (var b in behaviours.ToArray())
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            if (dt > 0)
            {
                foreach (var b in behaviours.ToArray())
                {
                    if (b.started && Live(b))
                    {
                        // Start and FixedUpdate are the only messages the step loop sends; Unity
                        // also calls Awake, OnEnable, Update and LateUpdate, which behaviours
                        // never receive here.
                        Send(b, "FixedUpdate");
                    }
                }
                now += dt;
                Collide();
            }
            foreach (var c in coroutines.ToArray())
            {
                if (!Live(c.owner) || now >= c.at - 1e-6)
                {
                    coroutines.Remove(c);
                    Resume(c);
                }
            }
            foreach (var t in tweens.ToArray())
            {
                if (t.target is object && t.target == null)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += dt;
                float p = t.duration <= 0 || t.elapsed / t.duration > 0.9999f ? 1 : t.elapsed / t.duration;
                t.apply(p);
                if (p == 1)
                {
                    tweens.Remove(t);
                }
            }
            foreach (var d in destroys.ToArray())
            {
                if (now >= d.at - 1e-6)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            stepping = false;
            SceneManagement.SceneManager.LoadPending();
        }

        internal static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.inScene;

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
            }
            else if (c is BoxCollider box)
            {
                colliders.Add(box);
            }
        }

        internal static void Resume(Coroutine c)
        {
            if (Live(c.owner) && c.routine.MoveNext())
            {
                c.at = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                coroutines.Add(c);
            }
        }

        internal static void AddTween(Object target, float duration, Action<float> apply) => tweens.Add(new Tween { target = target, duration = duration, apply = apply });

        internal static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                Send(b, message, args);
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                messages[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
        }

        /// <summary>
        /// Treats each box as axis-aligned, centred on the position and sized by size times lossy
        /// scale, ignoring rotation; it needs no Rigidbody and sends only OnCollisionEnter when a
        /// pair starts to overlap. Unity tests oriented colliders, needs a Rigidbody for collision
        /// messages and also sends OnCollisionStay and OnCollisionExit.
        /// </summary>
        static void Collide()
        {
            var boxes = colliders.Where(c => !c.destroyed && c.gameObject.activeInHierarchy && c.gameObject.inScene).Select(c =>
            {
                var s = c.transform.lossyScale;
                var p = c.transform.position;
                var half = Vector3.Scale(c.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) / 2;
                return (c, min: p - half, max: p + half);
            }).OrderBy(e => e.min.x).ToArray();
            var current = new HashSet<(BoxCollider, BoxCollider)>();
            var begun = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                var a = boxes[i];
                for (int j = i + 1; j < boxes.Length && boxes[j].min.x < a.max.x; j++)
                {
                    var b = boxes[j];
                    if (a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)
                    {
                        var pair = a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c);
                        current.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            begun.Add(pair);
                        }
                    }
                }
            }
            touching = current;
            foreach (var (a, b) in begun)
            {
                Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject Copy(GameObject o)
            {
                var n = new GameObject(o.name) { tag = o.tag };
                n.SetActive(o.activeSelf);
                map[o] = n;
                map[o.transform] = n.transform;
                foreach (var c in o.components.Skip(1))
                {
                    map[c] = n.Add((Component)Activator.CreateInstance(c.GetType(), true));
                }
                for (int i = 0; i < o.transform.childCount; i++)
                {
                    Copy(o.transform.GetChild(i).gameObject);
                }
                return n;
            }
            var root = Copy(original);
            map.Remove(original);
            foreach (var (o, n) in map.Where(e => e.Key is Component).ToArray())
            {
                for (var t = o.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.Attributes.HasFlag(FieldAttributes.NotSerialized))
                        {
                            f.SetValue(n, Remap(f.GetValue(o), f.FieldType, map));
                        }
                    }
                }
            }
            root.name = original.name + "(Clone)";
            root.transform.SetParent(parent, false);
            return root;
        }

        static object Remap(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out var copy) ? copy : o;
            }
            if (type.IsArray && value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), type.GetElementType(), map), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value ?? copy)
                {
                    copy.Add(Remap(item, type.GetGenericArguments()[0], map));
                }
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object target, float t)
        {
            if (target is object)
            {
                destroys.Add((target, now + t));
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)target;
            while (g.transform.childCount > 0)
            {
                DestroyNow(g.transform.GetChild(0).gameObject);
            }
            g.transform.SetParent(null, false);
            foreach (var component in g.components)
            {
                component.destroyed = true;
            }
            objects.Remove(g);
            kept.Remove(g);
        }

        internal static void Unload()
        {
            foreach (var g in objects.ToArray())
            {
                if (g.transform.parent == null && !kept.Contains(g))
                {
                    DestroyNow(g);
                }
            }
            touching.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static void Register(string name, Action build) => builders[name] = build;
        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Loads at once when called outside a step, and otherwise at the end of the current step,
        /// by running the builder registered under the name, which throws if there is none; Unity
        /// loads on the next frame and logs an error for a scene it cannot load.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.stepping)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            active.name = pending;
            pending = null;
            Engine.Unload();
            builders[active.name]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Slider : Component
    {
        float current;
        /// <summary>
        /// Clamps to a fixed 0 to 1; Unity clamps to minValue and maxValue, which only default to
        /// those values.
        /// </summary>
        public float value { get => current; set => current = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
