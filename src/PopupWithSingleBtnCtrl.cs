using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupWithSingleBtnCtrl : MonoBehaviour
{
    public Button okButton;
    public TextMeshProUGUI message;
    public TextMeshProUGUI buttonText;
    public GameObject loaderObj;

    public void DisplayPopUp(string displayMsg, string btnText , Action btnClickAction)
    {
        // Unity's null check returns early when this component was destroyed before a delayed
        // caller reached it.
        if (!this) return;
        this.gameObject.SetActive(true);
        message.text = displayMsg;
        buttonText.text = btnText;

        // Clearing listeners first keeps repeated calls from stacking handlers, so one click runs
        // one action.
        okButton.onClick.RemoveAllListeners();
        okButton.onClick.AddListener(() => btnClickAction());
        okButton.onClick.AddListener(() => StopAllCoroutines());
    }

    public void DisplayPopUp(string displayMsg, string btnText)
    {
        this.gameObject.SetActive(true);
        message.text = displayMsg;
        buttonText.text = btnText;

        okButton.onClick.RemoveAllListeners();
        okButton.onClick.AddListener(() => gameObject.SetActive(false));

    }

    public void DisableBtn()
    {
        this.gameObject.SetActive(false);
    }

    public void ActivateLoder()
    {
        loaderObj.SetActive(true);
    }

}
