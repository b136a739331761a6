using System.Collections;
using TMPro;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// The effect on a star cell: tells what the star gives, then removes itself.
    /// </summary>
    public class StarPrizeCtrl : MonoBehaviour
    {
        public TextMeshProUGUI prizeText;

        /// <summary>
        /// The reward flag is StarCellFortune's: 0 nothing, 1 twelve cells ahead, 2 four cells.
        /// </summary>
        public IEnumerator PlayStarCellEffect(GameObject _gamer, int _rewardFlag)
        {
            GameSoundCtrl.Ins.PlaySoundEffects(1);
            prizeText.text = _gamer.name + (_rewardFlag == 0 ? ": no prize" : _rewardFlag == 1 ? ": +12" : ": +4");
            yield return new WaitForSeconds(1.5f);
            Destroy(gameObject);
        }
    }
}
