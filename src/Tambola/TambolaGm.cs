using UnityEngine;

namespace Tambola
{
    /// <summary>
    /// The game's ticket rows; FirstRow speaks the numbers.
    /// </summary>
    public class TambolaGm : MonoBehaviour
    {
        public static TambolaGm ins;
        public LevelTickets FirstRow;

        private void Awake()
        {
            ins = this;
        }
    }

    /// <summary>
    /// The play choice; 5 is the mode where a tapped number is spoken instead of dabbed.
    /// </summary>
    public static class TambolaModel
    {
        public static int currentChoice;
    }
}
