// The Unity stand-in's own host side, not Unity's: the build's list of levels, the player loop, and
// the pointer and keys that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>Each level's builder, in build order, as Unity's build settings list the scenes.</summary>
        public static readonly List<Action> Levels = new List<Action>();

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static int? pendingLevel;
        static readonly List<Routine> routines = new List<Routine>();
        static GameObject pressed;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        /// <summary>The objects that are active in the loaded scene.</summary>
        public static IEnumerable<GameObject> Objects => scene.Where(g => g.activeInHierarchy).ToList();

        public static void Load(int level)
        {
            if (level < 0 || level >= Levels.Count)
            {
                Console.WriteLine("error: level " + level + " is not in the build's list of levels");
                return;
            }
            scene.ForEach(g => g.destroyed = true);
            scene.Clear();
            routines.Clear();
            pressed = null;
            Application.loadedLevel = level;
            Levels[level]();
        }

        /// <summary>
        /// Start once for each live behaviour, then the host's input events, then Update, then
        /// coroutines, then a requested load.
        /// </summary>
        public static void Frame(Action events = null)
        {
            List<MonoBehaviour> behaviours = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            events?.Invoke();
            foreach (MonoBehaviour b in behaviours)
                Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.gameObject.destroyed || r.owner.destroyed)
                    routines.Remove(r);
                else if ((r.wait -= FrameTime) <= 0.0001f)
                    Step(r);
            }
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>Holds the key for that many frames, running them.</summary>
        public static void Hold(KeyCode key, int frames)
        {
            Input.key = key;
            for (Input.keyFrame = 1; Input.keyFrame <= frames; Input.keyFrame++)
                Frame();
            Input.keyFrame = 0;
        }

        public static void Press(GameObject target)
        {
            pressed = target;
            Input.mousePosition = target.transform.position;
            target.SendMessage("OnMouseDown");
        }

        public static void MovePointer(Vector3 to)
        {
            Input.mousePosition = to;
            pressed?.SendMessage("OnMouseDrag");
        }

        public static void Release()
        {
            pressed?.SendMessage("OnMouseUp");
            pressed = null;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!Call(() => r.body.MoveNext()))
                routines.Remove(r);
            else
                r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static void Call(MonoBehaviour b, string methodName)
        {
            if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
            {
                MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null)
                    Call(b, method, null);
            }
        }

        internal static void Call(object target, MethodInfo method, object[] args) => Call(() => { method.Invoke(target, args); return true; });

        /// <summary>As Unity does, an exception in a script is printed and the frame goes on.</summary>
        static bool Call(Func<bool> script)
        {
            try
            {
                return script();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine("exception: " + inner.GetType().Name + ": " + inner.Message);
                return false;
            }
        }
    }
}
