using System.Collections;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// A piece's turn marks for automatic turns and its normal walk (through its BeanCtrl).
    /// </summary>
    public class PlayerCoinCtrl : MonoBehaviour
    {
        /// <summary>
        /// Shown on the piece while it can be selected.
        /// </summary>
        public GameObject selection;

        /// <summary>
        /// Brings the piece to move in front of the other.
        /// </summary>
        public void switchCoin(bool _isTurn)
        {
            if (_isTurn)
                transform.SetAsLastSibling();
        }

        public void UpdatePlayerSelections(bool _show)
        {
            selection.SetActive(_show);
        }

        public IEnumerator oneStepMove(string _team, int _cell, bool _isPlayer)
        {
            yield return GetComponent<BeanCtrl>().oneStepMove(_team, _cell);
        }
    }
}
