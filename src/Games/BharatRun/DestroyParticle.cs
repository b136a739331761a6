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

        private void Start() {
        }
    }
}
