using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games.BharatRun {
    /// <summary>
    /// Clips and timing are public fields, so they are assigned in the Inspector.
    /// </summary>
    public class DestroyParticle : MonoBehaviour {
        public AudioClip sound;
        public List<AudioClip> listSound;
        public float timeMore;

        /// <summary>
        /// Plays its sound (one of listSound at random when there are some) and is gone
        /// timeMore seconds after the sound ends.
        /// </summary>
        private void Start() {
            AudioClip clip = listSound.Count > 0 ? listSound[Random.Range(0, listSound.Count)] : sound;
            GetComponent<AudioSource>().PlayOneShot(clip);
            Destroy(gameObject, clip.length + timeMore);
        }
    }
}
