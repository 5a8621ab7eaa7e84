// Stand-in for Unity's services (Time, Input, Screen, Debug, PlayerPrefs, Resources, scenes,
// Application). No art ships: Resources.Load returns a blank placeholder named by its path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }
    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add("" + message);
            Console.WriteLine(message);
        }
    }
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
    }
    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            Object o = type == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(type);
            o.name = path;
            return o;
        }
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }
    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void Quit() => Host.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }
    // Scenes are not written: a load takes effect at the end of the frame (Host.Frame), destroys
    // every root object not kept with Object.DontDestroyOnLoad and renames the active scene; the
    // host then builds the next scene's own objects.
    public static class SceneManager
    {
        internal static string active = "", next;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => next = sceneName;
    }
}

namespace UnityEngine.Events
{
    // Named only in using lines of src/.
    internal class UnityEvent { }
}
