using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun {
    public class ListCharacterUse : MonoBehaviour {
        /// <summary>
        /// Heroes and skis are kept in separate lists, both filled in the Inspector.
        /// </summary>
        public List<GameObject> listHeroUse;
        public List<GameObject> listSkisUse;

        private void Awake() {
        }

        private void Start() {
        }
    }
}
