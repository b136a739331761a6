using System.Collections;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// A piece on the board. startingPos holds its cell as y * 4 + x, which GameManager reads back;
    /// both movers (this and PlayerCoinCtrl) keep it up to date.
    /// </summary>
    public class BeanCtrl : MonoBehaviour
    {
        public Vector2Int startingPos;
        public float stepTime = 0.2f;

        /// <summary>
        /// Puts the piece on the next cell of its walk, then waits one step's time.
        /// </summary>
        public IEnumerator oneStepMove(string _team, int _cell)
        {
            transform.localPosition = CellPositions.instance.GetCellPosition(_cell);
            startingPos = new Vector2Int(_cell % 4, _cell / 4);
            yield return new WaitForSeconds(stepTime);
        }
    }
}
