/*
 * Fills the lives pack panel: shows the wallet balance, builds one radio button per pack, and
 * reports which pack is selected.
 */
using System;
using TMPro;
using UnityEngine;
using AllGames.LivesFeature;

public class PacksPanelHandler : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI walletBalance;
    [SerializeField] private TextMeshProUGUI insufficientBalanceText;
    [SerializeField] private TextMeshProUGUI outOfLivesText;
    [SerializeField] private RadioButtonDataHandler radioButtonsDataHandler;
    /// <summary>
    /// Refreshed on every toggle change; -1 when no button is on.
    /// </summary>
    private int selectedPackID = 0;
    public LivesPacksInfo livesPackInfo;
    private Action<bool> handlePurchasseOrAddMoneyBtn;

    public void DisplayUI(LivesPacksInfo livesPacksInfo, Action<bool> handlePurchasseOrAddMoneyBtn)
    {
        this.livesPackInfo = livesPacksInfo;
        this.handlePurchasseOrAddMoneyBtn = handlePurchasseOrAddMoneyBtn;
        SetComponentValues(livesPackInfo);
    }

    private void SetComponentValues(LivesPacksInfo livesPackInfo)
    {
        // The balance is read once per DisplayUI call, so it stays as shown until the panel is
        // displayed again.
        walletBalance.text = "$" + AllGames.WalletHandler.GetWalletAmount().ToString();
        radioButtonsDataHandler.SetRadioButtonsData(livesPackInfo, OnToggleValueChanged);
    }

    public int GetSelectedPackId()
    {
       // Gives the selected pack's id, not its index, or -1 when none is on; DisplayUI must have
       // run first so livesPackInfo is set.
       return radioButtonsDataHandler.GetSelectedOption(livesPackInfo.packs.Count);
    }

    private void OnToggleValueChanged()
    {
        selectedPackID = radioButtonsDataHandler.GetSelectedOption(livesPackInfo.packs.Count);
    }
}
