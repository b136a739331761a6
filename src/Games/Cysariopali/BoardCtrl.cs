using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Cysariopali
{
    /// <summary>
    /// Keeps board layouts and cell tables. ladderCells and snakeCells are indexed by cell number,
    /// and an entry counts only when its x equals its index.
    /// </summary>
    public class BoardCtrl : MonoBehaviour
    {
        /// <summary>
        /// Layout shape that InitializeData takes as input.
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

        /// <summary>
        /// instance is set in Start, not in Awake, so scripts that use it earlier can find it null.
        /// </summary>
        void Start()
        {
            instance = this;
        }

        public BoardInfo PrepareBoard()
        {
            // Looks up the board with id "200"; it returns null if no entry matches.
            var _board = boardsData.Find(x => x.boardId == "200");
            return _board;
        }

        public void InitializeData(BoardData boardData)
        {

        }
    }
}
