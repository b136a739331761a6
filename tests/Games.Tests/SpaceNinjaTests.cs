/*
 * Drives the SpaceNinja scene through simulated frames, input and platform messages, and checks
 * spawning, scoring, lives, the tuning popup, remote config and the log file. Every test begins
 * with Play, which clears log state, can mark the tutorial as seen, loads the scene and runs two
 * frames with an optional hook between them. Tests then step the engine clock, press or release
 * the simulated mouse, invoke buttons found by name and read private fields through F. Log lines
 * are read back from temp.csv under the per-test persistent folder, and platform replies from the
 * AndroidPlatform outbox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Spaceninja;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SpaceNinjaTests : World
{
    /// <summary>
    /// Instance and static, public and non-public, limited to members a type declares itself, so F
    /// can inspect one level of the hierarchy at a time.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Reads a field by name, even a private one declared on a base class. GetField does not return
    /// a base class's private fields through a derived type, so the loop checks each type from the
    /// runtime type upward and returns the first match cast to T.
    /// </summary>
    static T F<T>(object o, string n)
    {
        for (var t = o.GetType(); ; t = t.BaseType)
            if (t.GetField(n, Any) is FieldInfo f) return (T)f.GetValue(o);
    }
    static T One<T>() where T : Object => Object.FindObjectOfType<T>();
    static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();
    static ScoreManager Score => ScoreManager.Instance;
    /// <summary>
    /// Invokes the onClick of the Button on the active object with that name, so its listeners run
    /// at once without waiting for a frame.
    /// </summary>
    static void Tap(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Steps up to two seconds of game time until at least one AlienMovement exists, and fails the
    /// test otherwise.
    /// </summary>
    static void WaitForAnAlien() => Assert.True(Engine.StepUntil(() => All<AlienMovement>().Length > 0, 2));
    /// <summary>
    /// Rereads the whole log file on each access, so assertions see every line written up to that
    /// moment.
    /// </summary>
    string Csv => File.ReadAllText(Path.Combine(persistent, "Logs", "temp.csv"));

    /// <summary>Loads the scene as the launcher does (the tutorial seen unless asked).</summary>
    void Play(bool tutorialSeen = true, Action beforeStart = null)
    {
        // Clears the static logController and the logs info, so no logger left by an earlier test
        // carries into this one.
        typeof(Spaceninja.GameService).GetField("logController", Any).SetValue(null, null);
        PersistentData.logsInfo = null;
        // The key is the game key followed by "0"; a value of 1 marks the tutorial as seen.
        if (tutorialSeen) PlayerPrefs.SetInt(GameKeys.SpaceNinja + "0", 1);
        SceneManager.LoadScene("SpaceNinja");
        // The first frame lets the loaded scene's objects exist. beforeStart runs next, so a test
        // can change spawners or config before the second frame starts play.
        Engine.Frame();
        beforeStart?.Invoke();
        Engine.Frame();
    }

    [Fact]
    public void LaunchShowsTheTutorialWithoutReloadingAndHowToPlayReportsToTheLog()
    {
        // The tutorial is not marked as seen, so its first page shows.
        Play(false);
        var manager = SpaceGameManager.Instance;
        var start = One<GameStartCtrl>();
        var tutorial = F<Games.TutorialCtrl>(start, "tutorialCtrl");
        Assert.Equal("tutorial_0", tutorial.screenImage.sprite.name);
        // Three taps leave the tutorial. The checks then confirm that the gameplay UI and music
        // are active and that the same SpaceGameManager survives, so the scene was not reloaded.
        for (int i = 0; i < 3; i++) Tap("TutorialNext");
        Engine.Step(2);
        Assert.True(F<GameObject>(start, "gamePlayUIParentGO").activeSelf);
        Assert.True(start.BGSource.isPlaying);
        Assert.Same(manager, SpaceGameManager.Instance);

        var htp = Space_ninja_HowToPlay.Ins;
        string Page() => htp.HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name;
        // A non-empty touch array is set during the press and release. The mouse moves from x 800
        // to x 200, 600 pixels to the left, which is expected to leave the lobby and show page
        // htp_1.
        Input.touches = new[] { new Touch() };
        Input.PressMouse(0, new Vector3(800, 500));
        Engine.Frame();
        Input.ReleaseMouse(0, new Vector3(200, 500));
        Engine.Frame();
        Input.touches = new Touch[0];
        Assert.False(htp.LobbyScreen.activeSelf);
        Assert.Equal("htp_1", Page());
        // HTPNext2 moves from page 1 to 2, HTPPrev goes back to page 0 rather than 1, and HTPNext1
        // moves to page 1.
        Tap("HTPNext2");
        Assert.Equal("htp_2", Page());
        Tap("HTPPrev");
        Assert.Equal("htp_0", Page());
        Tap("HTPNext1");
        Assert.Equal("htp_1", Page());
        // The swipe, the how-to-play view and the end of the tutorial each leave a log line; the
        // surrounding commas make the first and last checks match whole cells.
        Assert.Contains(",Ninja_HelpfulHumans_BtnClick:lobbySwipeLeftTrue,", Csv);
        Assert.Contains("Ninja_HelpfulHumans_HowToPlay", Csv);
        Assert.Contains(",TutorialEnd,", Csv);
    }

    [Fact]
    public void TheShipSpawnsRedAtItsSpeedAndFliesTowardTheFinger()
    {
        Play();
        var ship = Assert.Single(All<SpaceShipController>());
        // A new ship is red, with scale 100 on each axis.
        Assert.Equal(Color.red, ship.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Vector3(100, 100, 100), ship.GetComponent<SpaceBlobController>().scales);
        Vector3 from = ship.transform.position;
        // Holds a press high on the screen, above the ship. After 0.5 s the ship must have risen
        // between 1.6 and 2 units, which is 4 units per second over 0.4 to 0.5 s and leaves room
        // for frame timing.
        Input.PressMouse(0, new Vector3(540, 1900));
        Engine.Step(0.5f);
        Assert.InRange(ship.transform.position.y - from.y, 4 * 0.4f, 4 * 0.5f);
    }

    [Fact]
    public void AliensFallFromTheTopAndOneThatLandsFillsTheEarthMeter()
    {
        Play();
        WaitForAnAlien();
        // A new alien appears between 4.5 and 5 on y, near the top.
        Assert.InRange(One<AlienMovement>().transform.position.y, 4.5f, 5f);
        // Waits up to 15 s for one alien to land. One landing fills the earth bar to 1/21, about
        // 0.048, compared to three decimals; this matches the 21-landing threshold tested at the
        // end of the class.
        Assert.True(Engine.StepUntil(() => Score.aliensOnEarth > 0, 15));
        Assert.Equal(1 / 21f, Score.earthStatusBar.fillAmount, 3);
    }

    [Fact]
    public void HumansSpawnAtTheirPointBounceAtTheEdgesAndLeaveAtTheBottom()
    {
        Play();
        Assert.True(Engine.StepUntil(() => All<HumanMovement>().Length > 0, 3));
        var human = One<HumanMovement>();
        // A human spawns within 2.5 of the center on x.
        Assert.InRange(Math.Abs(human.transform.position.x), 0, 2.5f);
        // Placed at x 3, the human must move back left within 0.5 s. Placed at y -6, it must be
        // gone after one frame, and Unity's == reports a destroyed object as null.
        human.transform.position = new Vector3(3, 0, 0);
        Engine.Step(0.5f);
        Assert.True(human.transform.position.x < 3);
        human.transform.position = new Vector3(0, -6, 0);
        Engine.Frame();
        Assert.True(human == null);
    }

    [Fact]
    public void SmashingAnAlienScoresAndAHumanCostsPointsAndALife()
    {
        Play();
        var ship = One<SpaceShipController>();
        // Creates the prefab two units above the ship and holds the mouse on its screen point, so
        // the ship flies into it.
        GameObject Put(GameObject prefab)
        {
            var go = Object.Instantiate(prefab, ship.transform.position + Vector3.up * 2, Quaternion.identity);
            Input.PressMouse(0, Camera.main.WorldToScreenPoint(go.transform.position));
            return go;
        }
        var alien = Put(One<AlienSpawner>().alienCraftTypes[0].prefab);
        // A fall speed of zero keeps the alien in place until it is hit.
        alien.GetComponent<AlienMovement>().verticalSpeed = 0;
        // Smashing the alien shows 10 points and destroys it; the mouse is then released before
        // the human is placed.
        Assert.True(Engine.StepUntil(() => Score.scoreText.text == "Score: 10", 3));
        Assert.True(alien == null);
        Input.ReleaseMouse(0, Input.mousePosition);
        var human = Put(One<HumanSpawner>().humanCraftTypes[0].prefab);
        human.GetComponent<HumanMovement>().verticalSpeed = 0;
        // Hitting the human takes life from 3 to 2, hides the third heart and the ship, and shows
        // a 5 s respawn countdown. The score then counts down to -10, the old ship is destroyed
        // within 5 s, and exactly one ship exists afterwards.
        Assert.True(Engine.StepUntil(() => Score.life == 2, 4));
        Assert.False(Score.hearts[2].activeSelf);
        Assert.False(ship.gameObject.activeSelf);
        Assert.Equal("You respawn in: 5s", SpaceGameManager.Instance.AliensToSpawnText.text);
        Assert.True(Engine.StepUntil(() => Score.scoreText.text == "Score: -10", 4));
        Assert.True(Engine.StepUntil(() => ship == null, 5));
        Assert.Single(All<SpaceShipController>());
        // The countdown is logged with its starting value.
        Assert.Contains(",Ninja_AttackOfTheLazyDead_Countdown:5,", Csv);
    }

    [Fact]
    public void ScoreCountsUpLivesHideHeartsAndEvery200PointsSpeedsUp()
    {
        Play();
        WaitForAnAlien();
        var alien = One<AlienMovement>();
        // Captures the speed and interval before the score change, for comparison.
        float v = alien.verticalSpeed, interval = One<HumanSpawner>().spawnInterval;
        // 205 crosses 200 once. Aliens gain 1 in fall speed and the human spawn interval shrinks
        // to 95%.
        Score.UpdateScore(205);
        Engine.Frame();
        Assert.Equal(v + 1, alien.verticalSpeed);
        Assert.Equal(interval * 0.95f, One<HumanSpawner>().spawnInterval, 3);
        // The shown score counts toward 205 over time, so after one second it is only between 5
        // and 12.
        Engine.Step(1);
        Assert.InRange(int.Parse(Score.scoreText.text.Split(':')[1]), 5, 12);
        // 205 - 200 = 5, shown once the count settles after two seconds.
        Score.UpdateScore(-200);
        Engine.Step(2);
        Assert.Equal("Score: 5", Score.scoreText.text);
        // UpdateLife(2) leaves only the first heart shown; the next test's UpdateLife(3) ends the
        // game.
        Score.UpdateLife(2);
        Assert.Equal(new[] { true, false, false }, Score.hearts.Select(h => h.activeSelf));
    }

    [Fact]
    public void TheLastLifeLostSavesTheBestShowsTheEndPanelAndSendsTheResult()
    {
        Play();
        // With 30 points, losing the last life shows the end panel with the score, stores 30 as
        // the best, hides the ship and sends EndGame with the score in the nested eventData.
        Score.UpdateScore(30);
        Score.UpdateLife(3);
        var over = One<GameOverCtrl>();
        Assert.True(F<GameObject>(over, "gameEndUI").activeSelf);
        Assert.Equal("SCORE: 30", F<TextMeshProUGUI>(over, "scoreTxt").text);
        Assert.Equal(30, PlayerPrefs.GetInt("HighScore_SpaceNinja"));
        Assert.False(SpaceGameManager.Instance.spaceShip.activeSelf);
        // The result is the newest outbox message.
        var sent = Outbox(AndroidPlatform.Outbox.Count - 1);
        Assert.Equal(("EndGame", 30), ((string)sent["eventType"], (int)sent["eventData"]["eventData"]["score"]));
    }

    [Fact]
    public void TheTuningPopupParsesItsFieldsIntoAliensAndHumans()
    {
        Play();
        WaitForAnAlien();
        var settings = One<SettingsManager>();
        Tap("SettingsButton");
        // Collects every InputField of SettingsManager in the order reflection returns them. Field
        // i gets i + 1.5, so the first two give spawn rates 1.5 and 2.5.
        var inputs = typeof(SettingsManager).GetFields(Any).Where(f => f.FieldType == typeof(InputField)).ToList();
        for (int i = 0; i < inputs.Count; i++) ((InputField)inputs[i].GetValue(settings)).text = (i + 1.5f).ToString();
        Tap("SettingsSave");
        Tap("SettingsClose");
        Assert.Equal((1.5f, 2.5f), (settings.SpawnRateAliens, settings.SpawnRateHumans));
        var alien = One<AlienCraftController>();
        // Each alien colour gets its own values: with colorIndex 0 the speed is 13.5 and the scale
        // is 7.5 / 100 = 0.075.
        Assert.Equal(new[] { 13.5f, 12.5f, 11.5f }[alien.colorIndex], alien.GetComponent<AlienMovement>().verticalSpeed);
        Assert.Equal(new[] { 7.5f, 6.5f, 5.5f }[alien.colorIndex] / 100f, alien.transform.localScale.x, 4);
        // Every human type takes vertical 11.5 and horizontal 8.5, the values of fields 10 and 7.
        Assert.All(One<HumanSpawner>().humanCraftTypes, h => Assert.Equal((11.5f, 8.5f), (h.verticalSpeed, h.horizontalSpeed)));
        Assert.False(settings.GameSettingsPopup.activeSelf);
        // A field left empty keeps its value; the others are still saved and applied.
        Tap("SettingsButton");
        ((InputField)inputs[0].GetValue(settings)).text = "";
        ((InputField)inputs[10].GetValue(settings)).text = 20.5f.ToString();
        // Field 0, left empty, keeps 1.5, while field 10, set to 20.5, changes every human's
        // vertical speed.
        Tap("SettingsSave");
        Assert.Equal(1.5f, settings.SpawnRateAliens);
        Assert.All(One<HumanSpawner>().humanCraftTypes, h => Assert.Equal(20.5f, h.verticalSpeed));
    }

    [Fact]
    public void TheConfigIsDownloadedFromTheSettingsAddressAndApplied()
    {
        // Binding to port 0 lets the OS pick a free port, which is read and then released for
        // HttpListener to use.
        var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
        free.Stop();
        using var server = new HttpListener { Prefixes = { url } };
        server.Start();
        // Answers the first request with a JSON config written with single quotes that are
        // converted to double quotes. The continuation runs only if a request arrived.
        server.GetContextAsync().ContinueWith(c =>
        {
            c.Result.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes("{'aliens': {'alienBaseVSpeed': [3, 4, 5], 'alienBaseHSpeed': [0, 0, 1], 'alienTypeProbablity': [2, 1, 1], 'alienSpawnInterval': [0.5], 'alienDecrementalSpawnInterval': [5], 'aleinIntervalDecrement': [0.2]}}".Replace('\'', '"')));
            c.Result.Response.Close();
        }, TaskContinuationOptions.OnlyOnRanToCompletion);
        // The config address is set in the hook, before play starts.
        Play(beforeStart: () => GameConfigManager.Instance.configUrl = url + "gameConfig.json");
        // Sleeps 20 ms of real time per step so the HTTP response can arrive, for up to 5 s of
        // game time.
        Assert.True(Engine.StepUntil(() => { Thread.Sleep(20); return GameConfigManager.Instance.isConfigLoaded; }, 5));
        Engine.Frame();
        var spawner = One<AlienSpawner>();
        Assert.Equal(new[] { 3f, 4f, 5f }, spawner.alienCraftTypes.Select(a => a.verticalSpeed));
        // Weights 2, 1 and 1 sum to 4, which gives probabilities 0.5, 0.25 and 0.25.
        Assert.Equal(new[] { 0.5f, 0.25f, 0.25f }, spawner.alienCraftTypes.Select(a => a.spawnProbability));
        // The interval and the reduction step come from alienSpawnInterval and
        // alienDecrementalSpawnInterval.
        Assert.Equal((0.5f, 5f), (spawner.spawnInterval, spawner.reduceEvery));
    }

    [Fact]
    public void PlatformNoLivesEndsTheRoundAndStartGameBeginsAFreshOne()
    {
        Play();
        // Event type 1 from the platform ends the round and sends EndGame; event type 0 then
        // starts a new round with all 3 lives.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.SpaceNinja, 1, "{}"), 0.1f);
        Assert.True(SpaceGameManager.Instance.isGameOver);
        Assert.Equal("EndGame", (string)Outbox(AndroidPlatform.Outbox.Count - 1)["eventType"]);
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.SpaceNinja, 0, "{}"), 0.1f);
        Assert.False(SpaceGameManager.Instance.isGameOver);
        Assert.Equal(3, Score.life);
    }

    [Fact]
    public void AliensSpawnByTheirWeights()
    {
        Play(beforeStart: () =>
        {
            // The true argument finds the spawner even while it is inactive.
            var spawner = Object.FindObjectOfType<AlienSpawner>(true);
            // The tiny interval lets an alien spawn about every frame. Weights 6, 3 and 1 mean
            // 60%, 30% and 10%.
            spawner.spawnInterval = 0.001f;
            for (int i = 0; i < 3; i++) spawner.alienCraftTypes[i].spawnProbability = new[] { 6, 3, 1 }[i];
        });
        var counts = new Dictionary<string, int>();
        for (int f = 0; f < 300; f++)
        {
            Engine.Frame();
            // Destroying each counted alien keeps it from being counted again next frame. Clones
            // are named after the prefab with "(Clone)" appended.
            foreach (var a in All<AlienMovement>()) { counts[a.name] = counts.GetValueOrDefault(a.name) + 1; Object.Destroy(a.gameObject); }
        }
        // About 300 spawns give roughly 180, 90 and 30; the ranges allow for random spread.
        for (int i = 0; i < 3; i++) Assert.InRange(counts[$"Alien{i}(Clone)"], new[] { 150, 65, 15 }[i], new[] { 210, 115, 50 }[i]);
    }

    [Fact]
    public void TheEarthMeterTakesALifeAtItsThresholdAndItsSplashFades()
    {
        Play();
        // Twenty landings keep all lives; the twenty-first takes one and resets the count to 0.
        for (int i = 0; i < 20; i++) Score.AliensOnEarth(1);
        Assert.Equal((3, 20), (Score.life, Score.aliensOnEarth));
        Score.AliensOnEarth(1);
        Assert.Equal((2, 0), (Score.life, Score.aliensOnEarth));
        // The background tint flashes to alpha 0.5 and fades out within 1.6 s.
        var tint = Score.gameBackground.GetComponent<SpriteRenderer>();
        Assert.Equal(0.5f, tint.color.a);
        Engine.Step(1.6f);
        Assert.Equal(0f, tint.color.a);
    }
}
