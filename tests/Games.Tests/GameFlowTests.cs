/*
 * Runs the shared game flow (tutorial, countdown, start, game over, click sound, retry and home)
 * on small scene setups and checks what each step leaves behind. StartCtrl appends each overridden
 * callback to log, so a test can compare the exact order of the tutorial, sound and start calls.
 * Field, Get and Put read or replace private fields anywhere up the base-type chain. The retry
 * tests share the static end and popup references, which GameScene sets again on every load of
 * "Game".
 */
using System.Collections.Generic;
using System.Reflection;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The shared game flow through the bases, with the smallest subclass a game would write.</summary>
public class GameFlowTests : World
{
    /// <summary>
    /// Minimal game subclass. Start launches with "tut", which pairs with the "tut0" PlayerPrefs
    /// flag the tests set and read. Each hook logs a short entry, such as "start 3", "1/3" and
    /// "end" for a three-screen tutorial.
    /// </summary>
    class StartCtrl : BaseGameStartCtrl
    {
        public List<string> log = new List<string>();
        public bool countDown { set => isCountDownAvailable = value; }
        void Start() => OnGameLaunched("tut");
        protected override void StartGame() { base.StartGame(); log.Add("game"); }
        public override void TutorialStartWriteLog(int totalSteps) => log.Add("start " + totalSteps);
        public override void TutorialStepWriteLog(int currentStepNum, int totalSteps) => log.Add(currentStepNum + "/" + totalSteps);
        public override void TutorialEndWriteLog() => log.Add("end");
        public override void PlayBGSound(bool status) => log.Add("bg " + status);
    }

    /// <summary>
    /// Walks from the runtime type up through each base type and looks only at fields declared on
    /// that type, so private fields of base classes are found. The loop has no end test: a name
    /// missing from the whole chain leaves t null and throws a NullReferenceException.
    /// </summary>
    static FieldInfo Field(object o, string n)
    {
        for (var t = o.GetType(); ; t = t.BaseType)
            if (t.GetField(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) return f;
    }
    static T Get<T>(object o, string n) => (T)Field(o, n).GetValue(o);
    static T Put<T>(object o, string n, T v) { Field(o, n).SetValue(o, v); return v; }
    static T New<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    StartCtrl c;
    GameObject gameUI;

    /// <summary>
    /// tutorialSeen stores "tut0" as 1 in advance, so the launch acts like a returning player.
    /// Three named placeholder sprites give the tutorial three screens, so the log counts 3 steps
    /// and the sprite names tut_0 to tut_2 show the current screen. The game UI starts inactive so
    /// that its activation can be asserted.
    /// </summary>
    StartCtrl Launch(bool tutorialSeen, bool countDown = false)
    {
        if (tutorialSeen) PlayerPrefs.SetInt("tut0", 1);
        c = Engine.Place<StartCtrl>();
        c.countDown = countDown;
        var tut = Get<TutorialCtrl>(c, "tutorialCtrl");
        tut.tutorialScreens = new Sprite[3];
        for (int i = 0; i < 3; i++) { tut.tutorialScreens[i] = Sprite.Create(null, default, default); tut.tutorialScreens[i].name = "tut_" + i; }
        gameUI = Put(c, "gamePlayUIParentGO", new GameObject("ui"));
        gameUI.SetActive(false);
        Engine.Frame();
        return c;
    }

    [Fact]
    public void FirstLaunchShowsTheTutorialOnceStepByStepThenStartsTheGame()
    {
        Launch(false);
        var tut = Get<TutorialCtrl>(c, "tutorialCtrl");
        Assert.Equal("tut_0", tut.screenImage.sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("tut0"));

        // One drag to the left, held for several frames, moves one step.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 300) } };
        // The Began touch gets its own frame so that the later Moved touch reads as a 300-pixel
        // drag to the left.
        Engine.Frame();
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 300) } };
        Engine.Step(0.3f);
        Input.touches = new Touch[0];
        // The move was held for 0.3 s of stepped frames, yet the tutorial advanced only one
        // screen.
        Assert.Equal("tut_1", tut.screenImage.sprite.name);

        var next = New<Button>();
        next.onClick.AddListener(tut.OnNextBtnClick);
        next.onClick.Invoke();
        Assert.Equal("tut_2", tut.screenImage.sprite.name);
        Assert.False(gameUI.activeSelf);
        next.onClick.Invoke();

        // The first step is logged when the tutorial shows, and the swipe and the first click log
        // the next two. Then come end, background sound on and the game.
        Assert.Equal(new[] { "start 3", "1/3", "2/3", "3/3", "end", "bg True", "game" }, c.log);
        Assert.False(tut.gameObject.activeSelf);
        Assert.True(gameUI.activeSelf);
    }

    [Fact]
    public void ReturningPlayerStartsAtOnceWithoutTutorial()
    {
        Launch(true);
        Assert.Equal(new[] { "bg True", "game" }, c.log);
        Assert.True(gameUI.activeSelf);
    }

    [Fact]
    public void CountDownShowsThreeTwoOneWithItsClipsThenStartsTheGame()
    {
        Launch(true, countDown: true);
        var cd = Get<Games.CountDownCtrl>(c, "countDownCtrl");
        var text = Get<TextMeshProUGUI>(cd, "countDownText");
        var seen = new List<string>();
        // Samples the countdown text on each stepped frame. A value is recorded only while the
        // text is active, non-empty and different from the last one recorded, so a digit held over
        // many frames counts once. Sampling stops once "game" is logged, with 8 as the limit.
        Assert.True(Engine.StepUntil(() =>
        {
            if (text.gameObject.activeSelf && text.text != "" && (seen.Count == 0 || seen[^1] != text.text)) seen.Add(text.text);
            return c.log.Contains("game");
        }, 8));
        Assert.Equal(new[] { "3", "2", "1" }, seen);
        Assert.Equal(4, cd.GetComponent<AudioSource>().Played.Count);
        Assert.False(text.gameObject.activeSelf);
    }

    [Fact]
    public void GameOverShowsFormattedScoreAndKeepsTheBest()
    {
        var end = Engine.Place<BaseGameEndCtrl>();
        var score = Put(end, "scoreTxt", New<TextMeshProUGUI>());
        var best = Put(end, "bestScoreTxt", New<TextMeshProUGUI>());
        var ui = Put(end, "gameEndUI", new GameObject("end"));
        ui.SetActive(false);
        PlayerPrefs.SetInt(Globals.highScorePlayerPrefKey, 8);

        // 12 beats the stored 8, so the given format fills the score text and 12 becomes the best.
        end.GameOver(12, "Points {0}");
        Assert.True(ui.activeSelf);
        Assert.Equal("Points 12", score.text);
        Assert.Equal("BEST: 12", best.text);
        // 5 is below 12. With no format the score reads "SCORE: 5", and the best stays 12 both on
        // screen and in PlayerPrefs.
        end.GameOver(5);
        Assert.Equal("SCORE: 5", score.text);
        Assert.Equal("BEST: 12", best.text);
        Assert.Equal(12, PlayerPrefs.GetInt(Globals.highScorePlayerPrefKey));
    }

    [Fact]
    public void ClickSoundPlaysTheClickClip()
    {
        var audio = Engine.Place<CommonAudioCtrl>();
        var click = New<Button>();
        click.onClick.AddListener(CommonAudioCtrl.instance.PlayClickAction);
        click.onClick.Invoke();
        Assert.Equal(new[] { audio.clickAction }, audio.GetComponent<AudioSource>().Played);
    }

    /// <summary>
    /// These are static because GameScene is a static callback that runs on each load of "Game". A
    /// reload overwrites both with the new scene's objects.
    /// </summary>
    static BaseGameEndCtrl end;
    static PopupWithSingleBtnCtrl popup;

    static void GameScene()
    {
        Engine.Place<GameManager>();
        end = Engine.Place<BaseGameEndCtrl>();
        Put(end, "retryBtn", New<Button>());
        Put(end, "homeBtn", New<Button>());
        popup = Get<PopupWithSingleBtnCtrl>(end, "popupCtrl");
        popup.gameObject.SetActive(false);
    }

    void LoadGame(int lives)
    {
        // allowed_games_count is the lives counter. With 2, retry goes through and leaves 1; with
        // 1 or 0, retry opens the out-of-lives popup instead.
        KeyParameter.allowed_games_count = lives;
        Engine.RegisterScene("Game", GameScene);
        SceneManager.LoadScene("Game");
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void RetrySpendsALifeAndReloadsTheGameHomeLeaves()
    {
        LoadGame(2);
        var before = GameManager.instance;
        Get<Button>(end, "retryBtn").onClick.Invoke();
        Engine.Step(0.1f);
        Assert.Equal(1, KeyParameter.allowed_games_count);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.NotSame(before, GameManager.instance);
        // popup now refers to the reloaded scene's popup, set by GameScene, which starts hidden.
        Assert.False(popup.gameObject.activeSelf);

        Get<Button>(end, "homeBtn").onClick.Invoke();
        Assert.Equal(1, Application.QuitCount);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void RetryWithoutLivesOffersToBuyLives(int lives)
    {
        LoadGame(lives);
        var before = GameManager.instance;
        Get<Button>(end, "retryBtn").onClick.Invoke();
        Engine.Frame();
        Assert.Same(before, GameManager.instance);
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Out Of Lives", popup.title.text);
        Assert.Equal(DisplayMsgs.noLives, popup.message.text);
        Assert.Equal("Home", popup.buttonText.text);

        // The popup's Home button asks the platform whether lives are available, and that request
        // is the last outgoing platform message.
        popup.okButton.onClick.Invoke();
        Assert.Contains("AreLivesAvailable", AndroidPlatform.Outbox[^1]);
    }
}
