// The stand-in's own host class, not a Unity type: it does the part of the Unity player that starts
// the game and steps its frames, holds the build's scene list and the Resources folder's contents,
// and makes prefab assets. Tests call Reset (or Restart, a new run of the program) between runs.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> BuildScenes = new List<string>();
        // Faults the scripts raised: Unity logs them and goes on, and so does the stand-in.
        public static readonly List<string> Errors = new List<string>();

        public static void Frame() { Engine.Step(); }
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / Time.step - 1e-4); i > 0; i--) Engine.Step();
        }
        // Steps frames until the condition holds, for at most the seconds given; tells whether it held.
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / Time.step); i > 0; i--)
            {
                if (condition()) return true;
                Engine.Step();
            }
            return condition();
        }
        // Loads the first scene, as the player does when the game starts.
        public static void Start(string scene)
        {
            SceneManager.LoadScene(scene);
            Engine.LoadNow();
        }

        public static GameObject Asset(string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.isAsset = true;
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }
        public static void Register(string path, Object asset) { Resources.registered[path] = asset; }

        // Everything goes: objects, kept ones too, pending calls, time, scene handlers, assets, the
        // screen size and what the stand-ins kept of the services' calls.
        public static void Reset()
        {
            Engine.Clear();
            Social.scores.Clear();
            AndroidJavaObject.calls.Clear();
            ScreenCapture.requested.Clear();
            Screen.width = 1080;
            Screen.height = 1920;
            SceneManager.ClearHandlers();
            SceneManager.active = default(Scene);
            Resources.registered.Clear();
            BuildScenes.Clear();
            Errors.Clear();
            Time.timeScale = 1f;
            Time.fixedDeltaTime = Time.step;
        }
        // A new run of the program after it quit: PlayerPrefs written (Unity writes them at quit), a reset,
        // and PlayerPrefs read again from their file.
        public static void Restart() { PlayerPrefs.Save(); Reset(); PlayerPrefs.Load(); }
    }
}
