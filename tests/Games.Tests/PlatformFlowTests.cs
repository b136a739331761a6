/*
 * Exercises how the launcher's CommunicationCtrl handles platform calls. Send delivers a named
 * method with an optional payload, and PersistentData is checked afterwards. Outgoing events are
 * read from AndroidPlatform.Outbox as JSON, with the reason nested at eventData.eventData, and
 * Application.QuitCount tells whether a call quit the app. xUnit makes a new instance for each
 * test, so the constructor resets the launch data every time.
 */
using System.Linq;
using Launcher;
using Launcher.PlatformCommunication;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityInteropLayer;
using Xunit;

public class PlatformFlowTests : World
{
    public PlatformFlowTests()
    {
        // Gives each test launch data; the BackToAndroid test clears it to reach the unlaunched
        // path.
        PersistentData.gameInfo = new GameInfo { gameType = "2", content = new GameContent() };
        PersistentData.gameStartData = null;
    }

    /// <summary>
    /// Tests set the lives handler's flags directly before sending the call that reads them.
    /// </summary>
    static LivesPurchaseHandler Lives => CommunicationCtrl.instance.livesPurchaseHandler;

    [Fact]
    public void GameStartDataStoresBoardAndTournamentAndKeepsThemWhenAbsent()
    {
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 1, new { boardInfo = "board-1", tournament = new { endDateTime = "2026-12-31 10:00:00" } }));
        Assert.Equal("board-1", PersistentData.boardInfo);
        Assert.Equal("2026-12-31 10:00:00", PersistentData.tournamentInfo.endDateTime);
        // The tournament info is shared by reference with gameInfo, not copied.
        Assert.Same(PersistentData.tournamentInfo, PersistentData.gameInfo.tournamentInfo);

        // A later message without a tournament updates the board and keeps the earlier tournament
        // info.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 1, new { boardInfo = "board-2" }));
        Assert.Equal("board-2", PersistentData.gameStartData.boardInfo);
        Assert.Equal("2026-12-31 10:00:00", PersistentData.tournamentInfo.endDateTime);
    }

    [Fact]
    public void StartGameAfterTheTrialReportsTheLevelFailed()
    {
        (int, int, int)? failed = null;
        // Captures the level number, score and time that the failure is reported with.
        WinCheck.WinChecker.levelFailed = (n, score, time) => failed = (n, score, time);
        Lives.isTrialEnded = true;
        Send("CommunicationCtrl", "StartGame");
        Assert.Equal((1, 0, 0), failed);
    }

    [Fact]
    public void SubmitScoreWithLivesEndedResetsAndQuits()
    {
        Lives.isLivesEnded = true;
        Lives.unloackedLevelCount = 4;
        // With lives ended, a score submission quits once and resets both the lives flag and the
        // unlocked level count.
        Send("CommunicationCtrl", "SubmitScore");
        Assert.Equal(1, Application.QuitCount);
        Assert.False(Lives.isLivesEnded);
        Assert.Equal(0, Lives.unloackedLevelCount);
    }

    [Fact]
    public void EndGameTellsThePlatformAndQuitsOnlyWhenTheTrialEnded()
    {
        // Each EndGame sends leave_level and then TournamentQuit, carrying the reason's name. It
        // quits only once isTrialEnded is set.
        CommunicationCtrl.instance.EndGame(Games.QuitReasons.NORMAL);
        Assert.Equal(new[] { "leave_level", "TournamentQuit" }, AndroidPlatform.Outbox.Select(m => (string)JObject.Parse(m)["eventType"]));
        Assert.Equal("NORMAL", (string)Outbox(0)["eventData"]["eventData"]);
        Assert.Equal(0, Application.QuitCount);

        Lives.isTrialEnded = true;
        CommunicationCtrl.instance.EndGame(Games.QuitReasons.Quit);
        Assert.Equal(1, Application.QuitCount);
    }

    [Fact]
    public void BackToAndroidLogsTheTimeOutAndQuitsOnlyAfterALaunch()
    {
        Send("CommunicationCtrl", "BackToAndroid");
        Assert.Equal("time_out", (string)Outbox(0)["eventData"]["eventData"]);
        Assert.Equal(1, Application.QuitCount);

        // Without gameInfo, after the scenes restart, BackToAndroid sends nothing, does not quit
        // and logs no exception.
        PersistentData.gameInfo = null;
        Scenes.Start();
        Send("CommunicationCtrl", "BackToAndroid");
        Assert.Equal((0, 0), (AndroidPlatform.Outbox.Count, Application.QuitCount));
        Assert.DoesNotContain(Debug.Lines, l => l.type == LogType.Exception);
    }

    [Fact]
    public void DisplayToastShowsThePlatformToast()
    {
        Send("CommunicationCtrl", "DisplayToast", "Saved");
        Assert.Equal(new[] { "Saved" }, AndroidPlatform.Toasts);
    }

    [Fact]
    public void IntentExtraFillsPersistentDataForBothDataTypes()
    {
        var launch = new JObject { ["gameInfo"] = new JObject { ["gameType"] = "1", ["level"] = "4" }, ["settings"] = new JObject { ["isMusicActive"] = true }, ["subscriptionId"] = "s-9" };
        // The platform extra wraps the payload as JSON text inside JSON, so data is a string, not
        // an object.
        string launchExtra = new JObject { ["dataType"] = "appLaunchData", ["data"] = launch.ToString() }.ToString();
        AndroidPlatform.Extras["contentInfo"] = launchExtra;
        LauncherCtrl.instance.androidDataOld.SetKeyParams();
        Assert.Equal("s-9", PersistentData.subscriptionId);
        Assert.Equal(("1", "4"), (PersistentData.gameInfo.gameType, PersistentData.gameInfo.level));
        // isSoundOn is taken from settings.isMusicActive.
        Assert.True(PersistentData.isSoundOn);

        // Each data type leaves what the other one stored.
        AndroidPlatform.Extras["contentInfo"] = new JObject { ["dataType"] = "gameStartData", ["data"] = "{\"boardInfo\":\"b-7\"}" }.ToString();
        LauncherCtrl.instance.androidDataOld.SetKeyParams();
        Assert.Equal("b-7", PersistentData.boardInfo);
        Assert.Equal(("s-9", "1", "4", true), (PersistentData.subscriptionId, PersistentData.gameInfo.gameType, PersistentData.gameInfo.level, PersistentData.isSoundOn));
        AndroidPlatform.Extras["contentInfo"] = launchExtra;
        LauncherCtrl.instance.androidDataOld.SetKeyParams();
        Assert.Equal("b-7", PersistentData.boardInfo);
    }

    [Fact]
    public void TestingCtrlGivesTheSceneAndKeyOfTheChosenGame()
    {
        var testing = Engine.Place<TestingCtrl>();
        testing.gameName = Tambola.GameName.JewelsOfIndia;
        testing.GetGameDetails(out string scene, out string key);
        // The chosen game maps to a scene name and a key.
        Assert.Equal(("JOI", "jewels_of_india"), (scene, key));
    }
}
