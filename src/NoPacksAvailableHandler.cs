/*
 * Shows its own panel if it is hidden, then sets the message text to the string passed to
 * DisplayUI.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NoPacksAvailableHandler : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI noLivesAvailableText;

    public void DisplayUI(string noLivesMsg)
    {
        GameObject panel = this.gameObject;

        
        if (!panel.activeSelf)
            panel.SetActive(true);

        noLivesAvailableText.text = noLivesMsg;
    }

}
