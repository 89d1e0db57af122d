using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes and types its commands, as a user would.</summary>
static class Game
{
    static readonly List<string> variables = new List<string>();

    /// <summary>A fresh run: nothing stored, the SDK's switches unset but those given as "name=value".</summary>
    public static void Open(string scene, params string[] sdkAnswers)
    {
        Scenes.Register();
        variables.ForEach(v => Environment.SetEnvironmentVariable(v, null));
        variables.Clear();
        EngineHost.Reset();
        foreach (string answer in sdkAnswers)
        {
            string[] pair = answer.Split('=');
            Environment.SetEnvironmentVariable(pair[0], pair[1]);
            variables.Add(pair[0]);
        }
        EngineHost.Load(scene);
        Do("frames 2");
    }

    /// <summary>Runs the commands; no script may throw.</summary>
    public static void Do(params string[] lines)
    {
        foreach (string line in lines) { Shell.Run(line); }
        Assert.Empty(EngineHost.Errors);
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static bool Shown(string name) { return Find(name) != null; }
    public static Service MainService { get { return Get<Service>("Main Camera"); } }
    public static List<string> Calls { get { return AndroidJavaObject.Calls; } }

    /// <summary>The SDK's answer to a call that only a test may set.</summary>
    public static void Answer(string method, string value) { AndroidJavaObject.TestAnswers[method] = value; }
}
