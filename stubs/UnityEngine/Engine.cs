// Stand-in for Unity's player loop: holds the loaded scene, runs a frame (Start, Update,
// coroutines, LateUpdate, contacts, OnGUI, then destroys and level loads), and sends the
// messages that Unity sends to scripts. The host hands in the scene builder and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 0.05f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public decimal resumeAt;
            public int readyFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        internal static int pendingLevel = -1;

        /// <summary>Builds the objects of the scene with the given build index.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>Every object of the loaded scene, active or not.</summary>
        public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed); } }

        /// <summary>A new run: empty scene, clock at zero, no saved prefs, the given screen.</summary>
        public static void Reset(int width, int height)
        {
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            touching.Clear();
            pendingLevel = -1;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Screen.width = width;
            Screen.height = height;
            Application.platform = RuntimePlatform.Android;
        }

        public static void LoadLevel(int level)
        {
            foreach (GameObject obj in objects)
                MarkDestroyed(obj);
            objects.Clear();
            routines.Clear();
            touching.Clear();
            Application.loadedLevel = level;
            Time.LevelLoaded();
            SceneBuilder(level);
            StartNew();
            foreach (GameObject obj in objects)
                obj.transform.lastPosition = obj.transform.position;
        }

        public static void Frame()
        {
            frame++;
            Time.Advance(FrameSeconds);
            StartNew();
            Broadcast("Update");
            RunCoroutines();
            Broadcast("LateUpdate");
            Contacts();
            Broadcast("OnGUI");
            Input.EndFrame();
            foreach (Object obj in toDestroy)
                DestroyNow(obj);
            toDestroy.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        /// <summary>Sends a message to every started and enabled script of the scene's active objects.</summary>
        public static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, message);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        // Start once, before the first Update, also for scripts that are added or enabled later.
        static void StartNew()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(b => !b.started && Runs(b)).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        /// <summary>Calls the script's method of that name, if it has one; an exception is printed as in Unity's console.</summary>
        public static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            MethodInfo method;
            if (!methods.TryGetValue((type, message), out method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void RunCoroutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner)
                    routines.Remove(routine);
                else if (frame >= routine.readyFrame && Time.now >= routine.resumeAt)
                    Step(routine);
            }
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.now + (wait == null ? 0 : (decimal)wait.seconds);
            routine.readyFrame = frame + 1;
        }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        // The scripts destroy components only.
        static void DestroyNow(Object obj)
        {
            Component component = (Component)obj;
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }

        static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = true;
            foreach (Component component in obj.components)
                component.destroyed = true;
        }

        internal static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }

        /// <summary>The active colliders of the scene.</summary>
        internal static List<Collider> Colliders()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();
        }

        // Boxes that start to overlap get OnTriggerEnter or OnCollisionEnter; then whatever moved
        // this frame pushes the non-kinematic rigidbodies it overlaps by its own move.
        static void Contacts()
        {
            foreach (GameObject obj in objects)
                obj.transform.lastMove = obj.transform.position - obj.transform.lastPosition;
            List<Collider> colliders = Colliders();
            List<(Collider, Collider)> started = new List<(Collider, Collider)>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (!SameBody(pair.Item1, pair.Item2) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair))
                            started.Add(pair);
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach ((Collider a, Collider b) in started)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendAll(a.gameObject, "OnTriggerEnter", b);
                    SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
                    SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            }
            HashSet<Rigidbody> pushed = new HashSet<Rigidbody>();
            // The messages may have moved or hidden objects, so the colliders are read again, once.
            colliders = Colliders();
            foreach (Collider mover in colliders.Where(c => c.transform.lastMove.magnitude > 0))
                foreach (Collider other in colliders)
                {
                    Rigidbody body = other.rigidbody;
                    if (body && !body.isKinematic && !SameBody(mover, other) && !pushed.Contains(body) && mover.Overlaps(other))
                    {
                        pushed.Add(body);
                        other.transform.position = other.transform.position + mover.transform.lastMove;
                    }
                }
            // A push is not a move of the pushed body's own.
            foreach (GameObject obj in objects)
                obj.transform.lastPosition = obj.transform.position;
        }

        // Colliders of one body (the same root object) do not touch each other.
        static bool SameBody(Collider a, Collider b)
        {
            return a.transform.root == b.transform.root;
        }

        static void SendAll(GameObject obj, string message, object arg)
        {
            if (obj.activeInHierarchy)
                foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
                    Send(behaviour, message, arg);
        }
    }
}
