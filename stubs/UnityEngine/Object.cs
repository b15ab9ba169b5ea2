// Stand-in for the Unity engine (not Unity's code): the scene's objects, their components and the
// frame that runs their scripts, as far as the scripts in src/ and the example use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal float destroyAt = float.PositiveInfinity;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            ((GameObject)original).Copy(position, rotation);

        /// <summary>Destroys obj at the end of the frame, or once t more seconds of game time pass.</summary>
        public static void Destroy(Object obj, float t = 0) =>
            obj.destroyAt = Math.Min(obj.destroyAt, Scene.time + t);

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Scene.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.GetComponent<Renderer>();

        /// <summary>The copy that Instantiate gives a clone: fields copied, arrays not shared.</summary>
        internal virtual Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (field.GetValue(copy) is Array array) field.SetValue(copy, array.Clone());
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }

        /// <summary>Calls the script's own method of that name, if it has one, as Unity does.</summary>
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public Animation animation => GetComponent<Animation>();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Scene.Live().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Scene.Live().FirstOrDefault(o => o.tag == tag);

        /// <summary>Calls the method on each script of this object; none need have it.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray()) script.Call(methodName);
        }

        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var own = component.Copy();
                own.gameObject = copy;
                copy.components.Add(own);
            }
            return copy;
        }
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver = 1,
    }

    /// <summary>The player loop: runs frames over the scene's objects.</summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float time;

        internal static IEnumerable<GameObject> Live(IEnumerable<GameObject> among = null) => (among ?? objects).Where(o => o.activeSelf);

        /// <summary>Empties the scene between runs.</summary>
        public static void Clear()
        {
            foreach (var obj in objects) obj.destroyed = true;
            objects.Clear();
        }

        /// <summary>
        /// One frame of step seconds: Awake and Start for scripts not started yet, then Update, then the
        /// animations advance, then what is due is destroyed. Objects made during it start next frame.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            var present = objects.ToArray();
            foreach (var script in Scripts(present).Where(s => !s.started).ToArray())
            {
                script.started = true;
                script.Call("Awake");
                script.Call("Start");
            }
            foreach (var script in Scripts(present).Where(s => s.started)) script.Call("Update");
            foreach (var animation in Live(present).SelectMany(o => o.components.OfType<Animation>()))
                animation.Advance(Time.deltaTime);
            foreach (var obj in objects.Where(o => o.destroyAt <= time).ToArray()) DestroyNow(obj);
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject[] present) => Live(present).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static void DestroyNow(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (var child in obj.transform.children.ToArray()) DestroyNow(child.gameObject);
        }
    }
}
