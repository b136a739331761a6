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

        protected void OnRetryClick()
        {
            // Lives are decreased before the check, so reaching exactly 0 shows the popup instead
            // of restarting.
            int currentLives = GameManager.instance.DecreaseandGetLives();
            if (currentLives == 0)
                DisplayLivesOverPopup();
            else
            {
                // Every retry restarts with this one game key, whichever game subclass is calling.
                RestartGame(Globals.besiegedCornersPlayerPrefBaseKey);
            }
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
            // Reloads build index 0 after creating the log file, so the new file exists before the
            // scene loads.
            SceneManager.LoadScene(0);
        }
        private static void CreateNewLogsFile(string gameKey)
        {
            DataLoggingManager dataLoggingManager = GameManager.instance.GetComponent<DataLoggingManager>();
            // Level numbers are stored zero based and passed one based to the log file.
            dataLoggingManager.SetUpLogFile(gameKey, Globals.GetLevelSetNum(), PlayerPrefs.GetInt(Globals.currentLevelPlayerPrefKey)+1);
        }
    }
}
