// Stands in for the Unity engine: the player loop. The host (or a test) calls Engine.Step to run
// frames and Engine.Reset to empty the scene; Unity's messages are called by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static List<Routine> routines = new List<Routine>();

        public static GameObject[] Roots => roots.ToArray();

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
        }

        /// <summary>
        /// Runs frames as Unity's player loop does (one fixed step a frame): Start, FixedUpdate, Update, coroutines waiting a frame,
        /// LateUpdate, then coroutines waiting for the end of the frame.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Time.Advance(FrameTime);
                List<Behaviour> active = All().ToList();
                foreach (Behaviour b in active.Where(b => !b.started && b.isActiveAndEnabled))
                {
                    b.started = true;
                    Send(b, "Start");
                }
                foreach (Behaviour b in active.Where(b => b.started && b.isActiveAndEnabled))
                    Send(b, "FixedUpdate");
                foreach (Behaviour b in active.Where(b => b.started && b.isActiveAndEnabled))
                    Send(b, "Update");
                Resume(false);
                foreach (Behaviour b in active.Where(b => b.started && b.isActiveAndEnabled))
                    Send(b, "LateUpdate");
                Resume(true);
                Input.EndFrame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
                Object.Destroy(root);
            routines.Clear();
            Time.Reset();
            Input.EndFrame();
            Application.isEditor = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Social.localUser = new Social.LocalUser();
        }

        private static IEnumerable<Behaviour> All()
        {
            return roots.ToArray().SelectMany(r => r.GetComponentsInChildren<Behaviour>());
        }

        internal static void Send(Object target, string message)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Awaken(Object obj)
        {
            if (!obj.awoken)
            {
                obj.awoken = true;
                Send(obj, "Awake");
            }
            if (!obj.destroyed && (!(obj is Behaviour b) || b.enabled))
                Send(obj, "OnEnable");
        }

        internal static void Disable(Component component)
        {
            if (component is Behaviour b && b.enabled && b.awoken)
                Send(b, "OnDisable");
            if (component is MonoBehaviour m)
                StopCoroutines(m);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner))
                r.handle.done = true;
            routines = routines.Where(r => !r.handle.done).ToList();
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!r.handle.done && (r.wait is Coroutine c ? c.done : r.wait is WaitForSeconds w ? !endOfFrame && Time.time >= w.until : r.wait is WaitForEndOfFrame == endOfFrame))
                    Advance(r);
            }
            routines = routines.Where(r => !r.handle.done).ToList();
        }

        private static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    break;
                IEnumerator top = r.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    r.stack.Pop();
                    r.wait = null;
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.wait = top.Current;
                return;
            }
            r.handle.done = true;
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        public static float deltaTime => unscaledDeltaTime * timeScale;

        public static float unscaledDeltaTime { get; private set; }

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            unscaledDeltaTime = time = frameCount = 0;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static string inputString { get; private set; } = string.Empty;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        public static void Type(string text)
        {
            inputString = text + "\n";
            down.Add(KeyCode.Return);
        }

        internal static void EndFrame()
        {
            down.Clear();
            inputString = string.Empty;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        private static string dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PetHotel");

        public static bool isEditor { get; set; }

        public static string version => "1.0";

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string persistentDataPath
        {
            get { return System.IO.Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }
    }
}
