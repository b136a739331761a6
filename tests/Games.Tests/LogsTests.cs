/*
 * Checks the log controller's CSV and text files: folder setup, row writing, renaming and each
 * game's own rows. Start delivers a launch message that carries working and destination folders,
 * then initialises a fresh GameLog from the PersistentData.logsInfo the message leaves behind.
 * Launch clears each GameService's static logController, writes a bundle, launches that game at
 * level 1 and returns the CSV files in persistent/Logs. A row's width is read by splitting it on
 * commas.
 */
using System.IO;
using System.Linq;
using Launcher;
using Launcher.PlatformCommunication;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LogsTests : World
{
    /// <summary>The smallest LogController a game writes: the base's rows.</summary>
    class GameLog : BaseLogController
    {
        /// <summary>
        /// Writes a CSV row in which only the score field is set.
        /// </summary>
        public void Row(string type, string score) => WriteCSV(type, new CSVLogsDetail { score = score });
        public void Log(string type, string text) => WriteLog(type, text, "");
    }

    string Working => Path.Combine(persistent, "work");
    string Dest => Path.Combine(persistent, "dest");

    GameLog Start()
    {
        PersistentData.logsInfo = null;
        // No bundle file is written for this URL, so only the logsInfo part of the launch matters
        // here.
        var data = JObject.Parse("{'gameInfo': {'content': {'gameConfig': {'asset': {'bundleUrl': 'https://cdn/none.bundle'}}}}}");
        data["logsInfo"] = new JObject { ["workingPath"] = Working, ["destinationPath"] = Dest };
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 0, data), 0.1f);
        var log = new GameLog();
        log.Init(PersistentData.logsInfo);
        return log;
    }

    string[] Lines(string name) => File.ReadAllLines(Path.Combine(Working, name));

    /// <summary>The platform launches the game from its bundle (level 1), each game's log controller
    /// made anew for this world's folder.</summary>
    string[] Launch(string game)
    {
        Scenes.Start();
        // Clearing the static logController of every type named GameService makes each game build
        // a new one for this test's folder. The ?. skips types that lack the field.
        foreach (var service in typeof(IGame).Assembly.GetTypes().Where(t => t.Name == "GameService"))
            service.GetField("logController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.SetValue(null, null);
        File.WriteAllText(Path.Combine(persistent, game + ".bundle"), "bundle");
        var data = JObject.Parse("{'gameInfo': {'level': '1', 'gameType': '2', 'idInfo': {'gameId': '7'}, 'content': {'gameConfig': {'gameType': '2', 'asset': {'bundleUrl': 'https://cdn/" + game + ".bundle', 'contentData': {'fileName': '" + game + "'}}}}}}");
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 0, data), 0.1f);
        Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == game, 5));
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 1, "{}"));
        return Directory.GetFiles(Path.Combine(persistent, "Logs"), "*.csv");
    }

    [Fact]
    public void InitFromTheLaunchFoldersCreatesTheFilesHeaderFirstAndMovesEarlierOnes()
    {
        Directory.CreateDirectory(Working);
        File.WriteAllText(Path.Combine(Working, "old.csv"), "earlier");
        // Init moves the earlier CSV from the working folder to the destination.
        var log = Start();
        Assert.Equal("earlier", File.ReadAllText(Path.Combine(Dest, "old.csv")));
        Assert.False(File.Exists(Path.Combine(Working, "old.csv")));

        log.Row("ScoreUpdate", "42");
        log.Log("GameState", "paused");
        string[] csv = Lines("temp.csv");
        Assert.StartsWith("dateTime,logType,logString,stackTrace,gameState", csv[0]);
        string[] row = csv[1].Split(',');
        // The header comes first. Each row has 16 fields, with the type at index 1 and the score
        // at index 12.
        Assert.Equal(16, row.Length);
        Assert.Equal(("ScoreUpdate", "42"), (row[1], row[12]));
        // A text entry is written as "> " and its type, followed by its text.
        Assert.Contains("> GameState", File.ReadAllText(Path.Combine(Working, "temp.txt")));
        Assert.Contains("paused", File.ReadAllText(Path.Combine(Working, "temp.txt")));
    }

    [Fact]
    public void EngineErrorsAreCaughtIntoTheLogButPlainLogsAreNot()
    {
        PersistentData.logsInfo = null;
        // With logsInfo null, Init puts the files under persistent/Logs. Debug.LogError is written
        // as "> Error" followed by the message, while Debug.Log is not written.
        new GameLog().Init(PersistentData.logsInfo);
        Debug.Log("just info");
        Debug.LogError("boom happened");
        string text = File.ReadAllText(Path.Combine(persistent, "Logs", "temp.txt"));
        Assert.Contains("> Error\nboom happened", text);
        Assert.DoesNotContain("just info", text);
    }

    [Fact]
    public void RenameKeepsEveryLine()
    {
        var log = Start();
        log.Row("A", "1");
        log.Row("B", "2");
        log.RenameTheFile("session1");
        log.Row("C", "3");
        // The rename moves temp.csv, so the header and all three rows end up in session1.csv.
        Assert.False(File.Exists(Path.Combine(Working, "temp.csv")));
        string[] csv = Lines("session1.csv");
        Assert.Equal(4, csv.Length);
        Assert.Equal(new[] { "A", "B", "C" }, new[] { csv[1].Split(',')[1], csv[2].Split(',')[1], csv[3].Split(',')[1] });

        // A name that is taken fails the rename; the lines go on into the file as it was.
        File.WriteAllText(Path.Combine(Working, "session2.csv"), "other");
        Assert.Throws<IOException>(() => log.RenameTheFile("session2"));
        log.Row("D", "4");
        Assert.Equal("D", Lines("session1.csv")[4].Split(',')[1]);
        Assert.Equal("other", File.ReadAllText(Path.Combine(Working, "session2.csv")));
    }

    [Fact]
    public void EachGamesLevelRowsHaveItsHeadersWidth()
    {
        foreach (string game in new[] { "ColorTap", "FlappyBird", "SpaceNinja", "Cysariopali", "Tambola", "Daadi", "FruitMandi", "BharatRun" })
        {
            // Each launch gives exactly one CSV. After StartGame and SubmitScore, every line must
            // split into as many comma fields as the header, and SubmitScore must appear.
            string csv = Assert.Single(Launch(game));
            Send("CommunicationCtrl", "StartGame");
            Send("CommunicationCtrl", "SubmitScore");
            string[] lines = File.ReadAllLines(csv);
            Assert.Contains(lines, l => l.Contains("SubmitScore"));
            Assert.All(lines, l => Assert.True(l.Split(',').Length == lines[0].Split(',').Length, game + ": " + l));
        }
    }

    [Fact]
    public void FruitMandisRestartWritesAnErrorOnce()
    {
        Launch("FruitMandi");
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("fruit_mandi", 0, "{}"));
        Send("CommunicationCtrl", "StartGame");
        // After the fruit_mandi message and StartGame, exactly one line in fruit_mandi_0_1.csv
        // mentions the START GAME call.
        Assert.Single(File.ReadAllLines(Path.Combine(persistent, "Logs", "fruit_mandi_0_1.csv")), l => l.Contains("START GAME call"));
    }
}
