// Stand-in for the Unity engine, which no registry serves: time, input, the application, scenes and
// the engine's own side (Engine), with which a host steps frames and delivers contacts. Not Unity:
// it has no physics, so the host says when two objects meet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> pending = new List<(Object, float)>();

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(o => o.activeSelf).ToList();
        }

        internal static void Call(Component component, string methodName, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>
        /// One frame: Start once for each new script of an active object, then Update for every
        /// active one, then each Rigidbody2D moves by its velocity, then due destroys take effect.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scripts = Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.gameObject.activeSelf))
            {
                Call(script, "Update");
            }
            foreach (var body in objects.SelectMany(o => o.components).OfType<Rigidbody2D>())
            {
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            foreach (var (obj, due) in pending.Where(p => p.due <= Time.time).ToList())
            {
                pending.Remove((obj, due));
                if (obj is GameObject gameObject && objects.Remove(gameObject))
                {
                    gameObject.destroyed = true;
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
            }
            Input.keysDown.Clear();
            Input.mouseButtonsDown.Clear();
        }

        /// <summary>
        /// Delivers a contact to both objects, as Unity's physics would: OnCollisionEnter2D gets a
        /// Collision2D, trigger messages get the other object's Collider2D.
        /// </summary>
        public static void Contact(string message, GameObject a, GameObject b)
        {
            bool collision = message.StartsWith("OnCollision");
            a.SendMessage(message, collision ? new Collision2D(b) : b.GetComponent<Collider2D>());
            b.SendMessage(message, collision ? new Collision2D(a) : a.GetComponent<Collider2D>());
        }

        /// <summary>
        /// Takes the object out of the scene, as a prefab: no frames, not found, only instantiated.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// Sets an inspector field, [SerializeField] private ones included, as a scene would.
        /// </summary>
        public static void SetField(Component component, string field, object value)
        {
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }

        /// <summary>
        /// Empties the scene and clears time, input and what was asked of the engine.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            pending.Clear();
            Time.time = Time.deltaTime = 0f;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.keysDown.Clear();
            Input.mouseButtonsDown.Clear();
            Input.mousePosition = new Vector3(0f, 0f, 0f);
            Application.quitRequested = false;
            Cursor.texture = null;
            SceneManagement.SceneManager.requested = -1;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The host sets the input; keys and buttons pressed this frame are cleared after each step.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    }

    public enum KeyCode { Escape, W }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static Texture2D texture { get; internal set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Keeps the build index asked for; loading the scene is the host's part.
    /// </summary>
    public static class SceneManager
    {
        public static int requested = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            requested = sceneBuildIndex;
        }
    }
}
