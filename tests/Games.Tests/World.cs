using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player as the platform app does, in a fresh world.</summary>
public abstract class World
{
    protected readonly string persistent = Path.Combine(Path.GetTempPath(), "games-tests", System.Guid.NewGuid().ToString("N"));

    protected World()
    {
        Directory.CreateDirectory(persistent);
        Application.persistentDataPath = persistent;
        PersistentData.gameInfo = null;
        PersistentData.tournamentInfo = null;
        PersistentData.boardInfo = null;
        PersistentData.logsInfo = null;
        Scenes.Start();
        Program.ConfigOnThisMachine();
    }

    /// <summary>The platform sends a message (UnitySendMessage), then the loop runs.</summary>
    protected static void Send(string obj, string method, string arg = "", float seconds = 1f)
    {
        AndroidPlatform.UnitySendMessage(obj, method, arg);
        Engine.Step(seconds);
    }

    /// <summary>A launcher, lives or game message as the platform wraps it.</summary>
    protected static string Msg(string msgEventId, int eventType, object eventData) =>
        new JObject { ["msgEventId"] = msgEventId, ["eventType"] = eventType, ["eventData"] = eventData is string s ? s : JObject.FromObject(eventData).ToString() }.ToString();

    protected static JObject Outbox(int index) => JObject.Parse(AndroidPlatform.Outbox[index]);
}
