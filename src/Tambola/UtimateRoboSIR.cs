using Games;
using UnityEngine;

namespace Tambola
{
    /// <summary>
    /// The key-tap sound of the ticket cells.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class UtimateRoboSIR : GenericSingleton<UtimateRoboSIR>
    {
        public AudioClip keys;

        public void PlayKeys()
        {
            GetComponent<AudioSource>().PlayOneShot(keys);
        }
    }
}
