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
            listHeroUse.ForEach(hero => hero.SetActive(false));
            listSkisUse.ForEach(skis => skis.SetActive(false));
        }

        /// <summary>
        /// Shows the hero chosen in the menu (Mainmenu.capindex) and its skis.
        /// </summary>
        private void Start() {
            listHeroUse[Mainmenu.capindex].SetActive(true);
            listSkisUse[Mainmenu.capindex].SetActive(true);
        }
    }
}
