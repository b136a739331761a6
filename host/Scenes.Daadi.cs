// The Daadi scene: the nine men's morris board against the AI, with its start, end and UI parts.
using System.Collections.Generic;
using System.Linq;
using Daadi;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>The board's 24 points (x, y), outer square first, row by row from the top.</summary>
    static readonly Vector2[] DaadiPoints =
    {
        new Vector2(-3, 3), new Vector2(0, 3), new Vector2(3, 3),
        new Vector2(-2, 2), new Vector2(0, 2), new Vector2(2, 2),
        new Vector2(-1, 1), new Vector2(0, 1), new Vector2(1, 1),
        new Vector2(-3, 0), new Vector2(-2, 0), new Vector2(-1, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0),
        new Vector2(-1, -1), new Vector2(0, -1), new Vector2(1, -1),
        new Vector2(-2, -2), new Vector2(0, -2), new Vector2(2, -2),
        new Vector2(-3, -3), new Vector2(0, -3), new Vector2(3, -3),
    };

    static void BuildDaadi()
    {
        GameScreens();
        // Tagging it MainCamera makes it Camera.main, which the host's tap and drag input use to
        // turn objects into screen points.
        var cam = Ui<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);

        var messages = Engine.Place<MessageManager>("MessageManager");
        // A message keyed InvalidAction, with one variation shown in its own text field.
        messages.messages.Add(new MessageManager.MessageData { key = "InvalidAction", variations = new List<string> { "Invalid move!" }, textFieldTmp = Ui<TextMeshProUGUI>("MessageText") });
        var ui = Engine.Place<UIController>("UIController");
        ui.LightEffect = new GameObject("LightEffect");
        Ui<Button>("RestartButton").onClick.AddListener(ui.OnRestartButtonClick);
        Engine.Place<SoundManager>("SoundManager").audioSource = Ui<AudioSource>("SfxSource");
        Engine.Place<RewardManager>("RewardManager");
        Engine.Place<Games.GameManager>("GameManager");

        var screen = Sprite.Create(null, default, default);
        screen.name = "daadi_tutorial_0";
        Engine.Place<TutorialCtrl>("Tutorial").tutorialScreens = new[] { screen };
        Engine.Place<Daadi.GameStartCtrl>("GameStartCtrl");

        // The same manager is stored on the UI controller, so its restart button acts on this
        // board.
        var board = ui.gameManager = Engine.Place<MorrisGameManager>("MorrisGameManager");
        board.selectedOpponent = MorrisGameManager.OpponentType.AI;
        // The AI plays at level 2, with a bonus score capped at 10.
        board.aiDifficultyLevel = 2;
        board.MaxBonusScore = 10;
        board.AiScoreBasedOnTime = Ui<TextMeshProUGUI>("AiScore");
        board.PlayerScoreBasedOnTime = Ui<TextMeshProUGUI>("PlayerBonus");
        board.PlayerScoreDisplay = Ui<TextMeshProUGUI>("PlayerScore");
        board.countdownText = Ui<TextMeshProUGUI>("Countdown");
        board.rotationImageForTime = Ui<Image>("TimerFill");
        // The fill image is moved under a new root TimerIcon object.
        board.rotationImageForTime.transform.SetParent(new GameObject("TimerIcon").transform);
        board.PlayerAnim = Ui<Animator>("PlayerCard");
        board.AIAnim = Ui<Animator>("AICard");
        board.gameOverPopup = new GameObject("GameOverPopup");
        // The popup gets its text child before it is switched off.
        Ui<TextMeshProUGUI>("GameOverText").transform.SetParent(board.gameOverPopup.transform);
        board.gameOverPopup.SetActive(false);

        // The end panel is the game-over popup, with the score, the best and its two buttons.
        var end = Set(board, "gameEndCtrl", Engine.Place<Daadi.GameEndCtrl>("GameEndCtrl"));
        // end is the GameEndCtrl that Set stored on the board, and all its parts sit inside the
        // game-over popup.
        Set(end, "gameEndUI", board.gameOverPopup);
        Set(end, "scoreTxt", Ui<TextMeshProUGUI>("EndScore", parent: board.gameOverPopup.transform));
        Set(end, "bestScoreTxt", Ui<TextMeshProUGUI>("EndBest", parent: board.gameOverPopup.transform));
        Set(end, "retryBtn", Ui<Button>("RetryBtn", parent: board.gameOverPopup.transform));
        Set(end, "homeBtn", Ui<Button>("HomeBtn", parent: board.gameOverPopup.transform));

        // The player's nine pieces in hand, in a row below the board, each dragged onto a point.
        for (int i = 1; i <= 9; i++)
        {
            // Set returns the new object, which also lands in the board's field BallPoint1 to
            // BallPoint9.
            var piece = Set(board, "BallPoint" + i, new GameObject("BallPoint" + i));
            // Pieces sit at x = 0.5i − 2.5, from −2 for i = 1 to 2 for i = 9, at y −4.2, below the
            // bottom row at y −3.
            piece.transform.position = new Vector2(i * 0.5f - 2.5f, -4.2f);
            piece.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
            piece.AddComponent<SpriteRenderer>();
            piece.AddComponent<PieceController>();
        }

        // The index of each point matches its entry in DaadiPoints, and every point is tagged
        // "plot", with a 0.8 square collider and an empty "Piece" child.
        board.boardPoints = DaadiPoints.Select((p, i) =>
        {
            var point = new GameObject("Point" + i) { tag = "plot" };
            point.transform.position = p;
            point.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
            point.AddComponent<SpriteRenderer>();
            point.AddComponent<ButtonVisualState>();
            point.AddComponent<PieceController>();
            point.AddComponent<BoardPointController>();
            new GameObject("Piece").transform.SetParent(point.transform);
            return point;
        }).ToArray();

        // Neighbours are the next points along each mill line, in the order Start builds them.
        int[][] lines =
        {
            new[] { 0, 1, 2 }, new[] { 0, 9, 21 }, new[] { 2, 14, 23 }, new[] { 21, 22, 23 },
            new[] { 3, 4, 5 }, new[] { 3, 10, 18 }, new[] { 5, 13, 20 }, new[] { 18, 19, 20 },
            new[] { 6, 7, 8 }, new[] { 6, 11, 15 }, new[] { 8, 12, 17 }, new[] { 15, 16, 17 },
            new[] { 1, 4, 7 }, new[] { 16, 19, 22 }, new[] { 9, 10, 11 }, new[] { 12, 13, 14 },
        };
        // For each line that holds point i at position k, the neighbours are l[k−1] and l[k+1]
        // where they exist. Every point lies on two lines, so it has two to four neighbours: point
        // 0 gets [1, 9], and point 4 gets [3, 5, 1, 7].
        board.adjacencies = board.boardPoints.Select((point, i) => new Adjacency
        {
            point = point,
            adjacentPoints = lines.SelectMany(l => Enumerable.Range(0, 3).Where(k => l[k] == i)
                .SelectMany(k => new[] { k - 1, k + 1 }.Where(n => n >= 0 && n < 3).Select(n => board.boardPoints[l[n]]))).ToList()
        }).ToList();
    }
}
