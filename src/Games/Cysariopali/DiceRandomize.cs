using System;
using System.Collections;
using UnityEngine;

namespace Games.Cysariopali
{
	/// <summary>
	/// Swaps two dice sprites through a short random flicker; each die then shows its rolled value
	/// (a die with no roll yet keeps its last random face).
	/// </summary>
	public class DiceRandomize : MonoBehaviour
	{
		public static DiceRandomize instance;
		public Sprite[] diceSprites;
        private float delay;

        private void Awake()
        {
            instance = this;
        }

		public void AdjustDiceFace(bool userTurn, GameObject dice_1, GameObject dice_2,int userDice,int AIDice)
		{
            // The first die always flickers, whatever the turn.
            StartCoroutine(RandomizeDiceCoroutine(dice_1, userDice));

            // A zero AI roll is treated like the user's turn, so nothing is queued for the AI.
            if (userTurn || AIDice==0)
			{
                StartCoroutine(RandomizeDiceCoroutine(dice_2, AIDice));
			}
			else
			{
                // Queues the AI roll before the flicker starts; both branches animate the second
                // die the same way.
                PawnsManager.AIDices.Add(AIDice);
                StartCoroutine(RandomizeDiceCoroutine(dice_2, AIDice));
            }
		}

		public IEnumerator RandomizeDiceCoroutine(GameObject _dice, int _value)
        {
            // Eight frames with growing waits of 0, 0.01 up to 0.07 seconds, about 0.28 seconds in
            // all, so the flicker slows as it ends.
            for (int i = 0; i < 8; i++)
            {
                // The integer Range excludes its upper bound, so this picks any of the faces.
                int randomFace = UnityEngine.Random.Range(0, diceSprites.Length);
                _dice.GetComponent<SpriteRenderer>().sprite = diceSprites[randomFace];

                delay = (float)(0.01 * i);
                yield return new WaitForSeconds(delay);
            }
            if (_value > 0)
                _dice.GetComponent<SpriteRenderer>().sprite = diceSprites[_value - 1];
            yield return null;
        }
    }
}
