/*
 * Xunit checks for FruitMandi: the constructor clears static log state and seeds Random before
 * each scene load, and Load marks the tutorial as seen. Thrown finds spawned clones still on
 * screen, WaitFor steps until one appears, and Swipe drives the blade with the mouse across given
 * objects. Together they check launch and tutorial, spawning, slicing and combos, bombs and lives,
 * the timer, end results and platform messages.
 */
using System.IO;
using System.Linq;
using FruitMandi;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BF = System.Reflection.BindingFlags;

public class FruitMandiTests : World
{
    public FruitMandiTests()
    {
        typeof(GameService).GetField("logController", BF.NonPublic | BF.Static).SetValue(null, null);
        PersistentData.logsInfo = null;
        Random.InitState(1);
    }

    static void Load(bool tutorialSeen = true)
    {
        if (tutorialSeen) PlayerPrefs.SetInt("fruit_mandi_tutorial0", 1);
        SceneManager.LoadScene("FruitMandi");
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Spawned objects are clones named name + "(Clone)"; y above -5 leaves out those that have
    /// fallen off the bottom. Returns null when none matches.
    /// </summary>
    static GameObject Thrown(string name) =>
        Object.FindObjectsOfType<Rigidbody2D>().Select(b => b.gameObject).FirstOrDefault(g => g.name == name + "(Clone)" && g.transform.position.y > -5);

    static GameObject WaitFor(string name)
    {
        Assert.True(Engine.StepUntil(() => Thrown(name) != null, 20));
        return Thrown(name);
    }

    /// <summary>One swipe: press away from the targets, pass over each, release.</summary>
    static void Swipe(params GameObject[] targets)
    {
        // The press starts at screen point (1080, 1920), away from the targets, so the blade only
        // cuts where it is moved to.
        Input.PressMouse(0, new Vector3(1080, 1920));
        Engine.Frame();
        foreach (GameObject target in targets)
        {
            // The jump to the target moves the blade fast enough to cut in the first frame; the
            // second frame lets the hit be handled.
            Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
            Engine.Frame();
            Engine.Frame();
        }
        Input.ReleaseMouse(0, Input.mousePosition);
        Engine.Frame();
    }

    static Blade Blade => Object.FindObjectOfType<Blade>();
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Reads the private end panel field declared on CommonGameEndCtrl from the scene's GameEndCtrl
    /// by reflection.
    /// </summary>
    static GameObject EndUI => (GameObject)typeof(Games.CommonGameEndCtrl).GetField("gameEndUI", BF.NonPublic | BF.Instance).GetValue(Object.FindObjectOfType<GameEndCtrl>());
    static JObject LastOut() => JObject.Parse(AndroidPlatform.Outbox.Last());

    [Fact]
    public void LaunchShowsTheTutorialOnceThenTheRoundStarts()
    {
        // A file named like the bundle in the launch message is put in persistent storage first.
        File.WriteAllText(Path.Combine(persistent, "fruitmandi.bundle"), "bundle");
        var launch = JObject.Parse(@"{ 'gameInfo': { 'level': '1', 'gameType': '2', 'idInfo': { 'gameId': '7' },
            'content': { 'gameConfig': { 'gameType': '2', 'asset': { 'bundleUrl': 'https://cdn/fruitmandi.bundle', 'contentData': { 'fileName': 'FruitMandi' } } } },
            'extra': { 'data': { 'nextLevel': '2' } } }, 'settings': { 'isMusicActive': true } }");
        // The launch message loads the scene, and the tutorial is shown because its flag was not
        // set beforehand.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("ls", 0, launch), 0.1f);
        Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == "FruitMandi", 5));
        Engine.Frame();
        var tutorial = Object.FindObjectOfType<Games.TutorialCtrl>();
        Assert.True(tutorial.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("fruit_mandi_tutorial0"));
        Assert.Null(Thrown("Apple") ?? Thrown("Mango"));

        // A touch that begins at x 800 and moves to x 200 is a swipe; it closes the tutorial and
        // starts the level.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(800, 900) } };
        Engine.Frame();
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 900) } };
        Engine.Frame();
        Input.touches = new Touch[0];
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(FruitMandi.GameManager.instance.hasLevelStarted);
        Assert.True(Object.FindObjectOfType<GameStartCtrl>().GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(WaitFor("Apple") ?? Thrown("Mango"));
    }

    [Fact]
    public void SpawnerThrowsFruitUpThenGroupsBombsChocolateBombAndDragonFruit()
    {
        Load();
        Engine.Step(1.05f);
        // After 1.05 s exactly one fruit has been thrown, upward (11 to 16) with a small sideways
        // speed.
        var first = Object.FindObjectsOfType<FruitCtrl>().Single().GetComponent<Rigidbody2D>();
        Assert.Equal(1f, first.gravityScale);
        Assert.InRange(first.velocity.x, -1.5f, 1.5f);
        Assert.InRange(first.velocity.y, 11f, 16f);
        Engine.Step(4f);
        Assert.True(Object.FindObjectsOfType<FruitCtrl>().Length >= 4);
        Assert.NotNull(WaitFor("Bomb"));
        Assert.NotNull(WaitFor("ChocolateBomb"));
        Assert.NotNull(WaitFor("DragonFruit"));
    }

    [Fact]
    public void SlicingAFruitSplitsItAndScores()
    {
        Load();
        GameObject fruit = WaitFor("Apple");
        Swipe(fruit);
        // Unity's bool conversion is false for a destroyed object, so the sliced fruit is gone.
        Assert.False(fruit);
        Assert.NotNull(GameObject.Find("AppleHalf1(Clone)"));
        Assert.NotNull(GameObject.Find("AppleHalf2(Clone)"));
        Assert.Contains(Blade.chop, Blade.GetComponent<AudioSource>().Played);
        Engine.Frame();
        Assert.Equal("1", Text("Score"));
        Assert.Equal(1, FruitMandi.GameManager.instance.playerScore);
        string csv = File.ReadAllText(Path.Combine(persistent, "Logs", "temp.csv"));
        // The score log row goes from 0 to 1, and a Chop row names a fruit.
        Assert.Contains("ScoreUpdate,,,,,,,0,1", csv);
        Assert.Contains("Chop,,,,,,,,,,,Fruit", csv);
    }

    [Fact]
    public void TheBladeCutsOnlyWhileMovingFasterThanMinCuttingVelocity()
    {
        Load();
        var collider = Blade.GetComponent<CircleCollider2D>();
        Input.PressMouse(0, new Vector3(100, 100));
        Engine.Frame();
        // A press without movement leaves the cutting collider off; a 400-pixel move within one
        // frame turns it on and puts the blade under the pointer; the next still frame turns it
        // off again.
        Assert.False(collider.enabled);
        Input.mousePosition = new Vector3(500, 500);
        Engine.Frame();
        Assert.True(collider.enabled);
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(500, 500)).x, Blade.transform.position.x, 3);
        Engine.Frame();
        Assert.False(collider.enabled);
    }

    [Fact]
    public void TwoFruitsInOneSwipeShowTheCombo()
    {
        Load();
        Assert.True(Engine.StepUntil(() => Object.FindObjectsOfType<FruitCtrl>().Count(f => f.transform.position.y > -5) >= 2, 20));
        var fruits = Object.FindObjectsOfType<FruitCtrl>().Where(f => f.transform.position.y > -5).Take(2).Select(f => f.gameObject).ToArray();
        Swipe(fruits);
        var combo = GameObject.Find("Combo");
        Assert.True(combo.activeSelf);
        // Two fruits in one swipe show the combo_2 image, which hides after 0.6 s.
        Assert.Equal("combo_2", combo.GetComponent<Image>().sprite.name);
        Engine.Step(0.6f);
        Assert.False(combo.activeSelf);
    }

    [Fact]
    public void ABombCostsALifeAndTheScorePenalty()
    {
        Load();
        GameObject bomb = WaitFor("Bomb");
        Swipe(bomb);
        Assert.False(bomb);
        // Lives go from three to two: image 2 shows the empty sprite and image 1 stays full. A -10
        // text appears, and the score text shows it after 1.1 s.
        Assert.Equal(2, FruitMandi.GameManager.life);
        var manager = FruitMandi.GameManager.instance;
        Assert.Same(manager.nolife, manager.lifeImgs[2].sprite);
        Assert.Same(manager.fillLife, manager.lifeImgs[1].sprite);
        Assert.Contains(Blade.bomb, Blade.GetComponent<AudioSource>().Played);
        Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text == "-10");
        Engine.Step(1.1f);
        Assert.Equal("-10", Text("Score"));
        Assert.Equal(1, Blade.BombCollission);
    }

    [Fact]
    public void TheLastLifeLostEndsTheRoundAndSendsTheResult()
    {
        Load();
        // With one life left, a single bomb ends the round.
        FruitMandi.GameManager.life = 1;
        Swipe(WaitFor("Bomb"));
        Assert.True(EndUI.activeSelf);
        Assert.Equal("SCORE: -10", GameObject.Find("ScoreTxt").GetComponent<TextMeshProUGUI>().text);
        // The best score stays at 0 when the round ends at -10.
        Assert.Equal("BEST: 0", GameObject.Find("BestScoreTxt").GetComponent<TextMeshProUGUI>().text);
        var sent = LastOut();
        Assert.Equal(("GameEnd", "GameEnd"), ((string)sent["messageFor"], (string)sent["eventType"]));
        Assert.Equal(-10, (int)sent["eventData"]["eventData"]["score"]);
        Assert.Equal("Lose", (string)sent["eventData"]["eventData"]["gameEnd"]);
        // After the end, no more bodies are thrown.
        int thrown = Object.FindObjectsOfType<Rigidbody2D>().Length;
        Engine.Step(3f);
        Assert.True(Object.FindObjectsOfType<Rigidbody2D>().Length <= thrown);
    }

    [Fact]
    public void DragonFruitHitPlaysItsSoundAndAddsItsScore()
    {
        Load();
        Swipe(WaitFor("DragonFruit"));
        Assert.Contains(Blade.dFruit, Blade.GetComponent<AudioSource>().Played);
        // A dragon fruit is worth 5.
        Assert.Equal(5, FruitMandi.GameManager.instance.playerScore);
    }

    [Fact]
    public void TimerRunsOutToGameOverWithTheTimerReason()
    {
        Load();
        // A 2.5 s timer shows 2 after 1 s, and the round ends within 3 more.
        Object.FindObjectOfType<FruitSpawner>().timerDelay = 2.5f;
        Engine.Step(1f);
        Assert.Equal("2", Text("Timer"));
        Assert.True(Engine.StepUntil(() => EndUI.activeSelf, 3));
        Assert.Equal("0", Text("Timer"));
        Assert.Equal("Timer", (string)LastOut()["eventData"]["eventData"]["gameEnd"]);
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore_FruitMandi"));
    }

    [Fact]
    public void PlatformNoLivesOpensTheLivesPurchaseAndStartGameReplays()
    {
        Load();
        // Code 1 sends AreLivesAvailable; the short timer then ends the round. A message with code
        // 0 afterwards replays the scene, hides the end panel and writes a new log file.
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("fruit_mandi", 1, "{}"), 0.1f);
        Assert.Equal("AreLivesAvailable", (string)LastOut()["eventType"]);
        Object.FindObjectOfType<FruitSpawner>().timerDelay = 0.5f;
        Engine.Step(1f);
        Assert.True(EndUI.activeSelf);
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg("fruit_mandi", 0, "{}"), 0.2f);
        Assert.Equal("FruitMandi", SceneManager.GetActiveScene().name);
        Assert.False(EndUI.activeSelf);
        Assert.True(FruitMandi.GameManager.instance.hasLevelStarted);
        Assert.True(File.Exists(Path.Combine(persistent, "Logs", "fruit_mandi_0_1.csv")));
    }
}
