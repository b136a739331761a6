/*
 * Keeps the player's lives, shows them as x followed by the count, and reports each loss to the
 * callback given in Init, which must run first.
 */
using Custom.Utils.Timer;
using System;
using TMPro;
using UnityEngine;

namespace Games.ColorTap
{
    public class PlayerLivesCtrl : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI livesLeft = null;
        private Action<int> onLifeDeducted = null;
        private int playerLives = 0;
        public int Lives => playerLives;

        public void Init(int lives, Action<int> onLifeDeducted)
        {
            playerLives = lives;
            this.onLifeDeducted = onLifeDeducted;
            DisplayLives();
        }
        public void DeductLife()
        {
            // No lower bound is applied: the callback gets the new count, e.g. 1 becomes 0.
            playerLives--;
            DisplayLives();
            onLifeDeducted(playerLives);
        }
        private void DisplayLives()
        {
            livesLeft.text = "x" + playerLives.ToString();
        }
    }
}
