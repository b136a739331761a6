/*
 * Runs a snakes-and-ladders match between player_1 and a second side that rolls for itself. A turn
 * coroutine, started from Update, a tap or ChangeTurn, rolls 1 to 6 and turns the piece's
 * startingPos into a cell number. It then walks the piece to the target, or along the snake or
 * ladder that starts there, lets CheckTarget add a star bonus, and calls ChangeTurn to pass or
 * keep the turn. Static flags carry the turn state between coroutines. gameIsIdle is the
 * handshake: walkers clear it while a piece moves, and callers wait for it with WaitUntil. At
 * round 4, GameIsFinished reports the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

namespace Games.Cysariopali
{
    public class GameManager : MonoBehaviour
    {
        public static GameManager ins;

        /// <summary>
        /// Both pieces carry a BeanCtrl, whose startingPos gives the cell as startingPos.y * 4 +
        /// startingPos.x, and a PlayerCoinCtrl used for steps and selections.
        /// </summary>
        public GameObject player_1;
        public GameObject AI;
        public GameObject tapToMove;
        public GameObject winLoseUI;
        public GameObject[] fireWorks;
        /// <summary>
        /// The star effect prefab and its parent, used by StarCellFortune.
        /// </summary>
        public GameObject starPrizeObject;
        public GameObject starsParent;
        /// <summary>
        /// Marks the target cell during a move; HighlightTargetCell places and shows or hides it.
        /// </summary>
        public GameObject arrowIndicator;
        public GameObject selectionCircle;
        /// <summary>
        /// Both dice objects go to DiceRandomize together with both sides' last rolls.
        /// </summary>
        public GameObject dice;
        public GameObject dice_2;

        /// <summary>
        /// During play exactly one of playersTurn and enemysTurn is true, and only ChangeTurn flips
        /// them. GameIsFinished clears both, which stops any further turn from starting.
        /// </summary>
        private static bool playersTurn = true;
        private static bool enemysTurn = false;
        /// <summary>
        /// The movement handshake: false while a piece walks or a star effect plays, true
        /// otherwise. Coroutines that must wait for a move to end use WaitUntil on it.
        /// </summary>
        public static bool gameIsIdle = true;

        /// <summary>
        /// The player's last roll. ChangeTurn and RoundTurnManager treat a 6 here as a kept turn,
        /// so it is set to 0 on a forfeited roll and at the start of each AI turn.
        /// </summary>
        private static int playerDice;
        /// <summary>
        /// The second side's last roll. It stays set after that side's turn, and ChangeTurn's six
        /// test on it counts only while enemysTurn is true.
        /// </summary>
        private static int AIDice;
        /// <summary>
        /// Cell numbers that CheckTarget and RoundTurnManager recompute from the pieces'
        /// startingPos.
        /// </summary>
        private static int playerCell;
        private static int AICell;

        /// <summary>
        /// Chooses the walker in StartDelayedMove and StartAIDelayedMove: false steps through
        /// PlayerCoinCtrl.oneStepMove, true through BeanCtrl.oneStepMove. The star, ladder and
        /// snake walks set it, and each manual walker puts it back to false when it finishes.
        /// </summary>
        private bool manualMove = false;

        public TextMeshProUGUI screenText;

        private string outputText = "Player Score : \r\n";

        /// <summary>
        /// True below level 3. In that case ChangeTurn itself starts each AI turn and the player
        /// rolls by tapping; otherwise Update starts the turns of both sides.
        /// </summary>
        private static bool singleMode;

        public GameObject cheatCodeObject;
        private static bool sixPrizeFlag;
        public Text DiceValue;
        /// <summary>
        /// Compared by equality with DiceSixCount in the player's turn, so the roll that brings the
        /// run of sixes up to this count is forfeited.
        /// </summary>
        public int maxCountForDice6 = 3;
        /// <summary>
        /// Counts the player's sixes in a row: a 6 adds one, any other roll sets it to 0, and a
        /// forfeit also sets it to 0.
        /// </summary>
        private int DiceSixCount;

        public TextMeshProUGUI scoreText;
        /// <summary>
        /// The starting value handed to ScoreCtrl.StartScoreCalculation, together with
        /// speedofscore.
        /// </summary>
        public int startScore = 100;
        public int speedofscore = 100;

        public ScoreCtrl scoreCtrl;
        public BaseGameEndResultCtrl baseGameEndCtrl;
        /// <summary>
        /// GameService keeps its controllers in static fields, so this instance shares its log and
        /// message controllers with every other GameService.
        /// </summary>
        public GameService gameService = new GameService();
        /// <summary>
        /// The curved-world bend size that changeLanguage applies; this flat board has none.
        /// </summary>
        public static float curveRadius;

        /// <summary>
        /// Static round counter: 1 from Start, raised by RoundTurnManager, and set to 0 after a
        /// result. round &gt;= 4 also gates several UpdatePlayerSelections calls in the turn
        /// coroutines.
        /// </summary>
        static int round;
        /// <summary>
        /// True from level 3 up; Update then starts every turn of both sides.
        /// </summary>
        private static bool slideToMove;
        /// <summary>
        /// True while a result is on screen; ChangeTurn does nothing while it is set.
        /// </summary>
        public static bool gameIsCompleted;
        /// <summary>
        /// Latch against starting a second turn. It is set when a turn starts and cleared by
        /// ChangeTurn, and also when a player six in single mode keeps the turn.
        /// </summary>
        private bool isPlayerDiceClicked;

        int count;

        void Awake()
        {
            ins = this;
        }

        /// <summary>
        /// Level 3 or higher switches on automatic turns, driven from Update; below it the player
        /// taps to roll and the AI answers (single mode).
        /// </summary>
        void Start()
        {
            //For continue to play
            int lvl = LevelSelection.level;
            slideToMove = lvl >= 3;
            singleMode = !slideToMove;
            // The static turn flags are set back too, so a reloaded scene starts a fresh match.
            playersTurn = gameIsIdle = true;
            enemysTurn = gameIsCompleted = false;
            // Round starts at 1, so RoundTurnManager reaches 4 on the third time the turn comes
            // back to player 1.
            round = 1;
            screenText.text = "Start game!";
            // The cheat object is shown only when its CysarioCheatCode has cheatEnabled set.
            cheatCodeObject.SetActive(cheatCodeObject.GetComponent<CysarioCheatCode>().cheatEnabled);
        }

        /// <summary>
        /// true starts ScoreCtrl with speedofscore and startScore and reports through
        /// SetCurrentScore; false stops it.
        /// </summary>
        public void StartOrStopScoreCalculation(bool isStart)
        {
            if (isStart)
            {
                scoreCtrl.StartScoreCalculation(speedofscore, startScore, SetCurrentScore);
            }
            else
            {
                scoreCtrl.StopScoreCalculation();
            }
        }
        void Update()
        {
            // Only in slideToMove mode does Update start turns; in single mode the player taps and
            // ChangeTurn starts the AI.
            if (slideToMove)
            {
                
                // Runs once per turn: the latch is set before the turn starts, so later frames
                // skip until ChangeTurn clears it. With both turn flags false, as after
                // GameIsFinished, nothing starts.
                if ((playersTurn && isPlayerDiceClicked == false) || (enemysTurn && isPlayerDiceClicked == false))
                {
                    isPlayerDiceClicked = true;
                    if (playersTurn)
                        ManageUserTurn();
                    else
                        StartCoroutine(ManageAITurnCoroutine());
                }              
            }
        }

        public void OnPlayerPawnClicked()
        {
            // A tap rolls only on the player's own turn, once until the turn is over.
            if (!playersTurn || isPlayerDiceClicked) return;
            isPlayerDiceClicked = true;
            ManageUserTurn();
        }

        // To avoid player 1 fighting player 2 on same cell
        void PreventXfightOnSameCell()
        {
            // The pieces share a cell when both startingPos coordinates match. One piece is then
            // pushed 25 units right in local x, and the pieces' world x decides which one.
            if (player_1.GetComponent<BeanCtrl>().startingPos.y == AI.GetComponent<BeanCtrl>().startingPos.y && player_1.GetComponent<BeanCtrl>().startingPos.x == AI.GetComponent<BeanCtrl>().startingPos.x)
            {
                // Coming from right side
                if (player_1.GetComponent<RectTransform>().transform.position.x < AI.GetComponent<RectTransform>().transform.position.x)
                {
                    // Player left of the AI in world x: the AI is shifted.
                    AI.GetComponent<RectTransform>().transform.localPosition = new Vector2(AI.GetComponent<RectTransform>().transform.localPosition.x + 25, AI.GetComponent<RectTransform>().transform.localPosition.y);
                }
                else // Coming from left
                {
                    // Otherwise, equal x included, player_1 is shifted.
                    player_1.GetComponent<RectTransform>().transform.localPosition = new Vector2(player_1.GetComponent<RectTransform>().transform.localPosition.x + 25, player_1.GetComponent<RectTransform>().transform.localPosition.y);
                }
            }
        }

        /// <summary>
        /// Entry point for a player turn from Update and from OnPlayerPawnClicked. The coroutine
        /// runs the whole turn and ends in ChangeTurn unless a six in single mode keeps the turn.
        /// </summary>
        public void ManageUserTurn()
        {
            StartCoroutine(ManageUsersTurnCoroutine());
        }

        IEnumerator ManageUsersTurnCoroutine()
        {
            // Random.Range with int bounds excludes the upper bound, so the roll is 1 to 6.
            playerDice = UnityEngine.Random.Range(1, 7);
            DiceValue.text = "" + playerDice;                   
            // true marks the player's roll; the AI's last value is passed along unchanged.
            DiceRandomize.instance.AdjustDiceFace(true, dice, dice_2, playerDice, AIDice);
            gameService.LogsCtrl.WriteLog(GameLogType.PawnMove, functioncalled: FunctionCalled.DiceRolled, diceNum: playerDice + "", clicked: Click.Dice);
            
            PlayerCoinCtrl _playerCoin = player_1.GetComponent<PlayerCoinCtrl>();
            if (slideToMove && playersTurn)
            {
                _playerCoin.switchCoin(true);
            }

            // Example: rolls 6, 6 give a count of 2; a following 4 sets it back to 0.
            DiceSixCount = playerDice == 6 ? DiceSixCount + 1 : 0;
            screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + " " + DiceSixCount.ToString() + " times";

            // The third six forfeits the roll: no move, and the turn passes.
            if (DiceSixCount == maxCountForDice6)
            {
                if (selectionCircle.activeInHierarchy)
                    selectionCircle.SetActive(false);

                screenText.text = "Player 1 Score : " + player_1.name + "\r\nRolled : 6 " + " 3 times" + "\r\nChance gone!";

                // The forfeit message stays for one second before the turn message replaces it.
                yield return new WaitForSeconds(1f);

                screenText.text = "This time : " + player_1.name + " rolled a " + "\r\n" + playerDice + "!";

                if (enemysTurn)
                    screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + "\r\nPlayer 2's turn.";
                else
                    screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + "\r\nPlayer 2's turn.";

                // playerDice is zeroed before ChangeTurn. Left at 6, ChangeTurn would give the
                // player another roll instead of passing the turn.
                DiceSixCount = 0;
                playerDice = 0;
                ChangeTurn();
                yield break;
            }
            else
            {
                if (singleMode == true)
                {
                    screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + " again?";
                   
                    if (slideToMove)
                        _playerCoin.UpdatePlayerSelections(true);
                    else
                    {
                        selectionCircle.GetComponent<RectTransform>().transform.localPosition = new Vector2(player_1.transform.localPosition.x, player_1.transform.localPosition.y - 20);
                        selectionCircle.SetActive(true);
                    }
                }
                else
                {
                    selectionCircle.GetComponent<RectTransform>().transform.localPosition = new Vector2(player_1.transform.localPosition.x, player_1.transform.localPosition.y - 20);
                    selectionCircle.SetActive(true);
                    screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + "\r\nPlayer 2's turn.";
                }
            }

            // The cell number is startingPos.y * 4 + startingPos.x, and a move past 100 is refused
            // with the piece left where it is. Example: startingPos (2, 24) is cell 98; a roll of
            // 2 reaches 100, while a roll of 3 gives 101 and is invalid.
            if ((player_1.GetComponent<BeanCtrl>().startingPos.y * 4 + player_1.GetComponent<BeanCtrl>().startingPos.x) + playerDice > 100)
            {

                if (slideToMove)
                {
                    if(round >= 4)
                        _playerCoin.UpdatePlayerSelections(false);
                }

                if (selectionCircle.activeInHierarchy)
                    selectionCircle.SetActive(false);

                // An invalid roll still ends in ChangeTurn, so an invalid six keeps the turn with
                // the player.
                screenText.text = "Player 1\r\nScore : " + player_1.name + "\r\nRolled : " + playerDice + "\r\nInvalid move.";
            }
            else
            {
                int _targetCell = (player_1.GetComponent<BeanCtrl>().startingPos.y * 4 + player_1.GetComponent<BeanCtrl>().startingPos.x) + playerDice;

                // Empty table entries are (0, 0), so for any target above 0 the x test matches
                // only a ladder start. The walk then runs from the ladder's start to its end.
                if (BoardCtrl.instance.ladderCells[_targetCell].x == _targetCell)
                {
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(StartDelayedMove(_targetCell, (int)BoardCtrl.instance.ladderCells[_targetCell].y));
                }
                else if (BoardCtrl.instance.snakeCells[_targetCell].x == _targetCell)
                {
                    // A snake start walks the piece from the snake's start back down to its end.
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(StartDelayedMove(_targetCell, (int)BoardCtrl.instance.snakeCells[_targetCell].y));
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                    // Plain move: the walk goes cell by cell from the current cell to the target.
                    yield return StartCoroutine(StartDelayedMove(player_1.GetComponent<BeanCtrl>().startingPos.y * 4 + player_1.GetComponent<BeanCtrl>().startingPos.x, _targetCell));
                }

                // In single mode a six ends the coroutine here without ChangeTurn. The turn stays
                // with the player, the round is not counted, and clearing the latch lets the next
                // tap roll.
                if (singleMode == true && playerDice == 6)
                {
                    if (gameIsIdle == true)
                    {
                        if (slideToMove)
                            _playerCoin.UpdatePlayerSelections(true);                        
                        yield return new WaitForSeconds(0.75f);

                    }

                    isPlayerDiceClicked = false;
                    yield break;
                }
                
                
                if (slideToMove)
                    _playerCoin.UpdatePlayerSelections(false);                
            }

            // Passing cell 0 with false parks the arrow on cell 0 and hides it.
            HighlightTargetCell(0, false);
            // The move (and any star bonus) has finished above; the turn passes after a short pause.
            yield return new WaitForSeconds(0.5f);
            ChangeTurn();
        }

        #region HIGHLIGHT TARGET CELL
        /// <summary>
        /// Highlight gamer's cell at which it will take place.
        /// </summary>
        void HighlightTargetCell(int _targetCell, bool _action)
        {
            arrowIndicator.transform.localPosition = CellPositions.instance.GetCellPosition(_targetCell);
            arrowIndicator.SetActive(_action);
        }
        #endregion

        #region MOVE TO DESTINATION
        IEnumerator StartDelayedMove(int _currentCell, int _targetCell)
        {
            // The move sound plays once per move, and only while idle; its second argument is 2
            // for a six and 1 otherwise. Clearing gameIsIdle here marks the move as started.
            if (gameIsIdle == true)
            {
                if (playerDice == 6)
                    StartCoroutine(GameSoundCtrl.Ins.PlaySounds(0, 2));
                else
                    StartCoroutine(GameSoundCtrl.Ins.PlaySounds(0, 1));

                gameIsIdle = false;
            }


            // The player's move waits 2 seconds, then shows the arrow on the target for 1.15
            // seconds before walking.
            yield return new WaitForSeconds(2f);
            HighlightTargetCell(_targetCell, true);

            yield return new WaitForSeconds(1.15f);
            // StartCoroutine runs the walker up to its first yield at once, and the walker clears
            // gameIsIdle first, so the WaitUntil below cannot pass before the walk ends.
            if (manualMove == false)
                StartCoroutine(MovePlayersBeanStepByStep(_currentCell, _targetCell));
            else
                StartCoroutine(MovePlayersBeanStepByStepManual(_currentCell, _targetCell));

            yield return new WaitUntil(() => gameIsIdle == true);

            // Yielding the bonus coroutine waits for the whole bonus; yielding null waits only one
            // frame.
            yield return CheckTarget(GamerTag.player1);
            // Set again because the bonus walks toggle gameIsIdle on their own.
            gameIsIdle = true;
            // The pieces are pulled apart only after the move and any bonus are done.
            PreventXfightOnSameCell();
        }

        /// <summary>
        /// Walks player_1 from _start to _end through PlayerCoinCtrl.oneStepMove, waiting for each
        /// step before the next. Example: _start 10 and _end 4 step through 9, 8, 7, 6, 5, 4.
        /// </summary>
        IEnumerator MovePlayersBeanStepByStep(int _start, int _end)
        {
            gameIsIdle = false;

            int _cell = _start;

            string _team = GamerTag.player1;
            // Equal start and end takes no step and marks idle at once.
            while (_cell != _end)
            {
                // One cell at a time toward _end: up a ladder or down a snake.
                _cell += _end > _start ? 1 : -1;
                yield return StartCoroutine(player_1.GetComponent<PlayerCoinCtrl>().oneStepMove(_team, _cell, true));
            }
            gameIsIdle = true;
        }

        /// <summary>
        /// The same walk through BeanCtrl.oneStepMove; finishing also puts manualMove back to
        /// false.
        /// </summary>
        IEnumerator MovePlayersBeanStepByStepManual(int _start, int _end)
        {
            gameIsIdle = false;
            int _cell = _start;

            string _team = GamerTag.player1;
            while (_cell != _end)
            {
                _cell += _end > _start ? 1 : -1;
                yield return StartCoroutine(player_1.GetComponent<BeanCtrl>().oneStepMove(GamerTag.player1, _cell));
            }
            manualMove = false;
            gameIsIdle = true;
        }

        /// <summary>
        /// Second side's turn. The same flow as the player's turn, but with no six limit.
        /// </summary>
        IEnumerator ManageAITurnCoroutine()
        {
            // Zeroed so that when the turn comes back to player 1, RoundTurnManager's playerDice
            // != 6 test passes and the round is counted. AdjustDiceFace also gets 0 for the
            // player's die.
            playerDice = 0;
            // A short pause before the roll: half a second in slideToMove mode, one second
            // otherwise.
            if (slideToMove)
                yield return new WaitForSeconds(0.5f);
            else 
                yield return new WaitForSeconds(1f);
            AIDice = UnityEngine.Random.Range(1, 7);
            screenText.text = "Player 2\r\nScore : " + AI.name + " Rolled : " + AIDice;
            DiceValue.text = "" + AIDice;
            // false marks this as the second side's roll.
            DiceRandomize.instance.AdjustDiceFace(false, dice, dice_2, playerDice, AIDice);
            PlayerCoinCtrl _aiCoin = AI.GetComponent<PlayerCoinCtrl>();
            if (slideToMove && enemysTurn)
                _aiCoin.switchCoin(true);
            if (slideToMove && round >= 4)
                _aiCoin.UpdatePlayerSelections(true);

            yield return new WaitForSeconds(0f);
            // Same cell formula and 100 limit as the player's turn. An invalid roll leaves the
            // piece where it is and goes on to ChangeTurn.
            if ((AI.GetComponent<BeanCtrl>().startingPos.y * 4 + AI.GetComponent<BeanCtrl>().startingPos.x) + AIDice > 100)
            {
                screenText.text = "Player 2\r\nScore : " + AI.name + "\r\nRolled : " + AIDice + "\r\nInvalid move";
            }
            else
            {
                int _targetCell = (AI.GetComponent<BeanCtrl>().startingPos.y * 4 + AI.GetComponent<BeanCtrl>().startingPos.x) + AIDice;
                if (round >= 4)
                    _aiCoin.UpdatePlayerSelections(false);

                // Ladder and snake starts are found as in the player's turn, and
                // StartAIDelayedMove walks the AI piece.
                if (BoardCtrl.instance.ladderCells[_targetCell].x == _targetCell)
                {
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(StartAIDelayedMove(_targetCell, (int)BoardCtrl.instance.ladderCells[_targetCell].y));
                }
                else if (BoardCtrl.instance.snakeCells[_targetCell].x == _targetCell)
                {
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(StartAIDelayedMove(_targetCell, (int)BoardCtrl.instance.snakeCells[_targetCell].y));
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                    yield return StartCoroutine(StartAIDelayedMove(AI.GetComponent<BeanCtrl>().startingPos.y * 4 + AI.GetComponent<BeanCtrl>().startingPos.x, _targetCell));
                }                
            }
            if (round >= 4)
                _aiCoin.UpdatePlayerSelections(false);
            HighlightTargetCell(0, false);

            yield return new WaitForSeconds(0.5f);
            // A six from the second side keeps the turn with it. ChangeTurn starts its next turn
            // in single mode, and Update does so in slideToMove mode.
            ChangeTurn();
        }

        /// <summary>
        /// The AI's move works like StartDelayedMove but without the 2-second pause: the arrow
        /// shows right away and the walk starts after 1.15 seconds.
        /// </summary>
        IEnumerator StartAIDelayedMove(int _currentCell, int _targetCell)
        {
            if (gameIsIdle == true)
            {
                // The sound is picked by the same six test, with 1 as the first argument instead
                // of 0.
                if (AIDice == 6)
                    StartCoroutine(GameSoundCtrl.Ins.PlaySounds(1, 2));
                else
                    StartCoroutine(GameSoundCtrl.Ins.PlaySounds(1, 1));

                gameIsIdle = false;
            }

            HighlightTargetCell(_targetCell, true);
            yield return new WaitForSeconds(1.15f);

            if (manualMove == false)
                StartCoroutine(MoveAIBeanStepByStep(_currentCell, _targetCell));
            else
                StartCoroutine(MoveAIBeanStepByStepManual(_currentCell, _targetCell));

            yield return new WaitUntil(() => gameIsIdle == true);

            yield return CheckTarget(GamerTag.player2);
            gameIsIdle = true;
            PreventXfightOnSameCell();
        }

        /// <summary>
        /// Walks the AI piece through PlayerCoinCtrl.oneStepMove with false as the last argument,
        /// where the player's walk passes true.
        /// </summary>
        IEnumerator MoveAIBeanStepByStep(int _start, int _end)
        {
            gameIsIdle = false;
            int _cell = _start;
            
            string _team = GamerTag.player2;
            while (_cell != _end)
            {
                _cell += _end > _start ? 1 : -1;
                yield return StartCoroutine(AI.GetComponent<PlayerCoinCtrl>().oneStepMove(_team, _cell, false));
            }
            gameIsIdle = true;
        }

        /// <summary>
        /// The manual walk for the AI piece, through BeanCtrl.oneStepMove; it also resets
        /// manualMove.
        /// </summary>
        IEnumerator MoveAIBeanStepByStepManual(int _start, int _end)
        {
            gameIsIdle = false;
            int _cell = _start;
            
            string _team = GamerTag.player2;
            while (_cell != _end)
            {
                _cell += _end > _start ? 1 : -1;
                yield return StartCoroutine(AI.GetComponent<BeanCtrl>().oneStepMove(GamerTag.player2, _cell));
            }
            manualMove = false;
            gameIsIdle = true;
        }
        #endregion

        #region FOR TEAMS
        /// <summary>
        /// Recomputes both cells, then starts a star bonus if the side that just moved is on a star
        /// cell; the mover waits on the returned bonus (null when there is none).
        /// </summary>
        Coroutine CheckTarget(string _gamer)
        {
            // Both cells are refreshed on each call. Example: startingPos (3, 5) gives 5 * 4 + 3 =
            // 23, and a bonus starts if 23 is in starCells.
            playerCell = player_1.GetComponent<BeanCtrl>().startingPos.y * 4 + player_1.GetComponent<BeanCtrl>().startingPos.x;
            AICell = AI.GetComponent<BeanCtrl>().startingPos.y * 4 + AI.GetComponent<BeanCtrl>().startingPos.x;
            
            if (_gamer == GamerTag.player1)
            {                
                // Contains is a linear search over the star list read from the board JSON.
                if (BoardCtrl.instance.starCells.Contains(playerCell))
                {
                    return StartCoroutine(StarCellFortune(player_1, playerCell));
                }
            }
            else
            {
                if (BoardCtrl.instance.starCells.Contains(AICell))
                {
                    return StartCoroutine(StarCellFortune(AI, AICell));
                }
            }
            return null;
        }

        void ChangeTurn()
        {
            // While a result is on screen the call does nothing: no flip and no round count.
            if (gameIsCompleted) return;
            
            // Cleared here so the next turn can start, from Update or a tap.
            isPlayerDiceClicked = false;

            // A player roll other than 6 passes the turn. In single mode the AI turn starts here;
            // in slideToMove mode Update starts it on a later frame.
            if (playerDice != 6 && playersTurn == true)
            {
                playersTurn = false;
                enemysTurn = true;
                screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + "\r\nPlayer 2's turn.";

                if (singleMode == true)
                    StartCoroutine(ManageAITurnCoroutine());
            }
            else if (AIDice != 6 && enemysTurn == true)
            {
                // A second-side roll other than 6 hands the turn back to player 1. No coroutine
                // starts here, so the player taps in single mode and Update rolls otherwise.
                playersTurn = true;
                enemysTurn = false;
                screenText.text = "Player 2\r\nScore : " + AI.name + " Rolled : " + AIDice + "\r\nPlayer 1's turn.";

                if (selectionCircle.activeInHierarchy == false)
                    selectionCircle.SetActive(true);
            }
            else
            {
                // Reached on a six: the side that rolled it keeps the turn. In single mode the AI
                // rolls again at once, or the player is asked to roll again.
                if (singleMode == true)
                {
                    if (playersTurn == false)
                    {
                        StartCoroutine(ManageAITurnCoroutine());
                    }
                    else
                    {
                        screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + " again?";

                        if (slideToMove)
                            player_1.GetComponent<PlayerCoinCtrl>().UpdatePlayerSelections(true);
                        else if (selectionCircle.activeInHierarchy == false)
                            selectionCircle.SetActive(true);
                    }
                }
                else
                {
                    // slideToMove mode: only the message changes, and Update restarts whichever
                    // side still has its flag set.
                    if (playersTurn == true)
                    {
                        screenText.text = "Player 1\r\nScore : " + player_1.name + " Rolled : " + playerDice + " again?";

                        if (selectionCircle.activeInHierarchy == false)
                            selectionCircle.SetActive(true);

                    }

                    if (enemysTurn == true)
                    {
                        screenText.text = "Player 2\r\nScore : " + AI.name + " Rolled : " + AIDice + " again?";
                    }
                }
            }
            // Runs after every turn change, kept turns included.
            RoundTurnManager();
        }
        #endregion

        /// <summary>
        /// Picks a bonus from 0 to 2. 0 plays a sound only, 1 moves 12 cells ahead, 2 moves 4 cells
        /// and then uses the snake or ladder on that cell.
        /// </summary>
        IEnumerator StarCellFortune(GameObject _gamer, int _start)
        {
            // Integer Range excludes 3, so the bonus is 0, 1 or 2 with equal chance.
            int _rewardFlag = UnityEngine.Random.Range(0, 3);

            yield return new WaitForSeconds(0.75f);
            // The effect is placed at the piece's world position and moved under starsParent.
            GameObject _effect = Instantiate(starPrizeObject, _gamer.transform.position, Quaternion.identity);
            _effect.transform.SetParent(starsParent.transform);
            StartCoroutine(_effect.GetComponent<StarPrizeCtrl>().PlayStarCellEffect(_gamer, _rewardFlag));

            // gameIsIdle is false during the 1.5-second effect, so any WaitUntil on it holds until
            // the effect time is over.
            gameIsIdle = false;
            yield return new WaitForSeconds(1.5f);
            gameIsIdle = true;
            if (_rewardFlag == 0)
            {
                GameSoundCtrl.Ins.PlaySoundEffects(3);
                yield break;
            }                

            // Bonuses 1 and 2 wait a further 0.75 seconds, play a sound, and keep idle false for
            // another 1.25 seconds.
            yield return new WaitForSeconds(0.75f);
            GameSoundCtrl.Ins.PlaySoundEffects(2);

            gameIsIdle = false;
            yield return new WaitForSeconds(1.25f);
            gameIsIdle = true;
            if (_rewardFlag == 1)
            {
                // Example: a star on cell 30 walks to 42. The landing cell is not checked for a
                // snake or ladder.
                int end = _start + 12;
                StartCoroutine(MoveBeanManual(_gamer, _start, end));
                manualMove = true;
                
                // Waits for the walker to set gameIsIdle true again.
                yield return new WaitUntil(() => gameIsIdle == true);
            }
            else
            {
                // Example: a star on cell 30 walks to 34. A snake or ladder that starts on 34 is
                // then taken, with the snake checked first.
                int end = _start + 4;
                StartCoroutine(MoveBeanManual(_gamer, _start, end));

                yield return new WaitUntil(() => gameIsIdle == true);

                HighlightTargetCell(end, true);
                yield return new WaitForSeconds(.5f);
                if (BoardCtrl.instance.snakeCells[end].x == end)
                {
                    yield return StartCoroutine(BiteBySnake(_gamer, BoardCtrl.instance.snakeCells[end]));
                }
                else if (BoardCtrl.instance.ladderCells[end].x == end)
                {
                    yield return StartCoroutine(RiseByLadder(_gamer, BoardCtrl.instance.ladderCells[end]));
                }
                else
                    HighlightTargetCell(0, false);
            }
        }

        /// <summary>
        /// The bonus walk of the side that landed on the star.
        /// </summary>
        IEnumerator MoveBeanManual(GameObject _gamer, int _start, int _end)
        {
            // Returns the walker's own enumerator, so StartCoroutine(MoveBeanManual(...)) runs
            // that walker directly. Any object other than AI gets the player's walk.
            return _gamer == AI ? MoveAIBeanStepByStepManual(_start, _end) : MovePlayersBeanStepByStepManual(_start, _end);
        }

        #region LADDER AND SNAKE ENCOUNTERS

        #region LADDER
        IEnumerator RiseByLadder(GameObject _gamer, Vector2 _fromTo)
        {
            // A sound, then a one-second pause, then the walk from _fromTo.x up to _fromTo.y; the
            // arrow is hidden when the walk ends.
            GameSoundCtrl.Ins.PlaySoundEffects(5);
            yield return new WaitForSeconds(1f);
            // manualMove is set before the walk starts, and the manual walker sets it back to
            // false when done.
            manualMove = true;
            StartCoroutine(MoveBeanManual(_gamer, (int)_fromTo.x, (int)_fromTo.y));
            yield return new WaitUntil(() => gameIsIdle == true);

            HighlightTargetCell(0, false);
        }
        #endregion

        #region SNAKE
        IEnumerator BiteBySnake(GameObject _gamer, Vector2 _fromTo)
        {
            // A half-second pause after the sound, then the walk from the snake's start down to
            // its end.
            GameSoundCtrl.Ins.PlaySoundEffects(0);
            yield return new WaitForSeconds(0.5f);
            manualMove = true;
            StartCoroutine(MoveBeanManual(_gamer, (int)_fromTo.x, (int)_fromTo.y));
            yield return new WaitUntil(() => gameIsIdle == true);

            HighlightTargetCell(0, false);
            // In slideToMove mode a bitten piece then walks 8 cells forward from the snake's end.
            // Example: a snake from 47 to 26 walks down to 26, then the arrow shows 34 and the
            // piece walks to 34.
            if (singleMode == false)
            {
                int _targetCell = (int)_fromTo.y + 8;

                yield return new WaitForSeconds(0.5f);
                HighlightTargetCell(_targetCell, true);
                yield return new WaitForSeconds(0.75f);

                StartCoroutine(MoveBeanManual(_gamer, (int)_fromTo.y, _targetCell));

                yield return new WaitUntil(() => gameIsIdle == true);
            }
        }
        #endregion

        #endregion

        #region SHOW TEXTS
        void ShowTexts()
        {
            screenText.text = ".";
        }
        #endregion
        
        /// <summary>
        /// Round goes up each time the turn comes back to player 1. Reaching round 4 ends the game:
        /// the piece further along wins, and level pieces draw.
        /// </summary>
        void RoundTurnManager()
        {
            // A six that keeps the player's turn is not a new round.
            if (playersTurn && playerDice != 6)
            {
                round++;
                // In slideToMove mode each counted round restarts the score calculation from the
                // last reported score.
                if(slideToMove)
                    StartOrStopScoreCalculation(true);
            }
            playerCell = player_1.GetComponent<BeanCtrl>().startingPos.y * 4 + player_1.GetComponent<BeanCtrl>().startingPos.x;
            AICell = AI.GetComponent<BeanCtrl>().startingPos.y * 4 + AI.GetComponent<BeanCtrl>().startingPos.x;
            // round is checked on every call, but it reaches 4 only through the increment above.
            if (round == 4)
                StartCoroutine(GameIsFinished(playerCell > AICell ? "PLAYER1_WIN" : AICell > playerCell ? "PLAYER2_WIN" : "DRAW"));
        }

        /// <summary>
        /// Shows the result, then after a delay puts both pieces back on cell 0, sets round to 0,
        /// and reports the end: the log, the platform and the end panel.
        /// </summary>
        IEnumerator GameIsFinished(string _state)
        {
            // Clearing both turn flags at once stops Update from starting more turns.
            playersTurn = enemysTurn = false;
            // The score calculation stops before the result is shown, and only in slideToMove
            // mode.
            if (slideToMove)
            {
                StartOrStopScoreCalculation(false);
            }
            
            yield return new WaitForSeconds(0.8f);
            string msg = "Game is finished!\r\n";
            screenText.text = msg;
            gameIsIdle = true;

            // The three results differ only in the message. Each shows it, marks the game
            // completed for 3.5 seconds, then places both pieces' transforms on cell 0 and sets
            // round to 0.
            if (_state == "PLAYER1_WIN")
            {
                msg = "Congratulations Player 1!\r\n You've won.";
                screenText.text = msg;
                yield return new WaitForSeconds(0.75f);
                gameIsCompleted = true;
                yield return new WaitForSeconds(3.5f);
                ShowTexts();
                player_1.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                AI.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                round = 0;
                gameIsCompleted = false;
            }
            else if (_state == "PLAYER2_WIN")
            {
                msg = "Congratulations Player 2!\r\n You've won.";
                screenText.text = msg;
                yield return new WaitForSeconds(0.75f);
                gameIsCompleted = true;
                yield return new WaitForSeconds(3.5f);
                ShowTexts();
                player_1.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                AI.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                round = 0;
                gameIsCompleted = false;
            }
            else
            {
                msg = "It's a draw.\r\n Nobody's won.";
                screenText.text = msg;
                yield return new WaitForSeconds(0.75f);
                gameIsCompleted = true;
                yield return new WaitForSeconds(3.5f);
                ShowTexts();
                player_1.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                AI.transform.localPosition = CellPositions.instance.GetCellPosition(0);
                round = 0;
                gameIsCompleted = false;
            }

            // Set after every result, win or not.
            Settings.championType = Settings.CHAMPIONTYPE.MULTIPLAYER;

            // Only a player 1 win counts as won. A draw is reported like a loss to the platform
            // and the end panel, plays the lose clip, and is logged with GameEnd.Timer as its
            // reason.
            bool isWon = _state == "PLAYER1_WIN";
            // The flag given to GetCurScore is true for a loss and for a draw.
            int score = scoreCtrl.GetCurScore(!isWon);
            AudioManager.instance.PlaySFX(isWon ? AudioManager.instance.winGame : AudioManager.instance.loseGame);
            gameService.LogsCtrl.WriteLog(GameLogType.GameState, gameState: Gamestate.GameOver, score: score + "",
                gameEndReason: isWon ? GameEnd.Win : _state == "PLAYER2_WIN" ? GameEnd.Loss : GameEnd.Timer);
            gameService.SendMsgCtrl.EndGame(isWon, score);
            baseGameEndCtrl.GameOver(isWon);
        }

        /// <summary>
        /// The score callback: shows the score, and the next round's calculation goes on from it.
        /// </summary>
        void SetCurrentScore(int currScore)
        {
            scoreText.text = currScore.ToString();
            startScore = currScore;
        }

    }
}
