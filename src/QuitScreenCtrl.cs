/*
 * Runs the quit confirmation. Escape opens an animated quit screen and pauses time, unless a lives
 * exit popup is open, in which case Escape closes that popup instead. Yes may divert to the lives
 * pre-buy popup before quitting through GameOverScreenCtrl, and No resets lives state and resumes
 * time. Listeners to onExitPageChanged hear true on every Escape and false on No.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QuitScreenCtrl : MonoBehaviour
{
    public static Action<bool> onExitPageChanged;
    public GameObject Quitscreen;


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onExitPageChanged?.Invoke(true);
            if (UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isExitPopUpMessagePageActive)
                UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.OnExitLivesRelatedPopupClicked();

            else
            {
                Quitscreen.SetActive(true);
                // Starts at zero scale and tilted. It grows in two steps (0.2s, then 0.22s) and
                // then rotates upright in 0.22s, on unscaled time since the game is paused below.
                Quitscreen.transform.localScale = Vector3.zero;
                Quitscreen.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, -45.07f);
                Quitscreen.transform.DOScale(new Vector3(0.9169464f, 0.7714123f, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                    Quitscreen.transform.DOScale(Vector3.one, 0.22f).SetUpdate(true).OnComplete(() =>
                   Quitscreen.GetComponent<RectTransform>().DORotate(Vector3.zero, 0.22f).SetUpdate(true)
                        ));
                Time.timeScale = 0;
            }

        }
    }

    public void OnYesButtonClicked()
    {
        if (PersistentData.gameInfo.plateformType == "default")
        {
            // Only the "default" platform at level "0" with no lives exit popup open reaches the
            // pre-buy check, and everything else quits directly.
            if (PersistentData.gameInfo.level == "0" && !UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isExitPopUpMessagePageActive)
            {
                // A value of "0" opens and pauses the pre-buy popup and returns without quitting,
                // while any other value reports whether it is "1" and then quits.
                if (PersistentData.gameInfo.extra.data.isPrebuyLives == "0")
                {
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.prebuyLivesPopup.SetActive(true);
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.PausePreBuyLivesPopup();
                    return;
                }
                else
                    UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.onPrebuyResponseRecieved(PersistentData.gameInfo.extra.data.isPrebuyLives == "1");
            }

        }
        GameOverScreenCtrl.instance.QuitSceneAction("quitClikced", "Yes");
    }

    public void OnNoButtonClicked()
    {
        // Both flags are read before the reset, so the checks below see the pages that were open
        // when No was clicked.
        bool wasExitPopUpActive = UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isExitPopUpMessagePageActive;
        bool wasLivesDropPageActive = UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.isLivesDropPageActive;
        UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.ResetLivesRelatedFeatureComponents();
        UnityInteropLayer.CommunicationCtrl.instance.livesPurchaseHandler.unloackedLevelCount = 0;

        onExitPageChanged?.Invoke(false);

        // At level "0", time stays paused if a lives exit page or lives drop page was open, while
        // other levels always resume.
        if (PersistentData.gameInfo.level == "0")
        {
            if (!wasExitPopUpActive && !wasLivesDropPageActive)
                Time.timeScale = 1;

        }
        else
        {
            Time.timeScale = 1;

        }

        Quitscreen.SetActive(false);

        return;

    }


}
