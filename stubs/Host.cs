// The host's part of the engine stand-in: what Unity's player loop, physics and event system do,
// in a few calls for the example and the tests (run frames, press keys, set the mouse and touches,
// start afresh). Physics and clicks are sent with GameObject.SendMessage or a direct call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<Transform> roots = new List<Transform>();
        internal static List<(MonoBehaviour b, MethodInfo m, float due)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();
        internal static List<(Object o, float due)> destroys = new List<(Object, float)>();
        internal static bool quit;
        internal static List<string> log = new List<string>();

        // Application.Quit was called; the lines printed with print or Debug.Log.
        public static bool QuitAsked => quit;
        public static IReadOnlyList<string> Log => log;

        public static void Reset(string scene = "")
        {
            roots.Clear(); invokes.Clear(); destroys.Clear(); log.Clear();
            Input.down.Clear();
            Input.touches = new Touch[0];
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.prefs.Clear();
            Time.time = 0; Time.deltaTime = 0;
            Random.rng = new System.Random(1);
            Screen.SetResolution(1920, 1080, false);
            SceneManagement.SceneManager.active = scene;
            SceneManagement.SceneManager.next = null;
            quit = false;
        }
        // The active objects of that name, as the host sees the scene.
        public static List<GameObject> FindAll(string name) => Active().Where(t => t.name == name).Select(t => t.gameObject).ToList();
        // Down from now to the end of the next frame.
        public static void PressKey(KeyCode key) => Input.down.Add(key);
        public static void SetMouse(Vector3 position) => Input.mousePosition = position;
        public static void SetTouches(params Vector2[] positions) => Input.touches = positions.Select(p => new Touch { position = p }).ToArray();

        // Objects active in the hierarchy, depth first.
        internal static IEnumerable<Transform> Active()
        {
            var stack = new Stack<Transform>(roots.Where(t => t.gameObject.activeSelf).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t;
                for (int i = t.children.Count - 1; i >= 0; i--)
                    if (t.children[i].gameObject.activeSelf) stack.Push(t.children[i]);
            }
        }
        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;
        static void Call(MonoBehaviour b, string name)
        {
            var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (m != null) Run(m, b);
        }
        static void Run(MethodInfo m, object target)
        {
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // One frame: Start where due, Update, LateUpdate, OnGUI, the Invoke calls that fell due,
        // then the destroys that were asked for and the scene load asked for.
        public static void Frame(float dt = 0.02f)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            var live = Active().ToList().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live)
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            foreach (var step in new[] { "Update", "LateUpdate", "OnGUI" })
                foreach (var b in live)
                    if (b.started && Runs(b)) Call(b, step);
            while (true)
            {
                var due = invokes.Where(i => i.due <= Time.time + 1e-4f).OrderBy(i => i.due).FirstOrDefault();
                if (due.b == null) break;
                invokes.Remove(due);
                if (due.b) Run(due.m, due.b);
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(d);
                if (d.o is GameObject g) Kill(g);
                else if (d.o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else d.o.destroyed = true;
            }
            if (SceneManagement.SceneManager.next != null)
            {
                foreach (var t in roots.Where(t => !t.gameObject.kept).ToList()) Kill(t.gameObject);
                SceneManagement.SceneManager.active = SceneManagement.SceneManager.next;
                SceneManagement.SceneManager.next = null;
            }
            Input.down.Clear();
        }
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var ch in g.transform.children.ToList()) Kill(ch.gameObject);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            roots.Remove(g.transform);
        }
    }
}
