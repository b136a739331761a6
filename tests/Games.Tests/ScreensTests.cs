/*
 * Runs shared screens end to end. Launch sends the platform's launch message and steps until the
 * expected scene is active. Tests then find screens even while hidden, tap their buttons by path
 * and read events from AndroidPlatform.Outbox. Time moves through Engine.Step and Engine.Frame,
 * with real sleeps only where a local HTTP server has to answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Custom.Utils;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : World
{
    static T New<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();
    /// <summary>
    /// Passing true includes inactive objects, since a screen under test may start hidden.
    /// </summary>
    static T Placed<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>(true);
    /// <summary>
    /// The button is found by its path under the screen, such as QuitScreen/No, and its onClick is
    /// invoked directly.
    /// </summary>
    static void Tap(Component screen, string button) => screen.transform.Find(button).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Returns the nested payload of the last event of that type; Last throws if no such event was
    /// sent.
    /// </summary>
    static JToken Sent(string eventType) => AndroidPlatform.Outbox.Select(JObject.Parse).Last(m => (string)m["eventType"] == eventType)["eventData"]["eventData"];

    /// <summary>The platform's app-launch data, edited per test; with the bundle in place the launcher loads ColorTap.</summary>
    void Launch(Action<JObject> edit = null, bool bundle = true)
    {
        // With the bundle file present the launch must end in the game scene; without it, in the
        // main menu.
        if (bundle) File.WriteAllText(Path.Combine(persistent, "colortap.bundle"), "bundle");
        JObject data = LaunchTests.LaunchData();
        data["gameInfo"]["extra"]["data"]["username"] = "Asha";
        // Edits run after the defaults, so a test can override any field, including the username.
        edit?.Invoke(data);
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.LaunchScene, 0, data), 0.1f);
        Assert.True(Engine.StepUntil(() => SceneManager.GetActiveScene().name == (bundle ? SceneNames.ColorTap : Scenes.MainMenu), 5));
    }

    [Fact]
    public void EscapeShowsTheQuitDialogNoResumesYesLeavesTheLevel()
    {
        Launch();
        var quit = Placed<QuitScreenCtrl>();
        Input.PressKey(KeyCode.Escape);
        // After a one-second step the game is paused and the dialog is at full scale with no
        // rotation.
        Engine.Step(1);
        Assert.Equal((0f, true, Vector3.one, Vector3.zero), (Time.timeScale, quit.Quitscreen.activeSelf, quit.Quitscreen.transform.localScale, quit.Quitscreen.transform.eulerAngles));
        Tap(quit, "QuitScreen/No");
        Assert.Equal((1f, false), (Time.timeScale, quit.Quitscreen.activeSelf));
        Tap(quit, "QuitScreen/Yes");
        Assert.Equal(("Quit", 1), ((string)Sent("leave_level"), Application.QuitCount));
    }

    TournamentOverCall Tournament(DateTimeOffset end)
    {
        // The end time is written in the round-trip o format, offset included.
        Launch(d => (d["gameInfo"]["plateformType"], d["tournamentInfo"]["endDateTime"]) = ("tournament", end.ToString("o")));
        return Placed<TournamentOverCall>();
    }

    [Fact]
    public void TournamentEndPopupOkEndsGame()
    {
        var end = DateTimeOffset.UtcNow.AddSeconds(3);
        var tc = Tournament(end);
        var popup = tc.popupWithSingleBtn;
        Assert.True(Engine.StepUntil(() => popup.gameObject.activeSelf, 4));
        Assert.Equal(("Tournament Ended", "Ok", true), (popup.message.text, popup.buttonText.text, tc.tournamentOverPopup.activeSelf));
        // The shown end time is the UTC end plus five hours, in this exact spaced pattern.
        Assert.Equal(end.UtcDateTime.AddHours(5).ToString("dd / MM / yyyy,   hh:  mm tt "), tc.tournamentEndTime.text);
        popup.okButton.onClick.Invoke();
        Assert.Equal("NORMAL", (string)Sent("leave_level"));
    }

    [Fact]
    public void TournamentDelayIsTheEndInstantMinusNow()
    {
        // The end is an hour ahead but written with a +5:30 offset. The pop-up stays hidden at 59
        // min and shows by 61 min, so the offset does not shift the delay.
        var popup = Tournament(DateTimeOffset.UtcNow.AddHours(1).ToOffset(TimeSpan.FromHours(5.5))).popupWithSingleBtn.gameObject;
        Engine.Step(3540, 5);
        Assert.False(popup.activeSelf);
        Engine.Step(120, 5);
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void OfflineShowsTheNoInternetScreenUntilHomeFindsTheNetwork()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Launch();
        var checker = Placed<InternetChecker>();
        Assert.Equal((0f, true), (Time.timeScale, checker.NoInternetScreen.activeSelf));
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Tap(checker, "NoInternetScreen/Home");
        Assert.Equal((1f, false), (Time.timeScale, checker.NoInternetScreen.activeSelf));
    }

    [Fact]
    public void ATapOnAWiredButtonPlaysTheClick()
    {
        Launch();
        Tap(Placed<InternetChecker>(), "NoInternetScreen/Home");
        Assert.Equal(new[] { "Click" }, Placed<Games.CommonAudioCtrl>().GetComponent<AudioSource>().Played.Select(c => c.name));
    }

    /// <summary>
    /// The bytes the local server sends as the avatar image.
    /// </summary>
    static byte[] Png => Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAADAAAAAg");

    ProfileLoading Profile(string gameType, string platform, string pic)
    {
        Scenes.Start();
        Launch(d => (d["gameInfo"]["gameType"], d["gameInfo"]["plateformType"], d["gameInfo"]["extra"]["data"]["pic"], d["gameInfo"]["extra"]["data"]["sponsorImage"]) = (gameType, platform, pic, pic));
        var p = Placed<ProfileLoading>();
        // Runs at least two frames and up to 500, with 10 ms sleeps, until picImage has a sprite.
        // The sprite test is Unity's null check, and the default picture also ends the wait.
        for (int i = 0; i < 500 && (i < 2 || !p.picImage.sprite); i++) { Engine.Frame(); Thread.Sleep(10); }
        return p;
    }

    [Fact]
    public void ProfileShowsNameAndAvatarPerGameType()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
        free.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        // Answers the root path with the image bytes and anything else with 404. The loop stops
        // once the using declaration disposes the listener.
        new Thread(() => { while (server.IsListening) try { var c = server.GetContext(); c.Response.StatusCode = c.Request.Url.AbsolutePath == "/" ? 200 : 404; c.Response.OutputStream.Write(Png); c.Response.Close(); } catch { } }) { IsBackground = true }.Start();

        var p = Profile("3", "default", url);
        Assert.Equal(("Asha", 48), (p.userName.text, p.picImage.sprite.texture.width));
        // A path that answers 404 gives the default picture.
        p = Profile("3", "default", url + "x.png");
        Assert.Same(p.defaultPlayerPic, p.picImage.sprite);
        // Game type 1 names the player Trial. Type 2 shows Tournament only on the tournament
        // platform and an empty name otherwise.
        Assert.Equal("Trial", Profile("1", "default", url).userName.text);
        p = Profile("2", "tournament", url);
        Assert.Equal(("Tournament", 48), (p.userName.text, p.picImage.sprite.texture.width));
        Assert.Equal("", Profile("2", "default", url).userName.text);
    }

    [Fact]
    public void CheatScreenShowsMessageThenQuits()
    {
        Launch();
        var cheat = Placed<CheatDetectionCallBackHandler>();
        cheat.OnSpeedHackDetector();
        Assert.Equal((true, "Speed Hack Detected! Game will be Closed."), (cheat.CheatDetectionScreen.activeSelf, cheat.ErrorMsg.text));
        // Nothing quits within 2 s, and one quit happens by 3.5 s.
        Engine.Step(2);
        int before = Application.QuitCount;
        Engine.Step(1.5f);
        Assert.Equal((0, 1), (before, Application.QuitCount));
    }

    [Fact]
    public void TheHeartbeatKeptFromTheLauncherReportsInTheGame()
    {
        Launch();
        Assert.True(Engine.StepUntil(() => AndroidPlatform.Outbox.Any(m => m.Contains("\"heartbeat\"")), 6));
        Assert.Equal(0, (int)Sent("heartbeat"));
    }

    [Fact]
    public void SplashFillsBarThenLoadsMenu()
    {
        Launch(bundle: false);
        var splash = Placed<SpalshHandler>();
        Engine.Step(2);
        // At 2 s the bar is near half full; by 4.5 s the menu scene is active.
        Assert.InRange(splash.loadingbar.fillAmount, 0.45f, 0.55f);
        Engine.Step(2.5f);
        Assert.Equal(Scenes.MenuScene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LivesOverPopupShowsTitleMessageAndButtonTextOnceEach()
    {
        Launch();
        Engine.Frame();
        // One allowed game makes the Retry tap reach the out-of-lives pop-up.
        KeyParameter.allowed_games_count = 1;
        GameObject.Find("Retry").GetComponent<Button>().onClick.Invoke();
        var popup = UnityEngine.Object.FindObjectOfType<PopupWithSingleBtnCtrl>();
        Assert.Equal(("Out Of Lives", DisplayMsgs.noLives, "Home"), (popup.title.text, popup.message.text, popup.buttonText.text));
    }

    [Fact]
    public void MessageShowsAVariation()
    {
        // Clearing the static instance lets the newly placed manager register as Instance.
        MessageManager.Instance = null;
        var text = New<TextMeshProUGUI>();
        Engine.Place<MessageManager>().messages.Add(new MessageManager.MessageData { key = "InvalidAction", variations = new List<string> { "No", "Try again" }, textFieldTmp = text });
        MessageManager.Instance.DisplayMessage("InvalidAction");
        // Either variation is accepted.
        Assert.Contains(text.text, new[] { "No", "Try again" });
    }

    [Fact]
    public void AppPauseCheckerRaisesOnlyChanges()
    {
        var heard = new List<bool>();
        // The event is static, so listeners left from earlier tests are removed first.
        AppPauseChecker.AppPauseStateEvent.RemoveAllListeners();
        AppPauseChecker.AppPauseStateEvent.AddListener(heard.Add);
        Launch();
        // Pausing raises true; losing focus while already paused raises nothing; regaining focus
        // raises false.
        Engine.SendApplicationPause(true);
        Engine.SendApplicationFocus(false);
        Engine.SendApplicationFocus(true);
        Assert.Equal(new[] { true, false }, heard);
    }

    [Fact]
    public void RootCheckAsksThePlatform()
    {
        Assert.False(AppUtils.IsJailBroken());
        Assert.Contains((LogType.Log, "Android RootChecker > False"), Debug.Lines);
    }
}
