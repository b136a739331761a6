/*
 * Sets up the board chosen by PersistentData.boardInfo. Start finds that board's BoardInfo, shows
 * its two sprites, parses its JSON text with JsonUtility into BoardData, and builds tables indexed
 * by cell number, which GameManager reads through instance. ladderCells and snakeCells hold
 * (start, end) at each start cell and (0, 0) everywhere else; starCells lists the star cell
 * numbers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    public class BoardCtrl : MonoBehaviour
    {
        /// <summary>
        /// These field names must match the keys in the board JSON, or JsonUtility leaves the
        /// fields unfilled.
        /// </summary>
        [System.Serializable]
        public class BoardData
        {
            public int rows;
            public int columns;
            public List<Positions> snakes;
            public List<Positions> ladders;
            public List<StarPositions> stars;
        }
        [System.Serializable]
        public class Positions
        {
            /// <summary>
            /// Both are cell numbers on the board and are used directly as table indexes.
            /// </summary>
            public int start;
            public int end;
        }
        [System.Serializable]
        public class StarPositions
        {
            public int pos;
        }

        [System.Serializable]
        public class BoardInfo
        {
            public string boardId;
            public Sprite bgImage;
            public Sprite boardImage;
            public TextAsset jsonData;
        }
        public static BoardCtrl instance;
        public Image bg, board;
        public List<BoardInfo> boardsData;
        public Vector2[] ladderCells;
        public Vector2[] snakeCells;
        public int[] starCells;

        void Start()
        {
            instance = this;
            PrepareBoard(PersistentData.boardInfo);
        }

        /// <summary>
        /// Sets up the board the platform's boardInfo names; board "200" when it names none of
        /// boardsData.
        /// </summary>
        public BoardInfo PrepareBoard(string boardInfo)
        {
            // If neither boardInfo nor "200" is in boardsData, _board is null and the next line
            // throws a NullReferenceException.
            var _board = boardsData.Find(x => x.boardId == boardInfo) ?? boardsData.Find(x => x.boardId == "200");
            bg.sprite = _board.bgImage;
            board.sprite = _board.boardImage;
            InitializeData(JsonUtility.FromJson<BoardData>(_board.jsonData.text));
            return _board;
        }

        /// <summary>
        /// Fills the tables for cells 0 to rows * columns: each ladder and snake at its start cell
        /// as (start, end), and the star cells.
        /// </summary>
        public void InitializeData(BoardData boardData)
        {
            // The tables have rows * columns + 1 entries so the last cell number is a valid index;
            // a 10 x 10 board gives indexes 0 to 100. A start beyond that throws
            // IndexOutOfRangeException, and a start listed twice keeps the later entry.
            ladderCells = new Vector2[boardData.rows * boardData.columns + 1];
            snakeCells = new Vector2[ladderCells.Length];
            foreach (Positions _ladder in boardData.ladders)
                ladderCells[_ladder.start] = new Vector2(_ladder.start, _ladder.end);
            foreach (Positions _snake in boardData.snakes)
                snakeCells[_snake.start] = new Vector2(_snake.start, _snake.end);
            // Star cells keep the JSON order, and repeated cells stay in the list.
            starCells = boardData.stars.Select(x => x.pos).ToArray();
        }
    }
}
