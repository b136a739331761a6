using Hypercasual.Gameplay.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games.BharatRun {
    public class LoadController : MonoBehaviour {
        public GameObject poolTerrains;
        public GameObject poolOthers;
        /// <summary>
        /// Static, so every LoadController shares this one reference; it stays null until assigned.
        /// </summary>
        public static LoadController instance;
        
        public GameObject gameplayScreen;

        public GameObject InitCamera;
        public GameObject GameScriptObj;
        /// <summary>
        /// This is a UnityEngine.UI Text, not a TextMeshPro component.
        /// </summary>
        public Text myScoreText;

        public GameObject playObj;
        
        
        private void Awake() {
        }
        
        public void CallStart() {
        }

        private void CallRun() {
        }

        public void LoadPlayer() {
        }
    }
}
