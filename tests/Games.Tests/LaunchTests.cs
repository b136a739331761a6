/*
 * Checks how a launch message from the platform becomes stored launch data and a scene change.
 * LaunchData builds the JSON that the platform sends, with switches for the content game type, the
 * top-level tournament block and the game whose bundle and scene name are used. Each test sends it
 * to CommunicationCtrl as LaunchScene, then steps the engine and reads PersistentData, the
 * per-game config holders or the active scene. Whether a bundle file exists in the persistent
 * folder decides between the game scene and MainMenu.
 */
using System.IO;
using Launcher;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests : World
{
    /// <summary>
    /// gameType is written into both gameInfo and the content config. game gives the lowercased
    /// bundle file name and the content file name that the loaded scene is named after. Only the
    /// top-level tournamentInfo depends on withTournament; gameInfo always carries its own copy,
    /// which is how AbsentTournamentInfoKeepsTheStoredOne tells the two apart.
    /// </summary>
    internal static JObject LaunchData(string gameType = "2", bool withTournament = true, string game = "ColorTap") => JObject.Parse(@"{
        'gameInfo': { 'level': '3', 'gameType': '" + gameType + @"', 'plateformType': 'default', 'serverLogLevel': 1,
            'idInfo': { 'gameId': '7', 'gamePackCode': 'pack-7' },
            'content': { 'gameConfig': { 'gameType': '" + gameType + @"', 'asset': { 'bundleUrl': 'https://cdn/bundles/" + game.ToLower() + @".bundle', 'contentData': { 'fileName': '" + game + @"' } } } },
            'extra': { 'data': { 'nextLevel': '4', 'isPrebuyLives': '1' } },
            'tournamentInfo': { 'endDateTime': '2026-12-31 10:00:00', 'timezone': { 'hours': '5' }, 'timeRemaining': 60 } },
        'settings': { 'isMusicActive': false },
        'subscriptionId': 'sub-1'" + (withTournament ? @",
        'tournamentInfo': { 'startDateTime': '2026-12-01 10:00:00', 'endDateTime': '2026-12-31 10:00:00', 'timezone': { 'hours': '5' }, 'timeRemaining': 60 }" : "") + "}");

    void Launch(JObject data) => Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 0, data), 0.1f);

    /// <summary>The platform launches ColorTap from its bundle; the loop runs until its scene is active.</summary>
    internal static void LaunchColorTap(string persistent)
    {
        // The bundle file must exist in the persistent folder under the name the bundle URL ends
        // with. Without it, the launch ends on MainMenu, as MissingBundleLoadsMainMenu shows.
        File.WriteAllText(Path.Combine(persistent, "colortap.bundle"), "bundle");
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 0, LaunchData()), 0.1f);
        Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == "ColorTap", 5));
        Engine.Frame();
    }

    [Fact]
    public void AppLaunchDataLoadsTheGameSceneFromTheBundle()
    {
        File.WriteAllText(Path.Combine(persistent, "colortap.bundle"), "bundle");
        Launch(LaunchData());

        Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == "ColorTap", 5));
        Assert.Equal("3", PersistentData.gameInfo.level);
        Assert.Equal("sub-1", PersistentData.subscriptionId);
        Assert.False(PersistentData.isSoundOn);
        Assert.Equal(60, PersistentData.tournamentInfo.timeRemaining);
        Assert.NotNull(UnityInteropLayer.CommunicationCtrl.instance);
    }

    [Fact]
    public void TheLaunchedLevelPicksTheTutorialFlagAndFlappyBirdsDifficulty()
    {
        foreach (var (game, tutorialKey) in new[] { ("ColorTap", GameKeys.ColorTap), ("FlappyBird", GameKeys.FlappyBird) })
        {
            Scenes.Start();
            File.WriteAllText(Path.Combine(persistent, game.ToLower() + ".bundle"), "bundle");
            Launch(LaunchData(game: game));
            Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == game, 5));
            Engine.Frame();
            // For level "3", the flag under the game key with suffix "2" is 1 and the flag with
            // suffix "0" stays 0. The launched level therefore chooses which tutorial flag gets
            // set.
            Assert.Equal((1, 0), (PlayerPrefs.GetInt(tutorialKey + "2"), PlayerPrefs.GetInt(tutorialKey + "0")));
        }
        Assert.Same(Games.FlappyBird.DifficultyLevelsInfo.Hard, Games.FlappyBird.DifficultyCtrl.CurrentLevelInfo);
    }

    [Fact]
    public void MissingBundleLoadsMainMenu()
    {
        Launch(LaunchData());
        Engine.Step(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal("3", PersistentData.gameInfo.level);
    }

    [Fact]
    public void ContentGameTypePicksTheConfigThatIsFilled()
    {
        // Both configs are cleared so the test can tell which one the launch filled.
        AllGames.QuizBlast.GameConfig.level = null;
        DynamicGames.DynamicGameConfig.level = null;
        Launch(LaunchData("1"));
        Assert.Equal("3", AllGames.QuizBlast.GameConfig.level);
        Assert.Equal("pack-7", AllGames.QuizBlast.GameConfig.gamePackCode);
        Assert.Equal("2026-12-31 10:00:00", AllGames.QuizBlast.GameConfig.tournamentEndTime);
        Assert.Null(DynamicGames.DynamicGameConfig.level);

        Scenes.Start();
        Launch(LaunchData("2"));
        Assert.Equal("7", DynamicGames.DynamicGameConfig.gameId);
        Assert.Equal("5", DynamicGames.DynamicGameConfig.timezone.hours);
    }

    [Fact]
    public void LivesPurchaseStaysOffOnAnAndroidDevice()
    {
        // The flag starts true, so the assertion shows that the launch itself turned it off
        // despite the subscription id and the "quiz" platform type.
        PersistentData.shouldEnableLivesPurchaseFeature = true;
        JObject data = LaunchData();
        data["subscriptionId"] = "test-subscription";
        data["gameInfo"]["plateformType"] = "quiz";
        Launch(data);
        Assert.False(PersistentData.shouldEnableLivesPurchaseFeature);
    }

    [Fact]
    public void AbsentTournamentInfoKeepsTheStoredOne()
    {
        // Without a top-level tournamentInfo the stored one stays, while the copy nested in
        // gameInfo is still read.
        PersistentData.tournamentInfo = new Launcher.PlatformCommunication.TournamentInfo { endDateTime = "earlier" };
        Launch(LaunchData(withTournament: false));
        Assert.Equal("earlier", PersistentData.tournamentInfo.endDateTime);
        Assert.Equal("2026-12-31 10:00:00", PersistentData.gameInfo.tournamentInfo.endDateTime);
    }
}
