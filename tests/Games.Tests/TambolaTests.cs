/*
 * Plays the Tambola scene against a local TambolaServer started for each test, driving it with
 * button clicks, swipes, platform messages and simulated time. The constructor prepares shared
 * static state (API key, sound, choice, logging) before any scene loads. Load then brings up the
 * scene and caches the ticket view that most helpers use. Tests read back the server's recorded
 * requests and called numbers, the platform outbox, and the log CSV, whose header row gives column
 * positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Games;
using Games.Core;
using Tambola;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TambolaTests : World
{
    /// <summary>
    /// Local server that hands out tickets and called numbers and records every request the game
    /// makes.
    /// </summary>
    readonly TambolaServer server;
    TambolaTicketView view;

    public TambolaTests()
    {
        server = TambolaServer.Start(7, 1, 300);
        KeyParameter.X_API_Key = "key";
        PersistentData.isSoundOn = true;
        TambolaModel.currentChoice = 0;
        // Logging is set up before any scene loads.
        new GameService().LogsCtrl.Init(null);
    }

    /// <summary>
    /// Two frames let the scene set itself up; the ticket view is then taken from its static
    /// instance.
    /// </summary>
    void Load() { SceneManager.LoadScene("Tambola"); Engine.Frame(); Engine.Frame(); view = TambolaTicketView.ins; }
    /// <summary>
    /// Sends the platform start-game message (event type 0), then runs 0.1 s of play.
    /// </summary>
    void StartRound() => Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Tambola, 0, new { }), 0.1f);
    /// <summary>
    /// Allows up to 200 s of game time, enough for many numbers to be called.
    /// </summary>
    void Until(Func<bool> condition) => Assert.True(Engine.StepUntil(condition, 200));
    static void Tap(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// Finds the ticket cell showing n and clicks the button that contains it. First throws if n is
    /// not on the ticket.
    /// </summary>
    void Dab(int n) => view.TicketNum2.First(t => t.text == n.ToString()).GetComponentInParent<Button>().onClick.Invoke();
    /// <summary>
    /// Counts the recorded requests whose text contains the path.
    /// </summary>
    int Sent(string path) => server.Requests.Count(r => r.Contains(path));
    /// <summary>
    /// Rereads the log and splits it on commas each time.
    /// </summary>
    string[][] Csv => File.ReadLines(Path.Combine(persistent, "Logs", "temp.csv")).Select(l => l.Split(',')).ToArray();
    /// <summary>
    /// Returns the last row with a cell exactly equal to value, because Contains on an array
    /// compares whole elements.
    /// </summary>
    string[] CsvRow(string value) => Csv.Last(r => r.Contains(value));
    /// <summary>
    /// Column index from the header row, or -1 if the name is absent.
    /// </summary>
    int Column(string name) => Array.IndexOf(Csv[0], name);

    [Fact]
    public void LaunchShowsTheTutorialAndTheHowToPlayPagesByButtonsAndSwipesThenStartsTheRound()
    {
        Load();
        // Launch shows the first tutorial page and logs tutorialstart with the current screen
        // "start".
        Assert.Equal("tambola_0", UnityEngine.Object.FindObjectOfType<TutorialCtrl>().screenImage.sprite.name);
        Assert.Equal("start", CsvRow("TutorialGameLogEvent tutorialstart")[Column("tutorialCurrentScreen")]);
        var htp = TambolaHowToPlay.Ins;
        Tap("HowToPlayButton");
        Engine.Frame();
        Assert.True(htp.HowToPlayScreen.activeSelf);
        // On the first page the previous button is disabled.
        Assert.False(htp.btn_perviousGi.interactable);
        // A touch from x 500 to x 100 is a left swipe to item 1; next and then previous come back
        // to 1.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(500, 0) } };
        Engine.Frame();
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 0) } };
        Engine.Frame();
        Input.touches = new Touch[0];
        Assert.Equal(1, HowToPlayGrid.instance.currentItemNumber);
        htp.btn_stepsNext.onClick.Invoke();
        htp.btn_perviousGi.onClick.Invoke();
        Assert.Equal(1, HowToPlayGrid.instance.currentItemNumber);
        // Tapping HowToPlayButton again advances to item 2.
        Tap("HowToPlayButton");
        Assert.Equal(2, HowToPlayGrid.instance.currentItemNumber);
        htp.btn_perviousGi.onClick.Invoke();
        htp.btn_stepsNext.onClick.Invoke();
        htp.btn_stepsNext.onClick.Invoke();
        Assert.Equal("intro_1", htp.palyerImage.sprite.name);
        // No numbers are fetched on the how-to-play pages. The final next starts the game, fetches
        // once and shows the first called number.
        Assert.Equal(0, Sent("called_numbers"));
        htp.btn_stepsNext.onClick.Invoke();
        Engine.Step(0.5f);
        Assert.True(htp.GameScreen.activeSelf && !htp.LobbyScreen.activeSelf);
        Assert.Equal(1, Sent("called_numbers"));
        Assert.Equal(server.Called[0].ToString(), view.NumSpawner.text);
    }

    [Fact]
    public void TicketsShowTheServersTicketByRows()
    {
        Load();
        // The ticket is 3 rows of 9. A 0 is a blank cell, and cell (r, c) is TicketNum2[r * 9 +
        // c], so row 1, column 4 is index 13.
        int[][] ticket = server.Ticket(view.ticketID);
        Assert.Equal(view.ticketID.ToString(), TambolaTicketView.ticId1);
        // The first request carries the API key set in the constructor.
        Assert.EndsWith("key=key", server.Requests[0]);
        for (int r = 0; r < 3; r++)
            for (int c = 0; c < 9; c++)
                Assert.Equal(ticket[r][c] > 0 ? ticket[r][c].ToString() : "", view.TicketNum2[r * 9 + c].text);
        // The middle line is row 1's non-blank numbers, and a full house is all 15 numbers.
        Assert.Equal(ticket[1].Where(n => n > 0), view.midLinesNumbers);
        Assert.Equal(15, view.fullHousenumbers.Count);
    }

    [Fact]
    public void NumbersAreCalledAfterTheLobbyShownOnTheBoardAndSpoken()
    {
        // Cleared so the instance found after loading belongs to this scene.
        LevelTickets.ins = null;
        Load();
        // Clips n1 to n90 let the test see which number was spoken.
        LevelTickets.ins.numbersAudio = Enumerable.Range(1, 90).Select(n => new AudioClip { name = "n" + n }).ToArray();
        Engine.Step(1f);
        Assert.Equal("00:09", view.Lobby_Time_Txt.text);
        Until(() => server.Called.Count == 3);
        Engine.Frame();
        var board = view.CalledNumParent.transform;
        // The board lists called numbers in call order. The newest is yellow, the one before it
        // white, and its clip was the last one played.
        Assert.Equal(server.Called.Select(n => n.ToString()), Enumerable.Range(0, board.childCount).Select(i => board.GetChild(i).GetComponent<TMPro.TMP_Text>().text));
        Assert.Equal(server.Called[2].ToString(), view.NumSpawner.text);
        Assert.Equal(Color.yellow, view.activeTextsList[2].color);
        Assert.Equal(Color.white, view.activeTextsList[1].color);
        Assert.Equal("n" + server.Called[2], LevelTickets.ins.GetComponent<AudioSource>().Played.Last().name);
        Assert.Equal(5f, view.NumCalling.speed);
    }

    [Fact]
    public void DabbingACellTogglesItAndStoresItUnderItsRowAndBand()
    {
        Load();
        // Last number of the middle line.
        int n = view.midLinesNumbers.Last();
        var cell = view.TicketNum2.First(t => t.text == n.ToString());
        Dab(n);
        Assert.Equal(view.activeTextColor, cell.color);
        Assert.Equal(ColorBlock.defaultColorBlock.pressedColor, cell.GetComponentInParent<Image>().color);
        // The tap is stored under a band of ten: 47 gives 47 / 10 + 1 = 5, so the key is
        // 2row5numtap; 90 gives 10, capped at 9.
        Assert.Equal(1, PlayerPrefs.GetInt("2row" + Math.Min(n / 10 + 1, 9) + "numtap"));
        Assert.Equal(new[] { n }, view.dabbedNumbers);
        // A second dab undoes the first.
        Dab(n);
        Assert.Equal(Color.white, cell.color);
        Assert.Empty(view.dabbedNumbers);
    }

    [Fact]
    public void ClaimsAreCheckedOnTheTicketThenByTheServer()
    {
        Load();
        StartRound();
        var top = view.topLinesNumbers;
        // Dabbing before the numbers are called makes the claim fail on the ticket, with no server
        // request.
        foreach (int n in top) Dab(n);
        view.ClaimButtonPressed(1);
        Assert.Equal("Invalid claim: top_line", view.MessageText.text);
        Assert.Equal(0, Sent("validate_claim"));
        Until(() => top.All(server.Called.Contains));
        // Once all are called, the claim button opens the mode list and mode 1 is the top line.
        // The server validates it, the line shows, the button is disabled and the log marks the
        // claim valid.
        view.CalimButton.GetComponent<Button>().onClick.Invoke();
        Assert.True(view.Allplaymodes.activeSelf);
        view.PlaymodeButtons[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Valid claim: top_line", view.MessageText.text);
        Assert.True(view.Lines[1].activeSelf);
        Assert.Contains("\"play_mode\":\"top_line\"", server.Requests.Last());
        Assert.False(view.PlaymodeButtons[1].GetComponent<Button>().interactable);
        Assert.Equal("valid", CsvRow("top_line")[Column("ClaimStatus")]);
        Engine.Step(0.8f);
        // After 0.8 s the claim popup sits at (0, 300).
        Assert.Equal(new Vector3(0, 300, 0), view.claimPopup.transform.localPosition);
        // Claiming again still reaches the server, making two validate requests, and is reported
        // invalid.
        view.ClaimButtonPressed(1);
        Assert.Equal("Invalid claim: top_line", view.MessageText.text);
        Assert.Equal(2, Sent("validate_claim"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void EachPatternNeedsAllItsNumbersDabbedAndCalled(int mode)
    {
        Load();
        StartRound();
        // Patterns by mode: the first five full-house numbers, none for mode 1 (the top line is
        // tested above), the middle line, the bottom line, the full house and the second
        // full-house list.
        var pattern = new[] { view.fullHousenumbers.Take(5).ToList(), null, view.midLinesNumbers, view.botLinesNumbers, view.fullHousenumbers, view.fullHousenumbers2 }[mode];
        // Dabbed before being called, so the claim is rejected locally.
        foreach (int n in pattern) Dab(n);
        view.ClaimButtonPressed(mode);
        Assert.Equal(0, Sent("validate_claim"));
        Until(() => pattern.All(server.Called.Contains));
        // Un-dabbing one called number is also rejected locally, so every number must be both
        // dabbed and called.
        Dab(pattern[0]);
        view.ClaimButtonPressed(mode);
        Assert.StartsWith("Invalid", view.MessageText.text);
        Assert.Equal(0, Sent("validate_claim"));
        Dab(pattern[0]);
        // Mode 5 is only accepted after mode 4 here, so the full house is claimed first.
        if (mode == 5) view.ClaimButtonPressed(4);
        view.ClaimButtonPressed(mode);
        Assert.Equal("Valid claim: " + TambolaTicketView.PlayModes[mode], view.MessageText.text);
        Assert.True(view.Lines[mode].activeSelf);
    }

    [Fact]
    public void TheBoardOpensAndClosesClosingOtherPopupsAndTellsThePlatform()
    {
        Load();
        StartRound();
        Engine.Step(2f);
        var board = view.numBoard;
        // The mode list is opened so the test can see the board close it.
        view.Allplaymodes.SetActive(true);
        // Opening the board sends RuleMsg with 2 as the first outbox message.
        Tap("Arrow");
        Assert.Equal("RuleMsg", (string)Outbox(0)["eventType"]);
        Assert.Equal(2, (int)Outbox(0)["eventData"]["eventData"]);
        Assert.False(view.Allplaymodes.activeSelf);
        Engine.Step(1.5f);
        // After 1.5 s the board is one-third filled. Closing it brings the fill to 0, while the
        // spawner's y scale stays 0.05.
        Assert.Equal(1f / 3, board.parentImage.fillAmount, 2);
        Assert.Equal(0.05f, board.spawnerObject.transform.localScale.y, 3);
        Tap("Arrow");
        Engine.Step(1.5f);
        Assert.Equal(0f, board.parentImage.fillAmount);
        Assert.Equal(0.05f, board.spawnerObject.transform.localScale.y, 3);
    }

    [Fact]
    public void NearTheEndTheWarningCountsDownThenTheTicketIsEliminatedAndTheResultSent()
    {
        // A 15 s tournament reaches its warning quickly.
        server.TournamentSeconds = 15;
        Load();
        StartRound();
        Until(() => view.Warning_Time_Txt.gameObject.activeSelf);
        // The warning counts down from 10, once a second.
        Assert.Equal("10", view.Warning_Time_Txt.text);
        Engine.Step(1.1f);
        Assert.Equal("9", view.Warning_Time_Txt.text);
        // At the end the ticket is eliminated and the game-over panel shows. The test then waits
        // for a new view instance while Tambola is still the active scene, and finds a GameOver
        // message with gameWon false.
        Until(() => view.EliminationPopUp.activeSelf);
        Assert.True(view.isTicketInvalid && view.GameOverMessagePanel.activeSelf);
        Until(() => TambolaTicketView.ins != view);
        var result = Outbox(AndroidPlatform.Outbox.Count - 1);
        Assert.Equal("GameOver", (string)result["eventType"]);
        Assert.False((bool)result["eventData"]["eventData"]["gameWon"]);
        Assert.Equal("Tambola", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SoundIsSetAtTheStartAndTheToggleSilencesTheCallOuts()
    {
        // Sound starts off and the tutorial is marked as seen; loading turns sound on and unpauses
        // the listener.
        PersistentData.isSoundOn = false;
        PlayerPrefs.SetInt("TambolaTutorial0", 1);
        Load();
        Assert.True(view.SoundBtn.isOn && PersistentData.isSoundOn && !AudioListener.pause);
        // The toggle turns sound off, so no call-outs play after the round starts.
        Tap("SoundButton");
        Assert.False(view.SoundBtn.isOn || PersistentData.isSoundOn);
        StartRound();
        Engine.Step(2f);
        Assert.Empty(LevelTickets.ins.GetComponent<AudioSource>().Played);
    }

    [Fact]
    public void PlatformStartGameEndsTheLobbyAndNoLivesEndsTheGame()
    {
        Load();
        StartRound();
        // Start hides the lobby and fetches numbers once; event type 1 then shows the no-lives
        // text.
        Assert.False(view.LobbyScene.activeSelf);
        Assert.Equal(1, Sent("called_numbers"));
        Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(GameKeys.Tambola, 1, new { }));
        Assert.Equal(DisplayMsgs.noLives, view.GameOverText.text);
    }
}
