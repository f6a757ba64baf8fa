// Stand-in for the Unity engine (not rebuilt): the player loop. Frames are simulated at 30 a
// second: Start, Update, coroutines, delayed actions (SDK answers, tweens, timers) and the
// end-of-frame destruction, plus scenes and the lifecycle messages sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// One loaded scene: its root objects.
    /// </summary>
    internal class SceneData
    {
        public string name;
        public int buildIndex = -1;
        public bool loaded = true;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    /// <summary>
    /// Drives the frames and owns the engine's state.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 30f;

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(float due, int frame, Action action)> later = new List<(float, int, Action)>();
        private static readonly List<Func<bool>> everyFrame = new List<Func<bool>>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static readonly List<SceneData> Scenes = new List<SceneData>();
        internal static SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad" };
        internal static SceneData ActiveScene;

        /// <summary>
        /// Starts the engine afresh: no scenes, no objects, time 0, saves under dataPath.
        /// </summary>
        public static void Boot(string dataPath)
        {
            foreach (GameObject go in AllGameObjects().ToList())
            {
                go.components.ForEach(c => c.destroyed = true);
                go.destroyed = true;
            }
            behaviours.Clear();
            coroutines.Clear();
            later.Clear();
            everyFrame.Clear();
            toDestroy.Clear();
            Scenes.Clear();
            DontDestroyScene = new SceneData { name = "DontDestroyOnLoad" };
            ActiveScene = new SceneData { name = "Untitled" };
            Scenes.Add(ActiveScene);
            Time.Reset();
            Input.Reset();
            Debug.Exceptions.Clear();
            SceneManagement.SceneManager.Reset();
            Prefabs.Reset();
            System.IO.Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = System.IO.Path.GetFullPath(dataPath);
            PlayerPrefs.Load();
        }

        /// <summary>
        /// Runs an action on a later frame, not before the given simulated seconds have passed.
        /// </summary>
        public static void Later(Action action, float seconds = 0f)
        {
            later.Add((Time.time + seconds, Time.frameCount, action));
        }

        /// <summary>
        /// Calls step every frame until it returns false.
        /// </summary>
        public static void EveryFrame(Func<bool> step)
        {
            everyFrame.Add(step);
        }

        /// <summary>
        /// Runs one frame.
        /// </summary>
        public static void Frame()
        {
            // Each frame adds the fixed FrameTime to simulated time, unlike Unity, where frame
            // time follows the real clock; this loop never sends FixedUpdate or LateUpdate, while
            // Unity sends both every frame.
            Time.Advance(FrameTime);
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    Send(mb, "Update");
                }
            }
            StepCoroutines();
            foreach ((float due, int frame, Action action) item in later.ToArray())
            {
                if (item.frame < Time.frameCount && item.due <= Time.time + 0.0001f)
                {
                    later.Remove(item);
                    Guard(item.action);
                }
            }
            foreach (Func<bool> step in everyFrame.ToArray())
            {
                bool again = false;
                Guard(() => again = step());
                if (!again)
                {
                    everyFrame.Remove(step);
                }
            }
            foreach (Object obj in toDestroy.ToArray())
            {
                DestroyNow(obj);
            }
            toDestroy.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            Input.EndFrame();
        }

        /// <summary>
        /// Runs frames for the given simulated seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sends a message to every live behaviour (focus, quit).
        /// </summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.awoken)
                {
                    Send(mb, message, args);
                }
            }
        }

        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
            }
        }

        /// <summary>
        /// Calls a lifecycle message (public or not, declared anywhere up the type chain).
        /// </summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null && t != typeof(Object); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            if (method != null)
            {
                // The return value is dropped, so a Start or other message written as an
                // IEnumerator never runs its body here; Unity runs an IEnumerator Start as a
                // coroutine.
                Guard(() => method.Invoke(target, args));
            }
        }

        /// <summary>
        /// First activation: bind the serialized references, Awake, then OnEnable.
        /// </summary>
        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Prefabs.Bind(c);
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.destroyed)
            {
                Send(c, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (GameObject node in Walk(go, activeOnly: true).ToList())
            {
                foreach (Component c in node.components.ToList())
                {
                    if (c.destroyed || c is Transform)
                    {
                        continue;
                    }
                    if (active)
                    {
                        Wake(c);
                    }
                    else if (c is Behaviour b && b.enabled && c.awoken)
                    {
                        Send(c, "OnDisable");
                        StopCoroutines(c as MonoBehaviour);
                    }
                }
            }
        }

        /// <summary>
        /// Pre-order walk of a hierarchy; activeOnly skips inactive subtrees below the start.
        /// </summary>
        internal static IEnumerable<GameObject> Walk(GameObject start, bool activeOnly = false)
        {
            yield return start;
            foreach (Transform child in start.transform.children.ToList())
            {
                if (activeOnly && !child.gameObject.activeSelfField)
                {
                    continue;
                }
                foreach (GameObject go in Walk(child.gameObject, activeOnly))
                {
                    yield return go;
                }
            }
        }

        /// <summary>
        /// Every object of the loaded scenes in hierarchy order, the DontDestroyOnLoad scene last.
        /// </summary>
        public static IEnumerable<GameObject> AllGameObjects()
        {
            foreach (SceneData scene in Scenes.Where(s => s.loaded).Append(DontDestroyScene).ToList())
            {
                foreach (GameObject root in scene.roots.ToList())
                {
                    foreach (GameObject go in Walk(root))
                    {
                        if (!go.destroyed)
                        {
                            yield return go;
                        }
                    }
                }
            }
        }

        public static IEnumerable<Component> AllComponents()
        {
            return AllGameObjects().SelectMany(go => go.components.ToList()).Where(c => !c.destroyed);
        }

        internal static void MarkForDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj))
            {
                toDestroy.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (GameObject node in Walk(go).Reverse().ToList())
                {
                    foreach (Component c in node.components.ToList())
                    {
                        DestroyComponent(c, node.activeInHierarchy);
                    }
                }
                if (go.transform.parentField != null)
                {
                    go.transform.parentField.children.Remove(go.transform);
                }
                else
                {
                    go.sceneData?.roots.Remove(go);
                }
                foreach (GameObject node in Walk(go).ToList())
                {
                    node.destroyed = true;
                }
            }
            else if (obj is Component c && !(obj is Transform))
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else
            {
                // A Transform also ends up here: it is only marked destroyed, stays in its
                // object's component list, and nothing is logged; Unity refuses to destroy a
                // Transform, logs an error and leaves it in place.
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed)
            {
                return;
            }
            if (active && c is Behaviour b && b.enabled && c.awoken)
            {
                Send(c, "OnDisable");
            }
            if (c.awoken)
            {
                Send(c, "OnDestroy");
            }
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
            }
            c.destroyed = true;
        }

        internal static void StartCoroutine(Coroutine co)
        {
            co.Step();
            if (!co.done)
            {
                coroutines.Add(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == owner))
            {
                co.done = true;
            }
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                }
                else if (co.Ready())
                {
                    co.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// Unloads scenes (all but DontDestroyOnLoad when single) and makes a new one.
        /// </summary>
        internal static SceneData NewScene(string name, int buildIndex, bool single)
        {
            if (single)
            {
                foreach (SceneData old in Scenes.ToList())
                {
                    foreach (GameObject root in old.roots.ToList())
                    {
                        DestroyNow(root);
                    }
                    old.loaded = false;
                    Scenes.Remove(old);
                }
            }
            SceneData scene = new SceneData { name = name, buildIndex = buildIndex };
            Scenes.Add(scene);
            if (single || ActiveScene == null || !ActiveScene.loaded)
            {
                ActiveScene = scene;
            }
            return scene;
        }
    }

    /// <summary>
    /// A running coroutine; also what `yield return StartCoroutine(...)` waits on.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingOn;
        private int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (waitingOn)
            {
                case null:
                    return Time.frameCount > yieldFrame;
                case AsyncOperation op:
                    return op.isDone;
                case Coroutine inner:
                    return inner.done;
                // Any other yielded value that is not an IEnumerator resumes on the next frame,
                // whatever it asks for; in Unity, WaitForSeconds waits its seconds and
                // WaitForEndOfFrame resumes later in the same frame.
                default:
                    return Time.frameCount > yieldFrame;
            }
        }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more = false;
                // An exception thrown from a routine is logged and that routine is popped, so the
                // routine that yielded it goes on running; in Unity the exception ends the whole
                // coroutine.
                EngineLoop.Guard(() => more = top.MoveNext());
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                yieldFrame = Time.frameCount;
                return;
            }
            done = true;
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// An asynchronous scene load; done once activation is allowed.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }

        public bool isDone { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}
