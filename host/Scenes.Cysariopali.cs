// The Cysariopali scene: the board and its cells, the two pieces, the roll button, the dice, the
// sounds, and the start (tutorial) and end panels, as the saved scene holds them.
using System.Collections.Generic;
using System.Reflection;
using C = Games.Cysariopali;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Unlike the shared helpers, this method defines its own local helpers.
    /// </summary>
    static void BuildCysariopali()
    {
        GameScreens();
        // SetParent with worldPositionStays false keeps the new object's local position at zero
        // under the parent.
        GameObject Obj(string name, Transform parent = null)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }
        T With<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();
        // A field name no class in the chain declares is skipped with no error, so a misspelt name
        // here leaves that field unset.
        void Set(object o, string field, object v)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) { f.SetValue(o, v); return; }
        }
        Sprite Art(string name) { var s = Sprite.Create(null, default, default); s.name = name; return s; }
        AudioClip Clip(string name) => new AudioClip { name = name };

        // The start panel: the tutorial shows before the gameplay objects for a new player.
        var start = Engine.Place<C.GameStartCtrl>("GameStartCtrl");
        // audioSource isn't assigned in this method; it has to be non-null once Place returns, or
        // this line throws.
        start.audioSource.clip = Clip("music");
        var tutorial = Engine.Place<Games.TutorialCtrl>("Tutorial");
        tutorial.tutorialScreens = new[] { Art("cysariopali_0"), Art("cysariopali_1"), Art("cysariopali_2") };
        tutorial.gameObject.SetActive(false);
        var gameplay = Obj("Gameplay");
        Set(start, "gamePlayUIParentGO", gameplay);

        var sound = Engine.Place<C.AudioManager>("AudioManager");
        // Each name is both the clip name and the AudioManager field that receives it.
        foreach (string clip in new[] { "diceRoll", "snakeBite", "ladderRide", "starCell", "starCellOk", "starCellBad", "winGame", "loseGame", "swipeSfx" })
            Set(sound, clip, Clip(clip));
        sound.gameObject.AddComponent<C.GameSoundCtrl>();
        Engine.Place<C.LanguageManager>("LanguageManager");
        // Index 0 holds face 1, so a roll of n maps to diceSprites[n − 1].
        Engine.Place<C.DiceRandomize>("DiceRandomize").diceSprites = new[] { Art("dice_1"), Art("dice_2"), Art("dice_3"), Art("dice_4"), Art("dice_5"), Art("dice_6") };
        Engine.Place<Games.GameManager>("LivesManager");

        // Cell 0 is the start beside the board; cells 1 to 100 run row by row, turning at each end.
        var cells = Engine.Place<C.CellPositions>("CellPositions");
        cells.cellPositions = new GameObject[101];
        // For cell c, row = (c−1)/10 and col = (c−1)%10, with x reversed on odd rows: cell 10 is
        // at (540, 0), cell 11 at (540, 60), cell 20 at (0, 60) and cell 100 at (0, 540). Cell 0
        // computes col −1, which the conditional on the next line ignores.
        for (int c = 0; c <= 100; c++)
        {
            int row = (c - 1) / 10, col = (c - 1) % 10;
            cells.cellPositions[c] = Obj("Cell" + c, cells.transform);
            cells.cellPositions[c].transform.localPosition = c == 0 ? new Vector3(-60, 0, 0) : new Vector3((row % 2 == 0 ? col : 9 - col) * 60, row * 60, 0);
        }
        var board = Engine.Place<C.BoardCtrl>("Board");
        board.bg = With<Image>("Background");
        board.board = With<Image>("BoardImage");
        // A single board, id "200", whose layout is read from the Cysariopali/Board200 text asset.
        board.boardsData = new List<C.BoardCtrl.BoardInfo> { new C.BoardCtrl.BoardInfo { boardId = "200", bgImage = Art("bg_200"), boardImage = Art("board_200"), jsonData = Resources.Load<TextAsset>("Cysariopali/Board200") } };

        var end = Engine.Place<Games.BaseGameEndResultCtrl>("GameEnd");
        Set(end, "gameKey", GameKeys.Cysariopali);
        foreach (string field in new[] { "gameEndUI", "winGO", "lostGo" })
        {
            // The three panels are created inactive under the end object, and each is stored in
            // the field of the same name.
            var panel = Obj(field, end.transform);
            panel.SetActive(false);
            Set(end, field, panel);
        }
        Set(end, "retryBtn", With<Button>("Retry", end.transform));
        Set(end, "homeBtn", With<Button>("Home", end.transform));

        var gm = Engine.Place<C.GameManager>("GameManager");
        // Under the gameplay object, the game manager goes inactive with it at the end of this
        // method.
        gm.transform.SetParent(gameplay.transform, false);
        GameObject Piece(string name)
        {
            var piece = Obj(name, gameplay.transform);
            // Each piece carries the bean and the coin controller, plus an inactive-by-default
            // Selection child.
            piece.AddComponent<RectTransform>();
            piece.AddComponent<C.BeanCtrl>();
            piece.AddComponent<C.PlayerCoinCtrl>().selection = Obj("Selection", piece.transform);
            // Both pieces start on cell 0's local position beside the board.
            piece.transform.localPosition = cells.cellPositions[0].transform.localPosition;
            return piece;
        }
        gm.player_1 = Piece("Player");
        gm.AI = Piece("AI");
        gm.tapToMove = Obj("TapToMove", gameplay.transform);
        gm.winLoseUI = Obj("WinLose", gameplay.transform);
        gm.starsParent = Obj("Stars", gameplay.transform);
        gm.starPrizeObject = Obj("StarPrize");
        gm.starPrizeObject.AddComponent<C.StarPrizeCtrl>().prizeText = With<TextMeshProUGUI>("PrizeText", gm.starPrizeObject.transform);
        gm.arrowIndicator = Obj("Arrow", gameplay.transform);
        gm.selectionCircle = With<C.SelectionCircle>("SelectionCircle", gameplay.transform).gameObject;
        gm.dice = With<SpriteRenderer>("Dice", gameplay.transform).gameObject;
        gm.dice_2 = With<SpriteRenderer>("Dice2", gameplay.transform).gameObject;
        gm.screenText = With<TextMeshProUGUI>("ScreenText", gameplay.transform);
        gm.scoreText = With<TextMeshProUGUI>("ScoreText", gameplay.transform);
        gm.DiceValue = With<Text>("DiceValue", gameplay.transform);
        gm.scoreCtrl = gm.gameObject.AddComponent<C.ScoreCtrl>();
        gm.baseGameEndCtrl = end;
        gm.cheatCodeObject = With<CysarioCheatCode>("CheatCode", gameplay.transform).gameObject;
        var roll = With<Button>("RollButton", gameplay.transform);
        // The roll button calls the same handler as a tap on the player's pawn.
        roll.onClick.AddListener(gm.OnPlayerPawnClicked);
        var label = With<TextMeshProUGUI>("Label", roll.transform);
        // The label's text comes from the language entry "roll".
        label.gameObject.AddComponent<C.changeLanguage>().langEntry = "roll";
        // Gameplay is switched off only after all its children are attached.
        gameplay.SetActive(false);
    }
}
