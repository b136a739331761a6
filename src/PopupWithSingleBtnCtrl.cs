/*
 * A one-button popup whose button handlers are replaced on each display, so handlers from an
 * earlier display never stack.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupWithSingleBtnCtrl : MonoBehaviour
{
    public Button okButton;
    public TextMeshProUGUI title;
    public TextMeshProUGUI message;
    public TextMeshProUGUI buttonText;
    public GameObject loaderObj;

    public void DisplayPopUp(string displayMsg, string btnText , Action btnClickAction)
    {
        // Returns when the component has been destroyed, so calls after destruction do nothing.
        if (!this) return;
        this.gameObject.SetActive(true);
        message.text = displayMsg;
        buttonText.text = btnText;

        okButton.onClick.RemoveAllListeners();
        okButton.onClick.AddListener(() => btnClickAction());
        // Listeners run in the order added: the caller's action first, then every coroutine on
        // this popup stops, and the popup itself stays shown.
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

    /// <summary>
    /// Shows the popup with the structure's title, description and button, or hides it.
    /// </summary>
    public void TogglePopup(bool show, PopupStructure popupStructure)
    {
        gameObject.SetActive(show);
        if (!show) return;
        // The title is set only here, so the other overloads keep whatever title was shown before.
        title.text = popupStructure.popupTitleTxt;
        DisplayPopUp(popupStructure.popupDescriptionTxt, popupStructure.btnLabelTxt, popupStructure.onBtnClick);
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
