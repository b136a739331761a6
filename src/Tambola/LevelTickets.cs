using UnityEngine;

namespace Tambola
{
    /// <summary>
    /// The player's ticket: re-reads its dabs after a tap, and speaks numbers.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class LevelTickets : MonoBehaviour
    {
        public static LevelTickets ins;
        /// <summary>
        /// The spoken numbers, 1 to 90 in order.
        /// </summary>
        public AudioClip[] numbersAudio;

        private void Awake()
        {
            ins = this;
        }

        public void CheckAllNumbers()
        {
            if (TambolaTicketView.ins != null) TambolaTicketView.ins.dabbedNums();
        }

        public void PlayNUmbersAudio(int number)
        {
            if (number > 0 && number <= numbersAudio.Length)
                GetComponent<AudioSource>().PlayOneShot(numbersAudio[number - 1]);
        }
    }
}
