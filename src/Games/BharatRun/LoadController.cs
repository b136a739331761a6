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
            instance = this;
        }
        
        /// <summary>
        /// The gameplay screen in place of the intro camera, the street (pools, props, terrains)
        /// and the player, then the run.
        /// </summary>
        public void CallStart() {
            gameplayScreen.SetActive(true);
            InitCamera.SetActive(false);
            Buildings.PoolManager.instance.CreatePool();
            Obstacles.PoolManager.instance.CreatePool();
            foreach (SpawnProps props in FindObjectsOfType<SpawnProps>())
                props.Call_Start();
            poolTerrains.SetActive(true);
            LoadPlayer();
            CallRun();
        }

        /// <summary>
        /// The score starts at 0, the special collectable's timer runs, and the obstacle sets
        /// (under poolOthers) start filling and coming.
        /// </summary>
        private void CallRun() {
            myScoreText.text = "0";
            CollectablesCtrl.instance.StartTimerToEnableSplCollectable();
            poolOthers.SetActive(true);
            GameScriptObj.SetActive(true);
        }

        /// <summary>
        /// The player object shows the hero chosen in the menu (ListCharacterUse).
        /// </summary>
        public void LoadPlayer() {
            playObj.SetActive(true);
        }
    }
}
