// Stand-in for Unity's script components and their frame loop: Behaviour, MonoBehaviour,
// coroutines with WaitForSeconds, Invoke, and Engine, the host's side of the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (this is MonoBehaviour behaviour)
                {
                    Engine.Sync(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool loaded;
        internal bool awoken;
        internal bool started;
        internal bool wasEnabled;

        /// <summary>
        /// This runs the routine at once, up to its first yield, even on an inactive object, where
        /// Unity refuses to start it and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Engine.coroutines)
            {
                if (coroutine.owner == this)
                {
                    coroutine.done = true;
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new KeyValuePair<double, Action>(Engine.now + time, () =>
            {
                if (!destroyed)
                {
                    Engine.Call(this, methodName);
                }
            }));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        double resumeAt;
        int yieldedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Due
        {
            get { return !done && yieldedFrame < Time.frameCount && Engine.now >= resumeAt; }
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, such as another coroutine, waits just
            // one frame here, while Unity waits for a yielded coroutine to finish.
            resumeAt = Engine.now + (wait == null ? 0 : wait.seconds);
            yieldedFrame = Time.frameCount;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// The host's side of the engine: runs frames, loads scenes and starts again from an empty scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double now;
        static bool inFrame;

        /// <summary>
        /// Runs one frame: scripts added since the last frame wake as a scene load wakes them, then
        /// Start, Update, due invokes and coroutines.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            inFrame = true;
            try
            {
                Time.deltaTime = deltaTime;
                now += deltaTime;
                Time.frameCount++;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.loaded)
                    {
                        behaviour.loaded = true;
                        Sync(behaviour);
                    }
                }
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.started && behaviour.wasEnabled && !behaviour.destroyed)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                }
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (behaviour.started && behaviour.wasEnabled && !behaviour.destroyed)
                    {
                        // Only Start and Update run each frame; FixedUpdate and LateUpdate are
                        // never called, unlike in Unity.
                        Call(behaviour, "Update");
                    }
                }
                foreach (KeyValuePair<double, Action> invoke in invokes.ToArray())
                {
                    if (now >= invoke.Key && invokes.Remove(invoke))
                    {
                        invoke.Value();
                    }
                }
                foreach (Coroutine coroutine in coroutines.ToArray())
                {
                    if (coroutine.Due && !coroutine.owner.destroyed)
                    {
                        coroutine.Step();
                    }
                }
                coroutines.RemoveAll(coroutine => coroutine.done || coroutine.owner.destroyed);
                behaviours.RemoveAll(behaviour => behaviour.destroyed);
            }
            finally
            {
                Input.EndFrame();
                inFrame = false;
            }
        }

        /// <summary>
        /// Runs frames of the given length until the given game time has passed.
        /// </summary>
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
            {
                Frame(deltaTime);
            }
        }

        /// <summary>
        /// Starts again from an empty scene at time 0, as a fresh start of the game.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            now = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            Input.Reset();
            Screen.width = 1920;
            Screen.height = 1080;
            Application.quitRequested = false;
            Handheld.movie = null;
            SceneManager.activeScene = 0;
        }

        internal static void LoadScene(int buildIndex)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent is null && !go.keptOnLoad)
                {
                    Object.Destroy(go);
                }
            }
            SceneManager.activeScene = buildIndex;
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            // Unity's AddComponent runs Awake and OnEnable at once; here that happens only during
            // a frame, and a script added between frames waits for the next one.
            if (inFrame)
            {
                behaviour.loaded = true;
                Sync(behaviour);
            }
        }

        internal static void SyncTree(Transform transform)
        {
            foreach (Component component in transform.gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Sync(behaviour);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                SyncTree(transform.GetChild(i));
            }
        }

        // Awake once when first active, OnEnable when it becomes active and enabled; going inactive
        // ends its coroutines.
        internal static void Sync(MonoBehaviour behaviour)
        {
            if (!behaviour.loaded || behaviour.destroyed)
            {
                return;
            }
            // Neither going inactive nor being disabled calls OnDisable here, unlike Unity, and
            // destroyed scripts get no OnDestroy.
            if (!behaviour.gameObject.activeInHierarchy)
            {
                behaviour.wasEnabled = false;
                behaviour.StopAllCoroutines();
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            bool on = behaviour.isActiveAndEnabled;
            if (on && !behaviour.wasEnabled)
            {
                behaviour.wasEnabled = true;
                Call(behaviour, "OnEnable");
            }
            behaviour.wasEnabled = on;
        }

        // Message methods are found by name, private ones too, as Unity finds them.
        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            Type type = behaviour.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // The return value is dropped, so a Start written as an IEnumerator never runs its
                // body, whereas Unity starts such a Start as a coroutine.
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
