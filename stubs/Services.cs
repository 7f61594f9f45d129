// Stand-in for Unity's services that the scripts call: Time, Debug, PlayerPrefs (kept in a file),
// SceneManager, Resources, ScreenCapture and WWW (real http(s) and file:// requests). Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Time
    {
        public const float step = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return step * timeScale; } }
        public static float fixedDeltaTime { get; set; } = step;
        public static int frameCount { get { return Engine.frameCount; } }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Kept in the JSON file named by the environment variable UNITY_PLAYERPREFS (else
    // playerprefs.json in the working folder); Save writes it and the next run reads it.
    public class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static Dictionary<string, string> strings;
        static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json"; } }
        internal static void Load()
        {
            ints = new Dictionary<string, int>();
            strings = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return;
            var saved = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
            foreach (var pair in saved)
                if (pair.Value.ValueKind == JsonValueKind.Number) ints[pair.Key] = pair.Value.GetInt32();
                else strings[pair.Key] = pair.Value.GetString();
        }
        static void Ready() { if (ints == null) Load(); }
        public static bool HasKey(string key) { Ready(); return ints.ContainsKey(key) || strings.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { Ready(); return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Ready(); strings.Remove(key); ints[key] = value; }
        public static string GetString(string key) { Ready(); return strings.TryGetValue(key, out string v) ? v : string.Empty; }
        public static void SetString(string key, string value) { Ready(); ints.Remove(key); strings[key] = value; }
        public static void DeleteKey(string key) { Ready(); ints.Remove(key); strings.Remove(key); }
        public static void DeleteAll() { ints = new Dictionary<string, int>(); strings = new Dictionary<string, string>(); Save(); }
        public static void Save()
        {
            Ready();
            var all = new SortedDictionary<string, object>();
            foreach (var pair in ints) all[pair.Key] = pair.Value;
            foreach (var pair in strings) all[pair.Key] = pair.Value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        // What the host registered under that path (it stands in for the Resources folder), else null.
        public static Object Load(string path) { return registered.TryGetValue(path, out Object o) ? o : null; }
    }

    public static class ScreenCapture
    {
        // Nothing is captured or written; the names asked for are kept.
        public static readonly List<string> requested = new List<string>();
        public static void CaptureScreenshot(string filename) { requested.Add(filename); Console.WriteLine("screenshot asked for: " + filename); }
    }

    public class WWW : CustomYieldInstruction
    {
        // HTTP_PROXY is read at each request (HttpClient's own default reads it once a process), so a run
        // can point the code's fixed addresses at this machine.
        static HttpClient Client()
        {
            string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
            var handler = string.IsNullOrEmpty(proxy) ? new HttpClientHandler() : new HttpClientHandler { Proxy = new WebProxy(proxy) };
            return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
        }
        readonly Task task;
        public string text { get; private set; }
        public string error { get; private set; }
        public override bool keepWaiting { get { return !task.IsCompleted; } }

        public WWW(string url)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://")) text = await File.ReadAllTextAsync(new Uri(url).LocalPath);
                    else
                    {
                        using HttpClient client = Client();
                        HttpResponseMessage response = await client.GetAsync(url);
                        text = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e.Message; text = string.Empty; }
            });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public class SceneManager
    {
        internal static Scene active;
        // Raised after a load took effect at the end of a frame; the host makes that scene's objects here.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseLoaded() { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
        internal static void ClearHandlers() { sceneLoaded = null; }
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(Host.BuildScenes[sceneBuildIndex]); }
    }
}
