// Stand-in for the Unity engine, not the engine: objects, components and the scene, with only the
// members that the scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones original with its components and children, active, at position.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, null, position, rotation);
        }

        /// <summary>Clones original under parent, taking original's position as local to parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Engine.Clone(original, parent, original.transform.local, original.transform.rotation);
        }

        /// <summary>Removes a GameObject, or just a component, t seconds of game time from now, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Destroy(obj, t);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Live<T>();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool destroyed;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        internal bool live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.live);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)Engine.Add(this, new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.live && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (t.GetComponent<T>() is T found) return found;
            }
            return default;
        }

        /// <summary>Calls methodName on every MonoBehaviour of this object; logs an error when none has it.</summary>
        public void SendMessage(string methodName)
        {
            if (!Engine.Send(gameObject, methodName)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal Vector3 local;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; internal set; }

        /// <summary>The world position: a child keeps its offset from its parent.</summary>
        public Vector3 position
        {
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public Vector3 forward => rotation.forward;

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent = newParent;
            position = world;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs routine up to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>A circle: two colliders touch when their centres are no further apart than their radii added.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
