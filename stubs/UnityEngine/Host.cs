// Plain stand-in for the Unity player, the host's part of the engine: the build list and the code that
// builds each level's objects, frames, coroutines, level loads and input. The example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loading;
        internal static int? pendingLevel;
        static long frame;
        static double now;

        // The build list, and per level name the code that builds its objects.
        public static string[] levels = new string[0];
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Input: the mouse position in pixels, the left button held or gone down this frame, the keys held.
        public static Vector3 mousePosition;
        public static bool mouseHeld, mouseDown;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        // The keys that were held in the last frame, so that GetKeyDown sees a new press only.
        internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();

        // Starts a new run on the level: every object goes, the clock and input are reset, then build makes
        // the level's objects.
        public static void Open(int level, Action build)
        {
            foreach (var go in objects.Where(go => go.transform.parent == null).ToList())
            {
                go.DestroyObject();
            }
            coroutines.Clear();
            now = 0;
            frame = 0;
            pendingLevel = null;
            mousePosition = Vector3.zero;
            mouseHeld = mouseDown = false;
            keys.Clear();
            keysBefore.Clear();
            Load(level, build);
        }

        // Plays one frame: pending Starts, Updates, the coroutines that are due, then a pending level load.
        public static void Frame(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            var behaviours = objects.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => b && b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                b.Message("Start");
            }
            foreach (var b in behaviours.Where(b => b && b.isActiveAndEnabled && b.started))
            {
                b.Message("Update");
            }
            foreach (var c in coroutines.Where(c => c.frame < frame && c.wakeAt <= now).ToList())
            {
                if (coroutines.Contains(c))
                {
                    Resume(c);
                }
            }
            mouseDown = false;
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                foreach (var go in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
                {
                    go.DestroyObject();
                }
                scenes.TryGetValue(levels[level], out var build);
                Load(level, build);
            }
        }

        // Plays that many seconds in frames of 1/60 s.
        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            {
                Frame(1f / 60);
            }
        }

        static void Load(int level, Action build)
        {
            Application.loadedLevel = level;
            int first = objects.Count;
            loading = true;
            try
            {
                build?.Invoke();
            }
            finally
            {
                loading = false;
            }
            Enable(objects.Skip(first).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList());
        }

        // Calls OnEnable on the behaviours that are enabled on active objects.
        internal static void Enable(IEnumerable<MonoBehaviour> behaviours)
        {
            foreach (var b in behaviours.Where(b => b.isActiveAndEnabled))
            {
                b.Message("OnEnable");
            }
        }

        // Runs a coroutine to its next yield; it ends with its behaviour or its object's activity.
        internal static void Resume(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frame;
            c.wakeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }
    }
}
