/*
 * Checks the online layer: a REST client against a local HttpListener, and the match shell's
 * reactions to lost network, focus changes and game over. It also covers the match timer's
 * countdown and result against Photon room state, and joining a room from a scene button. Time
 * advances through Engine.Step. Network reachability, room players and custom properties are set
 * directly so each branch can be reached on demand.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ExitGames.Client.Photon;
using Launcher.PlatformCommunication;
using Photon.Pun;
using Photon.Realtime;
using RestClient.Core;
using RestClient.Core.Models;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OnlineTests : World
{
    /// <summary>
    /// New names each object after its component type. Off gives an inactive screen so a test can
    /// see it being shown. NewSprite wraps an empty texture.
    /// </summary>
    static T New<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();
    static GameObject Off() { var go = new GameObject("screen"); go.SetActive(false); return go; }
    static Sprite NewSprite() => Sprite.Create(new Texture2D(), new Rect(), Vector2.zero);

    [Fact]
    public void RestCallsSendHeadersAndBodyAndReturnTheAnswer()
    {
        // Binding to port 0 picks a free port, which the HttpListener then takes over.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start(); string url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/"; port.Stop();
        var server = new HttpListener(); server.Prefixes.Add(url); server.Start();
        var seen = new List<HttpListenerRequest>(); var bodies = new List<string>();
        // Echoes the method and body with an X-Echo header, answers 404 only for the /missing
        // path, and records each request under a lock. The catch swallows the exception GetContext
        // throws once the listener stops.
        Task.Run(() => { while (server.IsListening) { try {
            var c = server.GetContext(); string body = new StreamReader(c.Request.InputStream).ReadToEnd();
            lock (seen) { seen.Add(c.Request); bodies.Add(body); }
            c.Response.StatusCode = c.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
            c.Response.Headers["X-Echo"] = "yes";
            using (var w = new StreamWriter(c.Response.OutputStream)) w.Write(c.Request.HttpMethod + " " + body);
        } catch { } } });
        try
        {
            // The synchronous post returns the response body, and the echo shows the body arrived
            // unchanged. Token, version and key travel as the three headers checked next.
            Assert.Equal("POST {\"score\":5}", RestWebClient.Instance.NewHttpPost(url + "score", "{\"score\":5}", "tok", "1.0", "key"));
            Assert.Equal("tok", seen[0].Headers["AccessToken"]);
            Assert.Equal("1.0", seen[0].Headers["appVersion"]);
            Assert.Equal("key", seen[0].Headers["x-api-key"]);
            Assert.Equal("application/json", seen[0].ContentType);
            // A GET carries no body, so the echo is just the method and a trailing space.
            Assert.Equal("GET ", RestWebClient.Instance.NewHttpGet(url + "me", "tok", player_id: "p9"));
            Assert.Equal("p9", seen[1].Headers["player_id"]);

            Response put = null, missing = null;
            // The coroutine calls report through callbacks. Frames run with 20 ms pauses until
            // both answers arrive or the limit of 5 is reached.
            RestWebClient.Instance.StartCoroutine(RestWebClient.Instance.HttpPut(url + "p", "{}", r => put = r, new[] { new RequestHeader { Key = "X-Game", Value = "7" } }));
            RestWebClient.Instance.StartCoroutine(RestWebClient.Instance.HttpGet(url + "missing", r => missing = r));
            Assert.True(Engine.StepUntil(() => { Thread.Sleep(20); return put != null && missing != null; }, 5));
            Assert.Equal((200L, "PUT {}", "yes"), (put.StatusCode, put.Data, put.Headers["X-Echo"]));
            Assert.Contains(seen, r => r.Headers["X-Game"] == "7");
            Assert.Equal(404L, missing.StatusCode);
            Assert.NotNull(missing.Error);
        }
        finally { server.Stop(); }
    }

    [Fact]
    public void MatchShellWatchesTheNetworkFocusAndCountsTheScoreUpAtGameOver()
    {
        SceneManager.LoadScene("BharatRun"); Engine.Frame();
        var rpc = Engine.Place<NetworkRpcfile>();
        Assert.Same(rpc, NetworkRpcfile.Ins);
        Assert.Equal("BharatRun", rpc.GameNameOverScreen.text);
        rpc.NoInternetScreen = Off(); rpc.RetryPopUp = Off(); rpc.MatchCancleScreen = Off(); rpc.canwaitfor = 2;

        Application.internetReachability = NetworkReachability.NotReachable;
        // Being offline for 1.1 s shows the no-internet screen. The retry pop-up only follows
        // after the further 2 s, with canwaitfor set to 2.
        Engine.Step(1.1f);
        Assert.True(rpc.NoInternetScreen.activeSelf);
        Assert.False(rpc.RetryPopUp.activeSelf);
        Engine.Step(2f);
        Assert.True(rpc.RetryPopUp.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        rpc.OnNetRetryClick();
        Assert.False(rpc.RetryPopUp.activeSelf || rpc.NoInternetScreen.activeSelf);

        rpc.canwaitfor = 0;
        // With canwaitfor at 0, losing and regaining focus must cancel the match; the sleep puts
        // real time between the two events.
        Engine.SendApplicationFocus(false); Thread.Sleep(20); Engine.SendApplicationFocus(true);
        Assert.True(rpc.MatchCancleScreen.activeSelf);

        var timer = Engine.Place<InGameTimer>();
        timer.FinalScore = 90;
        var score = New<TextMeshProUGUI>();
        rpc.GameOverScore = new[] { score };
        rpc.PlayerWinSoundClip = new AudioClip();
        // The score counts up: it shows 3 right after game over and reaches the final 90 within a
        // second.
        rpc.GameOverByFunctions();
        Assert.Equal("3", score.text);
        Engine.Step(1f);
        Assert.Equal("90", score.text);
        Assert.True(rpc.isGameOver);
        Assert.Same(rpc.PlayerWinSoundClip, rpc.WinLossAudioSource.Played[^1]);

        PhotonNetwork.JoinOrCreateRoom("r", new RoomOptions(), TypedLobby.Default);
        // Home leaves the joined room and quits once.
        rpc.OnHomeBtnClick();
        Assert.False(PhotonNetwork.InRoom);
        Assert.Equal(1, Application.QuitCount);
    }

    /// <summary>
    /// Places the match shell in the chosen mode and a timer with fresh texts, inactive result
    /// screens and separate sprites. This lets the chosen result be told apart by reference.
    /// </summary>
    InGameTimer PlaceTimer(bool practice, float seconds, int score)
    {
        Engine.Place<NetworkRpcfile>().PracticeMode = practice;
        var t = Engine.Place<InGameTimer>();
        (t.timeRemaining, t.FinalScore, t.GameTimerTxt, t.My_UserName, t.WaitingGameOverScreen, t.QuitGameScreen) = (seconds, score, New<Text>(), New<Text>(), Off(), Off());
        (t.itsDrawImage, t.localTrophy, t.localWinLoseImg, t.itsDrawSprite, t.winSprite) = (Off(), Off(), New<Image>(), NewSprite(), NewSprite());
        return t;
    }

    [Fact]
    public void MatchTimerShowsMinutesAndSecondsThenADrawOnceTheOpponentsScoreHasCome()
    {
        PhotonNetwork.LocalPlayer.NickName = "Me";
        PhotonNetwork.JoinOrCreateRoom("r", new RoomOptions(), TypedLobby.Default);
        var opponent = new Player("Opp", 2);
        PhotonNetwork.CurrentRoom.Players[2] = opponent;
        var t = PlaceTimer(false, 65, 40);
        // 65 s less one frame is shown as 01:04, so partial seconds are dropped; 5 s later it
        // reads 00:59.
        Engine.Frame();
        Assert.Equal("01:04", t.GameTimerTxt.text);
        Engine.Step(5f);
        Assert.Equal("00:59", t.GameTimerTxt.text);
        Input.PressKey(KeyCode.Escape); Engine.Frame();
        Assert.True(t.QuitGameScreen.activeSelf);

        // At zero the local score is published as the score property. The waiting screen stays up
        // until the opponent's score arrives, and equal scores give a draw.
        Engine.Step(61f);
        Assert.Equal("00:00", t.GameTimerTxt.text);
        Assert.True(t.WaitingGameOverScreen.activeSelf);
        Assert.Equal(40, PhotonNetwork.LocalPlayer.CustomProperties["score"]);
        opponent.SetCustomProperties(new Hashtable { { "score", 40 } });
        Engine.Frame();
        Assert.False(t.WaitingGameOverScreen.activeSelf);
        Assert.True(t.itsDrawImage.activeSelf);
        Assert.False(t.localTrophy.activeSelf);
        Assert.Same(t.itsDrawSprite, t.localWinLoseImg.sprite);
        Assert.Equal("Me", t.My_UserName.text);
    }

    [Fact]
    public void PracticeTimerCountsWholeSecondsAndWinsWithoutAnOpponent()
    {
        var t = PlaceTimer(true, 3, 5);
        // Just over a second takes one whole second off 3. The further 2.1 s ends the game, and
        // with no opponent it counts as a win.
        Engine.Step(1.05f);
        Assert.Equal("00:02", t.GameTimerTxt.text);
        Engine.Step(2.1f);
        Assert.True(t.localTrophy.activeSelf);
        Assert.False(t.itsDrawImage.activeSelf);
        Assert.Same(t.winSprite, t.localWinLoseImg.sprite);
    }

    [Fact]
    public void RoomButtonJoinsTheNamedRoomUnderThePlayersNameAndTheMatchClockCountsDown()
    {
        // The nickname used for the room comes from this launch data.
        PersistentData.gameInfo = new GameInfo { extra = new ExtraInfo { data = new ExtraData { username = "Asha" } } };
        SceneManager.LoadScene("BharatRun"); Engine.Frame(); Engine.Frame();
        Assert.Equal("02:59", InGameTimer.ins.GameTimerTxt.text);
        GameObject.Find("Room2").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Room2", PhotonNetwork.CurrentRoom.Name);
        Assert.Equal("Asha", Assert.Single(PhotonNetwork.CurrentRoom.Players.Values).NickName);
        Engine.Step(2f);
        Assert.Equal("02:57", InGameTimer.ins.GameTimerTxt.text);
    }
}
