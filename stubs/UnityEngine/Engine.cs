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
        private static List<Routine> routines = new List<Routine>();

        public static GameObject[] Roots => roots.ToArray();

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public bool done;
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
            MethodInfo method = null;
            for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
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
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Advance(r);
            // The returned Coroutine is an empty handle. In this stub, yielding it from another
            // coroutine waits a single frame, while in Unity it waits until the started coroutine
            // has finished.
            return new Coroutine();
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && (r.wait is WaitForSeconds w ? !endOfFrame && Time.time >= w.until : r.wait is WaitForEndOfFrame == endOfFrame))
                    Advance(r);
            }
            routines = routines.Where(r => !r.done).ToList();
        }

        private static void Advance(Routine r)
        {
            try
            {
                r.done = !r.owner || !r.owner.gameObject.activeInHierarchy || !r.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                r.done = true;
            }
            if (!r.done)
                r.wait = r.routine.Current;
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        public static float deltaTime => unscaledDeltaTime * timeScale;

        public static float unscaledDeltaTime { get; private set; }

        public static float time { get; private set; }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            unscaledDeltaTime = time = 0;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class WaitForSeconds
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
            // Messages go to standard output here rather than to the Unity Console window and the
            // player log.
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public enum KeyCode
    {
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

        /// <summary>
        /// The version is fixed in this stub, whereas Unity reads it from the player settings.
        /// </summary>
        public static string version => "1.0";

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string persistentDataPath
        {
            // In this stub the path lies under the system temp folder, its directory is created on
            // each read, and it can be set, unlike Unity's read-only persistentDataPath.
            get { return System.IO.Directory.CreateDirectory(dataPath).FullName; }
            set { dataPath = value; }
        }
    }
}
