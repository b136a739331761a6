using Games;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FruitMandi
{
    public class GameEndCtrl : BaseGameEndCtrl
    {
        /// <summary>
        /// The format arguments default to empty strings, so callers may pass only the score.
        /// </summary>
        public override void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
        }
    }
}
