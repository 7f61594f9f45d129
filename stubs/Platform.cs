// Stand-ins for services that are not rebuilt: the sign-in and leaderboard service (Social), and the
// Android activity that the ad service runs in (AndroidJavaClass, AndroidJavaObject). Nobody signs in
// and no ad is shown; what the game asks of them is kept and printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class NoUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback) { callback(false); }
        }
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static ILocalUser localUser { get; } = new NoUser();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            Console.WriteLine("leaderboard " + board + ": " + score);
            callback(true);
        }
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards:");
            foreach (var pair in scores) Console.WriteLine("  " + pair.Key + " " + pair.Value);
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> calls = new List<string>();
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
        }
        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName);
            Console.WriteLine("android " + className + "." + methodName + " (no ad service here)");
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
