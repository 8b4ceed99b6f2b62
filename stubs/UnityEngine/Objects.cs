// Stand-in for the Unity engine, not its code: game objects, their components and the scripts' base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);

        /// <summary>A copy of a game object and of each of its components, in the scene and awake at once.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a game object can be copied here, and the rotation argument is ignored. Unity
            // also accepts a component, cloning its whole object, and gives the copy that
            // rotation.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            foreach (var behaviour in copy.Behaviours())
                Host.Awake(behaviour);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.destroying.Add((GameObject)obj);

        /// <summary>
        /// A component gives an invalid cast here, whereas Unity keeps that component's game object
        /// across level loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new();
        internal bool kept, gone;

        /// <summary>A new object in the scene; Host.Prefab makes one outside it.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Host.Scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// An object with no such method raises no error in this stub. Unity by default logs one,
        /// because SendMessage requires a receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in Behaviours())
                Host.Send(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Host.Scene.Find(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene.Where(g => g.tag == tag).ToArray();

        internal List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public Renderer renderer => gameObject.renderer;

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.Run(this, routine);

        /// <summary>Calls the named method after time seconds of game time, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Invoke { owner = this, method = methodName, due = Host.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

        public static void print(object message) => Console.WriteLine(message);
    }

    sealed class Invoke
    {
        public MonoBehaviour owner;
        public string method;
        public double due;
        public float rate;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wake;   // game time it waits for, or -1 for the next frame
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity alone moves the body here, with no gravity. A Unity Rigidbody falls by default.
        /// </summary>
        public Vector3 velocity;

        public Vector3 position { get => transform.position; set => transform.position = value; }
    }

    /// <summary>An axis-aligned box of the given size around its object's position; its contacts are triggers.</summary>
    public class Collider : Component
    {
        public Vector3 size = new(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 apart = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
            return Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = material.Copy();
            return copy;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        internal Material Copy() => (Material)MemberwiseClone();
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    /// <summary>Looks straight down from its position with a 60 degree vertical field of view; screen up is world +z.</summary>
    public class Camera : Component
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * position.z * MathF.Tan(MathF.PI / 6) / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * unitsPerPixel, eye.y - position.z,
                eye.z + (position.y - Screen.height / 2f) * unitsPerPixel);
        }
    }

    /// <summary>Nothing is heard: Play only marks the clip as playing.</summary>
    public class AudioSource : Component
    {
        /// <summary>
        /// playOnAwake is false by default and nothing plays on awake in this stub. In Unity it
        /// defaults to true, and the clip starts when the source awakes.
        /// </summary>
        public bool playOnAwake, loop, isPlaying;
        public AudioClip clip;

        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }

    public class GUIStyle { }
}
