// Stand-in for the Unity engine's core (UnityEngine): objects, components, the host loop, time,
// input, logging and the math types. Plain: it only lets the game's scripts run off Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Copies only the object itself, a shallow member copy unless Copy is overridden, and
            // adds no copy to the scene. Unity instead clones a GameObject or component together
            // with its object and children.
            return (T)original.Copy();
        }

        internal virtual Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Off the engine an asset holds no native memory, so destroying one frees nothing more.
        /// </summary>
        public static void Destroy(Object obj)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public RectTransform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object gets a RectTransform, unlike Unity, where objects outside a UI get a
            // plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (components.All(c => !required.m_Type0.IsInstanceOfType(c)))
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour)
            {
                behaviour.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Awake runs once, then OnEnable, for each behaviour when the object becomes active;
        /// OnDisable when it becomes inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value)
                {
                    behaviour.Enable();
                }
                else
                {
                    behaviour.Call("OnDisable");
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public RectTransform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        /// <summary>
        /// Runs a message method (Start, Update, ...) that the script declares, as Unity does.
        /// </summary>
        internal void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                ((Action)method.CreateDelegate(typeof(Action), this))();
            }
        }
    }

    /// <summary>
    /// Plays Unity's part: runs frames of the loaded scene and unloads it.
    /// </summary>
    public static class Host
    {
        static IEnumerable<T> Active<T>()
        {
            return GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// One frame: every pending Start first, then FixedUpdate and Update of each started
        /// behaviour on an active object, then the animators; Time.time moves on by deltaTime.
        /// </summary>
        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            // FixedUpdate runs once a frame and LateUpdate never, unlike Unity, where FixedUpdate
            // runs as often as its fixed step fits into the frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
                {
                    if (behaviour.started && behaviour.gameObject.activeSelf)
                    {
                        behaviour.Call(message);
                    }
                }
            }
            foreach (Animator animator in Active<Animator>())
            {
                animator.Update(Time.deltaTime);
            }
            Time.time += Time.deltaTime;
        }

        /// <summary>
        /// Unloads the scene: OnDestroy for each behaviour that woke, then time, input and the main
        /// camera start again.
        /// </summary>
        public static void Clear()
        {
            foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (behaviour.awoken)
                {
                    behaviour.Call("OnDestroy");
                }
            }
            GameObject.scene.Clear();
            Time.time = 0;
            Input.keys.Clear();
            Camera.main = null;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Every frame lasts 0.02 s here, unlike Unity, where deltaTime is the measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// Holds a key down or lets it go, as a player would.
        /// </summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            // NextDouble stays below 1, so maxInclusive is never returned, unlike Unity's float
            // Range.
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Mathf
    {
        public static float Ceil(float f)
        {
            return MathF.Ceiling(f);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 look = new Vector3(0, 0, 1);

        /// <summary>
        /// The way the object looks, kept normalized; the object stays upright.
        /// </summary>
        public Vector3 forward
        {
            get => look;
            set { look = value; look.Normalize(); }
        }

        public Vector3 right
        {
            get
            {
                Vector3 side = new Vector3(look.z, 0, -look.x);
                side.Normalize();
                return side;
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax;
        public Vector2 offsetMax;
    }

    public class Camera : Component
    {
        public static Camera main { get; internal set; }

        public Camera()
        {
            // The first Camera made becomes main, whatever its tag, unlike Unity, which takes an
            // enabled camera tagged MainCamera.
            main ??= this;
        }
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);

        public void Normalize()
        {
            float magnitude = MathF.Sqrt(x * x + y * y + z * z);
            if (magnitude > 0)
            {
                this = this * (1 / magnitude);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
    }
}
