/*
 * Fills a purchase result panel. DisplaySuccessUI and DisplayFailureUI build a message from the
 * wallet balance and pack description. DisplayPurchaseComponents then writes that message, the
 * pack details and the balance into three text fields, colouring the message blue for success or
 * red for failure.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OnPurchaseHandler : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI purchasePanelPackDescription;

    [SerializeField]
    private TextMeshProUGUI onPurchaseDisplayMsg;

    [SerializeField]
    private TextMeshProUGUI walletBalance;

    [SerializeField]
    private Canvas livesPurchaseHandlerCanvas;

    public void DisplaySuccessUI(float walletBalance, string packDescription)
    {
        var displayMsg = "Thank You !, Your Purchase Was Successful !! \n\nYour Lives Balance Is : " + walletBalance.ToString() + "  " + packDescription;

        DisplayPurchaseComponents(displayMsg, packDescription, Color.blue, walletBalance.ToString());

    }
    /// <summary>
    /// The platform's failure text leads; without one the fixed apology is shown.
    /// </summary>
    public void DisplayFailureUI(float walletBalance, string packDescription, string displayMsg)
    {
        // Example: a null or empty message with balance 3 gives "Sorry !, Your Purchase Failed !!
        // \n\nYour Lives Balance Is : 3  " followed by the description.
        displayMsg = (string.IsNullOrEmpty(displayMsg) ? "Sorry !, Your Purchase Failed !!" : displayMsg) + "  \n\nYour Lives Balance Is : " + walletBalance.ToString() + "  " + packDescription;

        DisplayPurchaseComponents(displayMsg, packDescription, Color.red, walletBalance.ToString());
    }

    public void DisplayPurchaseComponents(string displayMsg, string packDescription, Color textColor, string walletBalance)
    {
        purchasePanelPackDescription.text = "Pack Details \n" + packDescription;
        onPurchaseDisplayMsg.text = displayMsg;
        // The this qualifier is needed because the walletBalance parameter hides the field of the
        // same name.
        this.walletBalance.text = walletBalance;

        onPurchaseDisplayMsg.color = textColor;
    }

    
}
