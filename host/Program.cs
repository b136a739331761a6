// The start: plays the Android platform app around the Unity player. It builds the launcher
// scene, sends each line of FILE ("Object Method [argument]") through UnitySendMessage, runs the
// player loop for a while between lines, and prints what the code sends to the platform, each
// toast and the active scene. It stops when the code calls Application.Quit or the file ends.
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
        ConfigOnThisMachine();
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
            Console.WriteLine("platform -> " + parts[0] + "." + parts[1] + (parts.Length > 2 ? " " + parts[2] : ""));
            AndroidPlatform.UnitySendMessage(parts[0], parts[1], parts.Length > 2 ? parts[2] : "");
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

    /// <summary>Each loaded GameConfigManager downloads its config from this machine (no config
    /// server runs here: the download retries), never from the address the code names.</summary>
    public static void ConfigOnThisMachine() => SceneManager.sceneLoaded += (s, m) =>
    {
        if (GameConfigManager.Instance) GameConfigManager.Instance.configUrl = "http://127.0.0.1:8080/MonoceroAliens/gameConfig.json";
    };
}
