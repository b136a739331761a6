using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Custom.Utils;
using Launcher.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : World
{
    public ScreensTests() => PersistentData.gameInfo = new GameInfo { gameType = "3", plateformType = "tournament", extra = new ExtraInfo { data = new ExtraData { username = "Asha" } } };

    static Newtonsoft.Json.Linq.JToken Data(int i) => Outbox(i)["eventData"]["eventData"];
    static T New<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    [Fact]
    public void EscapePopsInQuitScreenNoResumesYesQuits()
    {
        var quit = Engine.Place<QuitScreenCtrl>();
        var screen = quit.Quitscreen = new GameObject("Q", typeof(RectTransform));
        Engine.Place<GameOverScreenCtrl>();
        Input.PressKey(KeyCode.Escape);
        Engine.Step(1);
        Assert.Equal((0f, Vector3.one, Vector3.zero), (Time.timeScale, screen.transform.localScale, screen.transform.eulerAngles));
        quit.OnNoButtonClicked();
        Assert.Equal((1f, false), (Time.timeScale, screen.activeSelf));
        quit.OnYesButtonClicked();
        Assert.Equal(("Quit", 1), ((string)Data(0), Application.QuitCount));
    }

    TournamentOverCall Tournament(DateTimeOffset end, int remaining = 0)
    {
        PersistentData.tournamentInfo = new TournamentInfo { startDateTime = "2026-01-01", endDateTime = end.ToString("o"), timezone = new TimezoneInfo { hours = "5" }, timeRemaining = remaining };
        var tc = Engine.Place<TournamentOverCall>();
        (tc.tournamentEndTime, tc.popupWithSingleBtn.message) = (New<Text>(), New<TextMeshProUGUI>());
        tc.popupWithSingleBtn.gameObject.SetActive(false);
        return tc;
    }

    [Fact]
    public void TournamentEndPopupOkEndsGame()
    {
        var end = DateTimeOffset.UtcNow.AddSeconds(3);
        var tc = Tournament(end);
        var popup = tc.popupWithSingleBtn;
        Assert.True(Engine.StepUntil(() => popup.gameObject.activeSelf, 4));
        Assert.Equal(("Tournament Ended", "Ok", true), (popup.message.text, popup.buttonText.text, tc.tournamentOverPopup.activeSelf));
        Assert.Equal(end.UtcDateTime.AddHours(5).ToString("dd / MM / yyyy,   hh:  mm tt "), tc.tournamentEndTime.text);
        popup.okButton.onClick.Invoke();
        Assert.Equal("NORMAL", (string)Data(0));
    }

    [Fact]
    public void TournamentDelayIsTheEndInstantMinusNow()
    {
        var popup = Tournament(DateTimeOffset.UtcNow.AddHours(1).ToOffset(TimeSpan.FromHours(5.5)), 600).popupWithSingleBtn.gameObject;
        Engine.Step(3540, 5);
        Assert.False(popup.activeSelf);
        Engine.Step(120, 5);
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void NoInternetPausesUntilHomeFindsTheNetwork()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        var checker = Engine.Place<InternetChecker>();
        Assert.Equal((0f, true), (Time.timeScale, checker.NoInternetScreen.activeSelf));
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        checker.OnHomeBtnClick();
        Assert.Equal((1f, false), (Time.timeScale, checker.NoInternetScreen.activeSelf));
    }

    static byte[] Png => Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAADAAAAAg");

    ProfileLoading Profile(string gameType, string platform, string pic)
    {
        var info = PersistentData.gameInfo;
        (info.gameType, info.plateformType, info.extra.data.pic, info.extra.data.sponsorImage) = (gameType, platform, pic, pic);
        var p = New<ProfileLoading>();
        (p.picImage, p.userName, p.defaultPlayerPic) = (New<Image>(), New<TextMeshProUGUI>(), new Sprite());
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
        new Thread(() => { while (server.IsListening) try { var c = server.GetContext(); c.Response.StatusCode = c.Request.Url.AbsolutePath == "/" ? 200 : 404; c.Response.OutputStream.Write(Png); c.Response.Close(); } catch { } }) { IsBackground = true }.Start();

        var p = Profile("3", "default", url);
        Assert.Equal(("Asha", 48), (p.userName.text, p.picImage.sprite.texture.width));
        p = Profile("3", "default", url + "x.png");
        Assert.Same(p.defaultPlayerPic, p.picImage.sprite);
        Assert.Equal("Trial", Profile("1", "default", url).userName.text);
        p = Profile("2", "tournament", url);
        Assert.Equal(("Tournament", 48), (p.userName.text, p.picImage.sprite.texture.width));
        Assert.Equal("", Profile("2", "default", url).userName.text);
    }

    [Fact]
    public void CheatScreenShowsMessageThenQuits()
    {
        var cheat = Engine.Place<CheatDetectionCallBackHandler>();
        cheat.CheatDetectionScreen.SetActive(false);
        cheat.OnSpeedHackDetector();
        Assert.Equal((true, "Speed Hack Detected! Game will be Closed."), (cheat.CheatDetectionScreen.activeSelf, cheat.ErrorMsg.text));
        Engine.Step(2);
        int before = Application.QuitCount;
        Engine.Step(1.5f);
        Assert.Equal((0, 1), (before, Application.QuitCount));
    }

    [Fact]
    public void HeartbeatReportsTheStateAcrossScenes()
    {
        Engine.Place<HeartBeat>();
        Engine.Place<CheckHeartBeat>();
        Engine.Frame();
        Assert.Equal(("heartbeat", 0), ((string)Outbox(0)["eventType"], (int)Data(0)));
        HeartBeat.Instance.CallHeartbeatUpdate(2);
        SceneManager.LoadScene(Scenes.MainMenu);
        Engine.Step(5.1f);
        Assert.Equal((3, 2), (AndroidPlatform.Outbox.Count, (int)Data(2)));
    }

    [Fact]
    public void SplashFillsBarThenLoadsMenu()
    {
        var splash = Engine.Place<SpalshHandler>();
        Engine.Step(2);
        Assert.InRange(splash.loadingbar.fillAmount, 0.45f, 0.55f);
        Engine.Step(2.5f);
        Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LivesOverPopupShowsTitleMessageAndButtonTextOnceEach()
    {
        LaunchTests.LaunchColorTap(persistent);
        KeyParameter.allowed_games_count = 1;
        GameObject.Find("Retry").GetComponent<Button>().onClick.Invoke();
        var popup = UnityEngine.Object.FindObjectOfType<PopupWithSingleBtnCtrl>();
        Assert.Equal(("Out Of Lives", DisplayMsgs.noLives, "Home"), (popup.title.text, popup.message.text, popup.buttonText.text));
    }

    [Fact]
    public void MessageShowsAVariation()
    {
        MessageManager.Instance = null;
        var text = New<TextMeshProUGUI>();
        Engine.Place<MessageManager>().messages.Add(new MessageManager.MessageData { key = "InvalidAction", variations = new List<string> { "No", "Try again" }, textFieldTmp = text });
        MessageManager.Instance.DisplayMessage("InvalidAction");
        Assert.Contains(text.text, new[] { "No", "Try again" });
    }

    [Fact]
    public void AppPauseCheckerRaisesOnlyChanges()
    {
        var heard = new List<bool>();
        AppPauseChecker.AppPauseStateEvent.RemoveAllListeners();
        AppPauseChecker.AppPauseStateEvent.AddListener(heard.Add);
        Engine.Place<AppPauseChecker>();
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
