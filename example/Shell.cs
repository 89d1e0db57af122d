using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The commands a user types, each doing what the engine would for that input:
/// frames N | click NAME | tap NAME | tap X Y | down NAME | up NAME | key NAME |
/// collide A B | trigger A B | move NAME X Y Z | back | show.
/// A NAME is an active object's name, its path, or the end of its path ("Commodity1/Buy1"),
/// with "#N" at its end for the Nth active object of that name ("pod1(Clone)#2").
/// </summary>
public static class Shell
{
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { return; }
        try
        {
            Do(words);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("usage: frames N | click NAME | tap NAME | tap X Y | down NAME | up NAME | key NAME | collide A B | trigger A B | move NAME X Y Z | back | show");
        }
    }

    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "frames":
                int count = words.Length > 1 ? int.Parse(words[1]) : 1;
                for (int i = 0; i < count; i++) { EngineHost.Frame(); }
                break;
            case "click":
                Button button = Find(words[1])?.GetComponent<Button>();
                if (button == null) { Console.WriteLine("no active button " + words[1]); return; }
                EngineHost.Queue(button.onClick.Invoke);
                EngineHost.Frame();
                break;
            case "tap":
            case "down":
                Vector2? point = words.Length == 3 ? new Vector2(Number(words[1]), Number(words[2])) : Find(words[1]) is GameObject o ? Input.ScreenPoint(o) : (Vector2?)null;
                if (point == null) { return; }
                Input.Press(point.Value);
                EngineHost.Frame();
                if (words[0] == "tap") { Input.Release(); EngineHost.Frame(); }
                break;
            case "up":
                Input.Release();
                EngineHost.Frame();
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                EngineHost.Frame();
                break;
            case "collide":
            case "trigger":
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a == null || b == null) { return; }
                EngineHost.Contact(a, b, words[0] == "trigger");
                EngineHost.Frame();
                break;
            case "move":
                GameObject moved = Find(words[1]);
                if (moved != null) { moved.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4])); }
                break;
            case "back":
                // The activity turns the Android back key into GameExit on the Main Camera.
                EngineHost.Send("Main Camera", "GameExit", null);
                EngineHost.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException(words[0]);
        }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static string Path(GameObject o)
    {
        return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
    }

    /// <summary>The active object of that name, or whose path is or ends with it; the first made wins, or the Nth for "NAME#N".</summary>
    public static GameObject Find(string name)
    {
        int mark = name.LastIndexOf('#'), nth;
        string key = name;
        if (mark > 0 && int.TryParse(name.Substring(mark + 1), out nth)) { key = name.Substring(0, mark); } else { nth = 1; }
        GameObject found = EngineHost.Live().Where(o => ("/" + Path(o)).EndsWith("/" + key)).Skip(nth - 1).FirstOrDefault();
        if (found == null) { Console.WriteLine("no active object " + name); }
        return found;
    }

    static void Show()
    {
        Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (GameObject o in EngineHost.Live())
        {
            Text text = o.GetComponent<Text>();
            Vector3 scale = o.transform.localScale;
            Console.WriteLine("  " + Path(o) + " " + o.transform.position + (scale.Equals(Vector3.one) ? "" : " scale " + scale)
                + (text == null ? "" : " \"" + text.text.Replace("\n", "\\n") + "\""));
        }
        Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }
}
