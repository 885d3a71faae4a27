// Stand-in for the Unity engine, not the engine: the player loop that runs the scene's frames, and
// the engine's time, log, application and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Does the engine's part: Engine.Step runs one frame.</summary>
    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Runs one frame of seconds of game time (times Time.timeScale): Start where it is due,
        /// Update, the coroutines whose wait is over, LateUpdate, OnTriggerEnter2D for colliders
        /// that came to touch, then the removals that are due.
        /// </summary>
        public static void Step(float seconds)
        {
            // Unlike Unity, which sends OnTriggerEnter2D from its physics step before Update, and
            // only when one collider is a trigger and a Rigidbody2D is involved, this stub tests
            // every pair of live circles after LateUpdate.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = Live<MonoBehaviour>();
            var waiting = routines.ToArray();
            Start(behaviours);
            foreach (var b in behaviours.Where(b => b.gameObject.live)) Call(b, "Update");
            foreach (var r in waiting.Where(r => Time.time >= r.resumeAt))
            {
                routines.Remove(r);
                if (r.owner.gameObject.live) StartCoroutine(r.owner, r.routine);
            }
            foreach (var b in behaviours.Where(b => b.gameObject.live)) Call(b, "LateUpdate");

            // What came into the scene during this frame starts before its first trigger.
            Start(Live<MonoBehaviour>());
            var colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (Vector2.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching = now;

            foreach (var obj in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                doomed.Remove(obj);
                if (obj is Component c) c.gameObject.components.Remove(c);
                else Remove((GameObject)obj);
            }
        }

        static void Start(MonoBehaviour[] behaviours)
        {
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static T[] Live<T>() where T : Component
        {
            return scene.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        internal static Component Add(GameObject gameObject, Component component)
        {
            component.gameObject = gameObject;
            gameObject.components.Add(component);
            Call(component, "Awake");
            return component;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Destroy(Object obj, float t)
        {
            float at = Time.time + t;
            doomed[obj] = doomed.TryGetValue(obj, out float earlier) ? Math.Min(earlier, at) : at;
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            scene.Remove(gameObject);
            foreach (var child in scene.Where(o => o.transform.parent == gameObject.transform).ToList()) Remove(child);
        }

        internal static void Clear()
        {
            foreach (var o in scene) o.destroyed = true;
            scene.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
        }

        internal static GameObject Clone(GameObject original, Transform parent, Vector3 local, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original, parent, map);
            clone.name += "(Clone)";
            clone.activeSelf = true;
            clone.transform.local = local;
            clone.transform.rotation = rotation;
            // References into the original's own hierarchy are pointed at the clone's.
            foreach (var b in map.Values.OfType<MonoBehaviour>())
            {
                for (var type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(Members))
                    {
                        var value = field.GetValue(b);
                        if (value is Object o && map.TryGetValue(o, out var mapped)) field.SetValue(b, mapped);
                        if (value is Object[] list)
                        {
                            var copy = (Object[])list.Clone();
                            for (int i = 0; i < copy.Length; i++)
                            {
                                if (copy[i] != null && map.TryGetValue(copy[i], out var item)) copy[i] = item;
                            }
                            field.SetValue(b, copy);
                        }
                    }
                }
            }
            foreach (var b in map.Values.OfType<MonoBehaviour>()) Call(b, "Awake");
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.local = original.transform.local;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var c = component.Copy();
                c.gameObject = copy;
                if (c is MonoBehaviour b) b.started = false;
                copy.components.Add(c);
                map[component] = c;
            }
            foreach (var child in scene.Where(o => o.transform.parent == original.transform).ToList()) Copy(child, copy.transform, map);
            return copy;
        }

        /// <summary>Calls method on each MonoBehaviour of gameObject that has it; true when any had it.</summary>
        internal static bool Send(GameObject gameObject, string method, params object[] args)
        {
            bool received = false;
            foreach (var b in gameObject.components.OfType<MonoBehaviour>().ToArray()) received |= Call(b, method, args);
            return received;
        }

        /// <summary>Calls a script's method of that name, whatever its access; an exception is logged, as the engine does.</summary>
        static bool Call(Component target, string method, params object[] args)
        {
            for (var type = target.GetType(); type != typeof(Component); type = type.BaseType)
            {
                var m = type.GetMethod(method, Members);
                if (m == null || m.GetParameters().Length != args.Length) continue;
                try
                {
                    m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return true;
            }
            return false;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// This only raises quitting and the process keeps running, whereas a Unity player exits
        /// and the Editor ignores Quit.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Empties the scene and makes sceneName the active scene's name.</summary>
        public static void LoadScene(string sceneName)
        {
            // The scene is emptied at once here, whereas Unity finishes loading a scene in the
            // next frame.
            Engine.Clear();
            active = new Scene { name = sceneName };
        }
    }
}
