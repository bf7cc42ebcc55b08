// Stand-in for the Unity engine (UnityEngine): the members that the game's scripts call, with no
// rendering and no physics. The player loop and the host's side of it are in Engine.cs.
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

        public virtual string name { get; set; }

        /// <summary>
        /// Unity delays actual destruction until after the current frame's update loop; here the
        /// object is marked and removed from its list at once, so lookups stop finding it within
        /// the same frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else
                Engine.scene.Remove((GameObject)obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name, private ones too, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage by default reports an error when no behaviour has the method;
            // this one then does nothing.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    Engine.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>A child moves with its parent; rotation and scale do not pass to children.</summary>
    public class Transform : Component
    {
        Vector3 angles;

        public Transform parent { get; set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z));
            set => angles = value;
        }

        public void Rotate(Vector3 eulers) => angles = angles + eulers;

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed object, whereas Unity's Camera.main is the enabled camera tagged MainCamera, or
        /// null if there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();

        /// <summary>The stand-in's screen is measured in world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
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
    }

    public enum KeyCode { Escape }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s here, whereas Unity's deltaTime is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Input
    {
        internal static KeyCode key;
        internal static int keyFrame; // the frame of the current hold, 1 for the first; 0 while no key is held

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode k) => keyFrame > 0 && key == k;

        /// <summary>True only in the frame in which the key goes down.</summary>
        public static bool GetKeyDown(KeyCode k) => keyFrame == 1 && key == k;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The level is loaded at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
