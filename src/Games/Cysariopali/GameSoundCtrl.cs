using System.Collections;
using UnityEngine;

namespace Games.Cysariopali
{
    /// <summary>
    /// Plays the game's sounds through AudioManager.
    /// </summary>
    public class GameSoundCtrl : MonoBehaviour
    {
        public static GameSoundCtrl Ins;

        void Awake()
        {
            Ins = this;
        }

        /// <summary>
        /// The dice roll of a side (0 player, 1 AI), once, or twice for a six.
        /// </summary>
        public IEnumerator PlaySounds(int _side, int _times)
        {
            for (int i = 0; i < _times; i++)
            {
                AudioManager.instance.PlaySFX(AudioManager.instance.diceRoll);
                yield return new WaitForSeconds(0.3f);
            }
        }

        /// <summary>
        /// 0 snake bite, 1 star cell, 2 star prize, 3 star without prize, 4 swipe, 5 ladder.
        /// </summary>
        public void PlaySoundEffects(int _index)
        {
            AudioManager _audio = AudioManager.instance;
            AudioClip[] _clips = { _audio.snakeBite, _audio.starCell, _audio.starCellOk, _audio.starCellBad, _audio.swipeSfx, _audio.ladderRide };
            _audio.PlaySFX(_clips[_index]);
        }
    }
}
