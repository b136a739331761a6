/*
 * Plays the BharatRun game end to end on the stub engine, using helpers from World such as Send,
 * Msg and persistent. Most tests load the scene and feed a level config through the platform
 * message the game listens for. Others place the menu or single components directly. Simulated
 * time is then advanced with Engine.Frame, Step and StepUntil. State is checked on scene objects,
 * static fields, PlayerPrefs, the CSV log in the persistent folder and the platform outbox. The
 * constructor's reset of static state is what keeps the tests independent of one another.
 */
using System;
using System.IO;
using System.Linq;
using Games.BharatRun;
using Games.BharatRun.Buildings;
using Games.BharatRun.Obstacles;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BF = System.Reflection.BindingFlags;

public class BharatRunTests : World
{
    /// <summary>
    /// xUnit creates a new instance for every test, so this runs before each one. It clears statics
    /// that would otherwise carry over within one process: GameService's private logController, the
    /// logs info, the levels config and the hero index. It also restores five allowed games, which
    /// the retry test expects to drop to four.
    /// </summary>
    public BharatRunTests()
    {
        typeof(GameService).GetField("logController", BF.NonPublic | BF.Static).SetValue(null, null);
        (PersistentData.logsInfo, ConfigData.levelsConfig, Mainmenu.capindex, KeyParameter.allowed_games_count) = (null, null, 0, 5);
        LevelsCtrl.OnLevelChanged.RemoveAllListeners();
    }

    /// <summary>
    /// Config pattern entries are Base64 of UTF-8 text; ConfigDecodesPatternsFromTestingCtrl swaps
    /// the encoding of "Bus" for "Bus!", which is not valid Base64, to get a FormatException.
    /// </summary>
    static string B64(string s) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(s));

    /// <summary>Levels 0..8, 5 s each: Easy|none|Easy, then Hard on every lane (level 8, the last).</summary>
    static string Config() => new JObject
    {
        ["lanesConfig"] = new JArray(Lane("Easy", "Car", "Empty", "Bus"), Lane("Hard", "Barrier", "Auto", "RampBus2X")),
        ["levels"] = new JArray(Enumerable.Range(0, 9).Select(i => new JObject { ["level"] = i, ["duration"] = 5, ["collectSpawnProb"] = 100,
            ["laneModes"] = i < 8 ? new JArray("Easy", "No Obstacles", "Easy") : new JArray("Hard", "Hard", "Hard") })),
    }.ToString();

    /// <summary>
    /// One lane mode with a single pattern of encoded obstacle types; Lane("Hard", "Barrier",
    /// "Auto", "RampBus2X") gives a pattern of three encoded names.
    /// </summary>
    static JObject Lane(string mode, params string[] types) =>
        new JObject { ["laneMode"] = mode, ["obstaclePatterns"] = new JArray(new JObject { ["pattern"] = new JArray(types.Select(B64)) }) };

    /// <summary>
    /// Starts a match the way the platform does. With tutorialSeen, the tutorial key is set to 1,
    /// which the first test leaves unset to get the tutorial. The scene then loads and two frames
    /// run before the "bharat_run" message carrying the config reaches CommunicationCtrl, 0.1 being
    /// Send's seconds argument.
    /// </summary>
    static void Run(string config, bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt("bharat_run_tutorial0", 1);
        SceneManager.LoadScene("BharatRun"); Engine.Frame(); Engine.Frame();
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("bharat_run", 0, config), 0.1f);
    }

    static T One<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();
    static T[] All<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();
    /// <summary>
    /// Reads a field of any visibility by name, checking the object's own type first and then each
    /// base type in turn, so private fields of a parent class are found; the name must belong to
    /// such a field.
    /// </summary>
    static object Field(object o, string name, Type t = null) =>
        (t ??= o.GetType()).GetField(name, BF.NonPublic | BF.Public | BF.Instance) is { } f ? f.GetValue(o) : Field(o, name, t.BaseType);
    /// <summary>
    /// The CSV the game logs under the persistent folder's Logs directory; tests search its text
    /// for rows such as "Level,,,,,,,,,,,7".
    /// </summary>
    string Csv() => File.ReadAllText(Path.Combine(persistent, "Logs", "bharat_run_0_1.csv"));

    [Fact]
    public void PlatformStartPlaysTutorialThenRunFromLevelSeven()
    {
        // The shipped Levels config from the Resources folder, with the tutorial key left unset so
        // the tutorial opens before play.
        Run(Resources.Load<TextAsset>("BharatRun/Levels").text, tutorialSeen: false);
        var tutorial = One<Games.TutorialCtrl>();
        Assert.False(One<LoadController>().gameplayScreen.activeSelf);
        // Two Next clicks and a frame close the tutorial; only then does the gameplay screen show
        // and GameStartCtrl's audio play, with the shipped config starting at level 7.
        tutorial.OnNextBtnClick(); tutorial.OnNextBtnClick(); Engine.Frame();
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(One<LoadController>().gameplayScreen.activeSelf && One<GameStartCtrl>().GetComponent<AudioSource>().isPlaying);
        Assert.Equal(7, LevelsCtrl.currentLevel);
        Assert.Equal(new[] { "Difficult", "Easy", "Medium" }, All<PlaceholdersSetCtrl>()[0].laneModes.OrderBy(m => m));
        Assert.Contains("SceneCheck,Dust Storm", Csv());
        Assert.Contains("Level,,,,,,,,,,,7", Csv());
    }

    [Fact]
    public void ConfigDecodesPatternsFromTestingCtrl()
    {
        var testing = new GameObject().AddComponent<TestingCtrl>();
        testing.levelDataJson = Resources.Load<TextAsset>("BharatRun/Levels");
        Engine.Frame();
        // GetConfigData returns the assigned asset's text unchanged, and the frame has loaded it
        // into ConfigData: 11 levels, "Very Easy" yielding one of two patterns, and the
        // no-obstacles mode yielding null.
        Assert.Equal(testing.levelDataJson.text, TestingCtrl.GetConfigData());
        Assert.Equal(11, ConfigData.levelsConfig.levels.Count);
        Assert.Contains(string.Join(",", ConfigData.GetObstaclesPattern("Very Easy")), new[] { "Empty,Barrier,Empty", "Empty,Empty,Auto" });
        Assert.Null(ConfigData.GetObstaclesPattern(LaneModes.NO_OBSTALCES));
        Assert.Throws<FormatException>(() => ConfigData.SetLevelsConfig(Config().Replace(B64("Bus"), "Bus!")));
    }

    /// <summary>Each side's ten buildings, chained end to start along the street and reaching ahead.</summary>
    static void AssertStreet()
    {
        foreach (bool side in new[] { true, false })
        {
            // Sorted by z, each building's end on this side must meet the next building's end on
            // the other side, to one decimal place, and the tenth must lie beyond z 20.
            var row = All<BuildingCtrl>().Where(b => b.isLeft == side).OrderBy(b => b.transform.position.z).ToList();
            Assert.Equal(10, row.Count);
            for (int i = 1; i < 10; i++) Assert.Equal(row[i - 1].GetEndPos(side).z, row[i].GetEndPos(!side).z, 1);
            Assert.True(row[9].transform.position.z > 20);
        }
    }

    [Fact]
    public void StreetRecyclesBuildingsBringsMonumentAndGoesOnAfterAMinute()
    {
        Run(Config());
        AssertStreet();
        var first = All<BuildingCtrl>().OrderBy(b => b.transform.position.z).First();
        float z = first.transform.position.z;
        Engine.Step(1f);
        // In one second the nearest building moved 10 units back (compared in whole units), so the
        // street scrolls at 10 units a second here; the skybox is rotated and exactly one lamp has
        // been spawned.
        Assert.Equal(z - 10, first.transform.position.z, 0);
        Assert.NotEqual(0f, RenderSettings.skybox.GetFloat("_Rotation"));
        Assert.Single(All<Transform>(), t => t.name == "Lamp(Clone)");

        // A monument must turn up within 12 more seconds; after 50 more, about a minute in all,
        // both sides still hold ten chained buildings.
        Assert.True(Engine.StepUntil(() => All<BuildingCtrl>().Any(b => b.isMonument), 12));
        Assert.True(All<BuildingCtrl>().Single(b => b.isMonument).monumentObj.activeSelf);
        Engine.Step(50f);
        AssertStreet();
    }

    [Fact]
    public void LevelsWalkOnAndObstacleSetsRefillWithCollectables()
    {
        Run(Config());
        var set = All<PlaceholdersSetCtrl>().OrderBy(s => s.transform.position.z).First();
        // The nearest set starts empty at level 7 with lanes Easy, No Obstacles, Easy; since each
        // level lasts 5 s, after 5.1 s the level is 8 and the set's modes are all Hard.
        Assert.Equal((7, "Easy,No Obstacles,Easy", 0), (LevelsCtrl.currentLevel, string.Join(",", set.laneModes), set.allObstaclesInSet.Count));
        Engine.Step(5.1f);
        Assert.Equal((8, "Hard,Hard,Hard"), (LevelsCtrl.currentLevel, string.Join(",", set.laneModes)));
        Assert.True(Engine.StepUntil(() => set.allObstaclesInSet.Count > 0, 15));
        // The set fills only after it has been moved back up the street, and it then stands at z
        // 120.
        Assert.Equal(120, set.transform.position.z, 0);
        var types = set.allObstaclesInSet.Select(o => o.GetComponent<ObstacleCtrl>().obstacleType);
        // The Hard pattern's three types repeated three times gives nine obstacles, all active
        // children of the set; the first three sit 10, 30 and 50 units ahead of it.
        Assert.Equal(string.Join(",", Enumerable.Repeat("Barrier,Auto,RampBus2X", 3)), string.Join(",", types));
        Assert.All(set.allObstaclesInSet, o => Assert.True(o.activeSelf && o.transform.IsChildOf(set.transform)));
        Assert.Equal(new[] { 10f, 30f, 50f }, set.allObstaclesInSet.Take(3).Select(o => Mathf.Round(o.transform.position.z - set.transform.position.z)));
        // Coins on every obstacle (collectSpawnProb 100), the magnet (due after 10 s) once.
        Assert.Equal(18, set.GetComponentsInChildren<Transform>().Count(t => t.name == "Coin(Clone)" && t.gameObject.activeSelf));
        Assert.Single(set.GetComponentsInChildren<Transform>(), t => t.name == "Magnet(Clone)");
        // With collectSpawnProb 100, the set carries 18 active coins; the magnet is placed once,
        // after which CanPlaceSplCollectable is false.
        Assert.False(CollectablesCtrl.instance.CanPlaceSplCollectable());
        var first = set.allObstaclesInSet[0];
        Engine.Step(18.2f);
        Assert.True(set.transform.position.z > 110);
        // After 18.2 s more the set has not come round again, so its first obstacle is the same
        // object, and level 8, the last, holds.
        Assert.Same(first, set.allObstaclesInSet[0]);
        Assert.Equal(8, LevelsCtrl.currentLevel);
    }

    [Fact]
    public void PickupsComeBackAndPlayTheirSounds()
    {
        Run(Config());
        var carrier = new GameObject(); carrier.SetActive(false);
        // The assignment's value is the new GameObject, so coin is the object stored on
        // CoinGenrate, inactive until the pickup shows it.
        var coin = carrier.AddComponent<CoinGenrate>().Coin = new GameObject("Coin");
        coin.SetActive(false);
        carrier.AddComponent<PlayAudioOnEnable>();
        var particle = carrier.AddComponent<PlayParticle>();
        particle.audioPlay = new AudioClip();
        carrier.SetActive(true);
        particle.Play(isCoins: true);
        Assert.True(coin.activeSelf);
        // Playing with isCoins true shows the coin again; the audio source records the particle's
        // clip first and then the game's coin sound.
        Assert.Equal(new[] { particle.audioPlay, GamePlayController.instance.coinSound }, GamePlayController.instance.audioSource.Played);
    }

    [Fact]
    public void RunScoresTenAMetre()
    {
        Run(Config());
        // About three seconds of running give 300 points, shown on both score texts.
        Engine.Step(3.05f);
        Assert.Equal(("300", "300"), (One<ScoreCtrl>().Text_Score.text, RunnerGameController.pIns.PlayerScoreTxt.text));
        ScoreCtrl.instance.AddScore(Games.BharatRun.Constants.SCORE_PER_COIN, "Coin");
        // Adding one coin makes 350, so SCORE_PER_COIN is 50 here; the CSV row holds the old score
        // 300, the new score 350 and the source "Coin".
        Assert.Equal("350", RunnerGameController.pIns.GameOverScreenScoreTxt.text);
        Assert.Contains("ScoreUpdate,,,,,,,300,350,,,,Coin", Csv());
    }

    [Fact]
    public void LifeEndShowsPanelSendsScoreAndRetries()
    {
        Run(Config());
        Engine.Step(2.05f);
        // The score is 200 after 2.05 s. Ending on lives shows the panel with "SCORE: 200", stores
        // 200 as the high score and 50 under "degree", and sends a GameEnd event carrying 200.
        RunnerGameController.pIns.LifeEndGameOver();
        var end = One<GameEndCtrl>();
        Assert.True(((GameObject)Field(end, "gameEndUI")).activeSelf);
        Assert.Equal("SCORE: 200", ((TextMeshProUGUI)Field(end, "scoreTxt")).text);
        Assert.Equal((200, 50), (PlayerPrefs.GetInt(Games.Globals.highScorePlayerPrefKey), PlayerPrefs.GetInt("degree")));
        var sent = JObject.Parse(AndroidPlatform.Outbox.Last());
        Assert.Equal(("GameEnd", 200), ((string)sent["eventType"], (int)sent["eventData"]["eventData"]["score"]));
        // The game-over score text is not updated at once; after 3 s it reads 200, like the score
        // text, and the level is back to 7.
        Assert.NotEqual("200", RunnerGameController.pIns.GameOverScreenScoreTxt.text);
        Engine.Step(3f);
        Assert.Equal(("200", "200", 7), (RunnerGameController.pIns.GameOverScreenScoreTxt.text, ScoreCtrl.instance.Text_Score.text, LevelsCtrl.currentLevel));

        ((Button)Field(end, "retryBtn")).onClick.Invoke();
        // Retrying uses one allowed game, going from the 5 set by the constructor down to 4; 1.2 s
        // into the new run the score reads 100.
        Engine.Step(1.2f);
        Assert.Equal((4, "100"), (KeyParameter.allowed_games_count, ScoreCtrl.instance.Text_Score.text));
    }

    [Fact]
    public void MatchLostByLivesCountsTheRunsScoreUpAndTheClockPutsNothingOverTheEndPanel()
    {
        Run(Config());
        Engine.Step(3.05f);
        // The lives game over arrives as a message after 0.05 s; a second later the panel and the
        // sent event both carry the run's 300.
        Send("RunnerGameController", "PlayerGameOverBasedOnLife", seconds: 0.05f);
        Assert.NotEqual("300", RunnerGameController.pIns.GameOverScreenScoreTxt.text);
        Engine.Step(1f);
        var end = One<GameEndCtrl>();
        Assert.Equal(("300", "SCORE: 300"), (RunnerGameController.pIns.GameOverScreenScoreTxt.text, ((TextMeshProUGUI)Field(end, "scoreTxt")).text));
        Assert.Equal(300, (int)JObject.Parse(AndroidPlatform.Outbox.Last())["eventData"]["eventData"]["score"]);
        // Three minutes on, the end panel is still up, and the in-game timer has shown neither its
        // trophy nor its waiting screen, nor any score.
        Engine.Step(180f);
        Assert.True(((GameObject)Field(end, "gameEndUI")).activeSelf);
        Assert.False(InGameTimer.ins.localTrophy.activeSelf || InGameTimer.ins.WaitingGameOverScreen.activeSelf);
        Assert.Equal("", InGameTimer.ins.My_Score.text);
    }

    /// <summary>
    /// A new GameObject with the given name, carrying a component of type T.
    /// </summary>
    static T Put<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static Mainmenu Menu()
    {
        // Fills the menu's references with blank objects and named texts, and sets prices of 300,
        // 400 and 100 by item index.
        var menu = Engine.Place<Mainmenu>();
        (menu.powerobjec, menu.magnetobject, menu.SoundOn, menu.Soundoff, menu.settingbox) =
            (Put<Text>("Jump").gameObject, Put<Text>("Magnet").gameObject, new GameObject(), new GameObject(), new GameObject());
        (menu.price, menu.speedpowertxt) = (new[] { 300, 400, 100 }, Put<Text>("SpeedPrice"));
        (menu.characterselect, menu.characterselectionbutton) = (new[] { Put<Text>("A"), Put<Text>("B") }, new[] { new GameObject(), new GameObject() });
        // A ButtonItemBuy named "UseButtons" with an Image, and a sprite that the image is later
        // expected to show.
        var buy = Put<ButtonItemBuy>("UseButtons");
        (buy.itemimage, buy.bulletimage) = (buy.gameObject.AddComponent<Image>(), new Sprite());
        return menu;
    }

    [Fact]
    public void MenuBuysAndUsesPowerUps()
    {
        PlayerPrefs.SetInt("TotalCoins", 750); PlayerPrefs.SetInt("Sound", 1);
        var menu = Menu();
        Engine.Frame();
        Assert.True(menu.Soundoff.activeSelf && !menu.SoundOn.activeSelf);
        // Item 0 costs 300, so 750 goes to 450 and then 150; the third purchase fails, leaving two
        // jumps owned and 150 coins.
        menu.Action_ItemSelection(0); menu.Action_ItemSelection(0); menu.Action_ItemSelection(0);
        Assert.Equal((2, 150, 150), (PlayerPrefs.GetInt("TotalJump"), PlayerPrefs.GetInt("TotalCoins"), menu.coins));
        Assert.Equal(("Speed Power :300", "2"), (menu.speedpowertxt.text, menu.powerobjec.GetComponentInChildren<Text>().text));
        // The dress purchase takes the coins from 150 to 50, and the two UsePower calls spend both
        // jumps.
        menu.CoinsPurchesDress(); menu.UsePower(); menu.UsePower();
        Assert.Equal((50, 0), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("TotalJump")));
        Assert.Same(menu.iteambuy.bulletimage, menu.iteambuy.itemimage.sprite);
        menu.SelectHero(1);
        Assert.Equal((1, "Selected", "Select"), (Mainmenu.capindex, menu.characterselect[1].text, menu.characterselect[0].text));
        Time.timeScale = 0; menu.Click_Resume();
        Assert.True(Time.timeScale == 1 && !menu.settingbox.activeSelf);
    }

    /// <summary>
    /// Invokes onClick of the single Button with that name, then runs 0.6 s by default before the
    /// next check; Single throws when no button has the name, or more than one does.
    /// </summary>
    static void Tap(string button, float seconds = 0.6f)
    {
        All<Button>().Single(b => b.name == button).onClick.Invoke();
        Engine.Step(seconds);
    }

    [Fact]
    public void HomeGoesToTheMenuWhosePlayStartsARunWithOrWithoutPowerUps()
    {
        PlayerPrefs.SetInt("TotalCoins", 500);
        Run(Config());
        // Runs twice, first without a purchase and then buying the speed power-up; each time Home
        // leads to the menu scene and Play returns to a running BharatRun scene.
        foreach (bool buy in new[] { false, true })
        {
            Tap("Home");
            Assert.Equal(Scenes.BharatRunMenu, SceneManager.GetActiveScene().name);
            Tap("Intro");
            if (buy)
            {
                // The speed power-up costs 300 of the 500 coins, leaving 200 and a count of 1, and
                // it clears isFirstSpeed.
                Tap("ShopButton"); Tap("speed_powerup");
                Assert.Equal(("1", 200), (One<BuyItemController>().textTotal.text, PlayerPrefs.GetInt("TotalCoins")));
                Assert.False(ClassRVLocalSerialized.Instance.getOnePropertyIsBool("isFirstSpeed"));
            }
            Tap("Play");
            Assert.Equal("BharatRun", SceneManager.GetActiveScene().name);
            Assert.True(One<LoadController>().gameplayScreen.activeSelf);
        }
    }

    [Fact]
    public void ChosenHeroEffectsAndCityData()
    {
        Mainmenu.capindex = 1;
        Run(Config());
        Assert.Equal(new[] { false, true }, One<ListCharacterUse>().listHeroUse.Select(h => h.activeSelf));

        var fx = Put<AudioSource>("Fx");
        var destroy = fx.gameObject.AddComponent<DestroyParticle>();
        (destroy.listSound, destroy.sound, destroy.timeMore) = (new System.Collections.Generic.List<AudioClip>(), new AudioClip { length = 1 }, 0.5f);
        var city = Put<JsonLoader>("City");
        // Single-quoted JSON for one city; the loader yields its name, its building types and the
        // values of all types together (a, b from fort, then c from haveli).
        city.jsonFile = new TextAsset("{'cityInfo':[{'city':{'name':'Jaipur','buildInfo':[{'type':'fort','values':['a','b']},{'type':'haveli','values':['c']}]}}]}");
        Engine.Frame();
        Assert.Same(destroy.sound, fx.Played.Single());
        Assert.Equal(("Jaipur", "fort,haveli", "a,b,c"), (city.cityNames[0], string.Join(",", city.buildingTypes[0]), string.Join(",", city.buildingValues[0])));
        Engine.Step(1.6f);
        // 1.6 s is past 1 + 0.5, so the object is gone, and Unity-style equality makes the
        // destroyed AudioSource compare equal to null.
        Assert.True(fx == null);
    }
}
