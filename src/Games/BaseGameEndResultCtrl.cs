/*
 * Turns on the inherited end panel and shows either the win object or the loss object, chosen by
 * GameOver's result.
 */
using UnityEngine;

namespace Games
{
    public class BaseGameEndResultCtrl : CommonGameEndCtrl
    {
        [SerializeField] private GameObject winGO, lostGo;

        public virtual void GameOver(bool isWon)
        {
            DisplayGameEndUI(isWon);
        }

        private void DisplayGameEndUI(bool isWon)
        {
            gameEndUI.SetActive(true);
            // Each call sets both objects, so an earlier result never stays visible.
            winGO.SetActive(isWon);
            lostGo.SetActive(!isWon);
        }
    }
}
