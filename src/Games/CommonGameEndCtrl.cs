using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Games
{
    public class CommonGameEndCtrl : MonoBehaviour
    {
        [SerializeField] protected Button retryBtn, homeBtn;
        [SerializeField] private PopupWithSingleBtnCtrl popupCtrl;
        [SerializeField] protected GameObject gameEndUI, testingButtons;
        /// <summary>The game's own key (GameKeys), which names the log file of a replay.</summary>
        [SerializeField] protected string gameKey;

        protected virtual void Start()
        {
            retryBtn.onClick.AddListener(OnRetryClick);
            homeBtn.onClick.AddListener(OnHomeClick);
        }

        public void OnRetryClick()
        {
            // Lives are decreased before the check, so reaching 0 shows the popup instead of
            // restarting.
            int currentLives = GameManager.instance.DecreaseandGetLives();
            if (currentLives <= 0)
                DisplayLivesOverPopup();
            else
                RestartGame(gameKey);
        }

        /// <summary>Home leaves the game for the platform app, which started the player.</summary>
        public void OnHomeClick()
        {
            Application.Quit();
        }

        private void DisplayLivesOverPopup()
        {
            PopupStructure popupStructure = new PopupStructure
            {
                popupTitleTxt = Globals.lifeOverTitleStr,
                popupDescriptionTxt = Globals.lifeOverDescriptionStr,
                btnLabelTxt = Globals.homeBtnStr,
                onBtnClick = () =>
                {
                    // The popup button triggers a lives purchase, though its label text comes from
                    // the home button string.
                    PurchaseLivesManager.instance.BuyLivesClick();
                }
            };
            popupCtrl.TogglePopup(true, popupStructure);
        }

        public static void RestartGame(string gameKey)
        {
            CreateNewLogsFile(gameKey);
            // Reloads the game's scene after creating the log file, so the new file exists before
            // the scene loads.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        private static void CreateNewLogsFile(string gameKey)
        {
            DataLoggingManager dataLoggingManager = GameManager.instance.GetComponent<DataLoggingManager>();
            // Level numbers are stored zero based and passed one based to the log file.
            dataLoggingManager.SetUpLogFile(gameKey, Globals.GetLevelSetNum(), PlayerPrefs.GetInt(Globals.currentLevelPlayerPrefKey)+1);
        }
    }
}
