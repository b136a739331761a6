// The start: plays the Android platform app around the Unity player. It builds the launcher
// scene, sends each line of FILE ("Object Method [argument]") through UnitySendMessage, runs the
// player loop for a while between lines, and prints what the code sends to the platform, each
// toast and the active scene. It stops when the code calls Application.Quit or the file ends.
// A line that starts with "player" is the player's own input instead: "player key Escape",
// "player tap NAME" (the active button or toggle of that name, else a click on that object),
// "player drag FROM TO" (the mouse pressed on one object, moved onto the other and released),
// "player offline", "player online".
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || !File.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project host -- FILE   (FILE: one platform message a line, \"Object Method [argument]\")");
            return 2;
        }
        string file = Path.GetFullPath(args[0]);
        Application.persistentDataPath = Path.Combine(Path.GetDirectoryName(file), "persistent");
        Directory.CreateDirectory(Application.persistentDataPath);
        float seconds = args.Length > 1 ? float.Parse(args[1]) : 3f;

        Scenes.Start();
        AndroidPlatform.OnMessage = m => Console.WriteLine("platform <- " + m);
        KeyParameter.AndBaseUrl = GameServer.Start();
        GameServer.OnRequest = r => Console.WriteLine("game server <- " + r);
        AndroidPlatform.OnToast = t => Console.WriteLine("toast: " + t);
        Debug.Echo = (type, text) => { if (type != LogType.Log) Console.WriteLine(type + ": " + text); };
        string scene = SceneManager.GetActiveScene().name;
        Console.WriteLine("scene: " + scene);

        foreach (string raw in File.ReadLines(file))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            string[] parts = line.Split(' ', 3);
            if (parts.Length < 2) { Console.Error.WriteLine("skipped: " + line); continue; }
            bool player = parts[0] == "player";
            Console.WriteLine((player ? "player -> " + parts[1] : "platform -> " + parts[0] + "." + parts[1]) + (parts.Length > 2 ? " " + parts[2] : ""));
            if (player) Play(parts[1], parts.Length > 2 ? parts[2] : "");
            else AndroidPlatform.UnitySendMessage(parts[0], parts[1], parts.Length > 2 ? parts[2] : "");
            for (float t = 0; t < seconds && Application.QuitCount == 0; t += Engine.FrameTime)
            {
                Engine.Frame();
                if (SceneManager.GetActiveScene().name != scene) Console.WriteLine("scene: " + (scene = SceneManager.GetActiveScene().name));
            }
            if (Application.QuitCount > 0) { Console.WriteLine("quit to the platform"); return 0; }
        }
        Console.WriteLine("end of messages; scene: " + scene);
        return 0;
    }

    /// <summary>The player's input: a key press, a tap on a control, a drag, the network going or coming back.</summary>
    static void Play(string action, string name)
    {
        GameObject control = action == "tap" ? GameObject.Find(name) : null;
        if (action == "key") Input.PressKey(Enum.Parse<KeyCode>(name));
        else if (action == "offline" || action == "online") Application.internetReachability = action == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        else if (action == "drag") Drag(OnScreen(name.Split(' ')[0]), OnScreen(name.Split(' ')[1]));
        else if (control == null) Console.Error.WriteLine("no active control: " + name);
        else if (control.GetComponent<UnityEngine.UI.Button>() is UnityEngine.UI.Button button) button.onClick.Invoke();
        else if (control.GetComponent<UnityEngine.UI.Toggle>() is UnityEngine.UI.Toggle toggle) toggle.isOn ^= true;
        else Drag(OnScreen(name), OnScreen(name));
    }

    static Vector3 OnScreen(string name) => Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);

    static void Drag(Vector3 from, Vector3 to)
    {
        Input.PressMouse(0, from);
        Engine.Frame();
        Input.mousePosition = to;
        Engine.Step(0.2f);
        Input.ReleaseMouse(0, to);
    }
}
