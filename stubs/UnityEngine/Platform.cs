// Stand-in for the Unity engine: stored preferences, logging, the application and scene manager,
// time, the Social sign-in and leaderboard service (a plain stand-in: nothing is ever signed in),
// and the bridge to the game's Android activity, written for this project (not Unity's code).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save() { }

        /// <summary>Not Unity's: every stored key and value, for the host to show.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return EngineHost.Step * timeScale; } }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel { get { return EngineHost.ActiveIndex; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(EngineHost.SceneNames.ElementAt(index)); }

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
    }

    /// <summary>A plain stand-in for the Google Play sign-in and leaderboard service: it prints what
    /// it is given and answers that nothing is signed in.</summary>
    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("[Social] ReportScore " + score + " to " + board + ": not signed in");
            callback(false);
        }

        public static void ShowLeaderboardUI() { Console.WriteLine("[Social] ShowLeaderboardUI"); }
    }

    /// <summary>`new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic&lt;AndroidJavaObject&gt;("currentActivity")`
    /// is a stand-in for the game's Android activity, the ad and payment SDK. Each call is printed
    /// and listed in Calls; the SDK's answer reaches the "Main Camera" at the next frame.</summary>
    public class AndroidJavaObject
    {
        /// <summary>Every call made, as "method(arguments)".</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>Answers that a test sets for itself; nothing else sets them.</summary>
        public static readonly Dictionary<string, string> TestAnswers = new Dictionary<string, string>();

        // method: the callback, the answer (null: none), and who may change it: "test", or "env" for
        // an environment variable of the method's name and a test, or "" for no one.
        static readonly Dictionary<string, string[]> sdk = new Dictionary<string, string[]>
        {
            { "SDKPay", new[] { "GetPayCallback", "false", "test" } },
            { "check_Budan_Now", new[] { "GetBudanCallback", "0", "test" } },
            { "show_Ex_Dialog", new[] { "GetEx_ID", "0", "" } },
            { "show_Inter_Video_Ad", new[] { "GetVideoCallback", "true", "env" } },
            { "show_Cm_Dialog", new[] { "GetCmCallback", "true", "env" } },
            { "get_UI_Type", new[] { "GetUIType", null, "env" } },
            { "get_Show_Video_Button", new[] { "GetValueOfVideoCallback", null, "env" } },
            { "get_Show_Cm_Button", new[] { "GetValueOfCommentCallback", null, "env" } },
            { "get_Show_Hutui_Button", new[] { "GetValueOfHutuiCallback", null, "env" } },
            { "get_NoTest_BL", new[] { "GetPercentCallback", null, "env" } },
            { "get_Show_Ad_Level", new[] { "GetShowAdsLevel", null, "env" } },
        };

        public T GetStatic<T>(string fieldName) where T : class { return new AndroidJavaObject() as T; }

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("[Android] " + call);
            string[] answer;
            if (!sdk.TryGetValue(methodName, out answer)) { return; }
            string value = answer[2] == "env" ? Environment.GetEnvironmentVariable(methodName) ?? answer[1] : answer[1];
            string set;
            if (answer[2] != "" && TestAnswers.TryGetValue(methodName, out set)) { value = set; }
            if (value != null) { EngineHost.Send("Main Camera", answer[0], value); }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("[Social] Authenticate: not signed in");
            callback(false);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load replaces the loaded scene at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.ActiveName }; }
    }
}

namespace UnityEditor
{
    // The editor's namespace, which src/TalroDor/VSTab.cs imports; nothing in it is used.
    internal static class Unused { }
}
