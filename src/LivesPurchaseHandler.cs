using System;
using AllGames.LivesFeature;
using UnityEngine;
using UnityEngine.UI;

public class LivesPurchaseHandler : MonoBehaviour
{
    [SerializeField]
    public PacksPanelHandler packsPanelHandler;

    [SerializeField] 
    public OnPurchaseHandler onPurchaseHandler;
    
    [SerializeField]
    public NoPacksAvailableHandler noLivesAvailableHandler;

    [SerializeField]
    private Canvas livesPurchaseHandlerCanvas;

    [SerializeField]
    private Button[] livesPurchaseButtons;

    [SerializeField]
    private Button addMoneyBtn;

    [SerializeField]
    private Button playBtn;

    [SerializeField]
    private Button purchaseBtn;

    [SerializeField]
    private Button homeBtn;

    private LoaderButtonHandler addMoneyComponent;

    private LoaderButtonHandler playBtnComponent;

    private LoaderButtonHandler purchaseBtnComponent;

    private LoaderButtonHandler homeBtnComponent;

    /// <summary>
    /// Told the platform's purchase result: "SUCCESS", "CANCELLED" or "FAILED".
    /// </summary>
    public static Action<string> OnLivesBuyComplete;

    public LivesFeatureUI livePrefabClone;

    public GameObject prebuyLivesPopup;

    public bool isTrialEnded;

    public bool isLivesEnded;

    public bool isExitPopUpMessagePageActive;

    public bool isLivesDropPageActive;

    public int unloackedLevelCount;

    // Start is called before the first frame update
    void Start()
    {
        InitButtons();
    }

    /// <summary>
    /// Each Assign call adds a listener, so calling this twice makes one click run the action
    /// twice.
    /// </summary>
    private void InitButtons()
    {
        addMoneyComponent = (LoaderButtonHandler)addMoneyBtn.GetComponent(typeof(LoaderButtonHandler));
        addMoneyComponent.Assign(() =>
        {
            // Passes false, so this button runs the add-money path.
            HandleButtonAction(false);
        }, "Add Money");

        playBtnComponent = (LoaderButtonHandler)playBtn.GetComponent(typeof(LoaderButtonHandler));
        playBtnComponent.Assign(() =>
        {
            OnPlayBtnClicked();
        }, "Play");

        purchaseBtnComponent = (LoaderButtonHandler)purchaseBtn.GetComponent(typeof(LoaderButtonHandler));
        purchaseBtnComponent.Assign(() =>
        {
            HandleButtonAction(true);
        }, "Purchase");

        homeBtnComponent = (LoaderButtonHandler)homeBtn.GetComponent(typeof(LoaderButtonHandler));
        homeBtnComponent.Assign(() =>
        {
            OnHomeBtnClicked();
        }, "Home");
    }

    /// <summary>
    /// Opens the canvas with its panels, buttons and loaders hidden, so each Display method below
    /// can show only the ones its state needs.
    /// </summary>
    public void DisplayFreshCanvas()
    {        
        livesPurchaseHandlerCanvas.gameObject.SetActive(true);
        packsPanelHandler.gameObject.SetActive(false);
        onPurchaseHandler.gameObject.SetActive(false);
        noLivesAvailableHandler.gameObject.SetActive(false);
        TurnOffAllButtons();
        foreach (Button button in new[] { addMoneyBtn, playBtn, purchaseBtn, homeBtn })
            button.GetComponent<LoaderButtonHandler>().btnLoader.SetActive(false);
    }

    void TurnOffAllButtons()
    {
        if(addMoneyBtn.gameObject.activeSelf)
            addMoneyBtn.gameObject.SetActive(false);
        if (playBtn.gameObject.activeSelf)
            playBtn.gameObject.SetActive(false);
        if (purchaseBtn.gameObject.activeSelf)
            purchaseBtn.gameObject.SetActive(false);
        if (homeBtn.gameObject.activeSelf)
            homeBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the packs with Purchase, Add Money and Play; Home stays hidden after DisplayFreshCanvas.
    /// </summary>
    public void DisplayLivesPacks(LivesPacksInfo livesPackInfo)
    {
        packsPanelHandler.gameObject.SetActive(true);
        packsPanelHandler.DisplayUI(livesPackInfo, HandleButtonAction);
                
        purchaseBtn.gameObject.SetActive(true);
        addMoneyBtn.gameObject.SetActive(true);
        playBtn.gameObject.SetActive(true);
    }

    public void DisplayPurchaseSuccess(float walletbalance, string packDescription)
    {
        onPurchaseHandler.gameObject.SetActive(true);
        onPurchaseHandler.DisplaySuccessUI(walletbalance, packDescription);
        homeBtn.gameObject.SetActive(true);
        playBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only Home is shown, so after a failure the player can only go home from this screen.
    /// </summary>
    public void DisplayPurchaseFailed(float walletbalance, string packDescription, string displayMsg)
    {
        onPurchaseHandler.gameObject.SetActive(true);
        onPurchaseHandler.DisplayFailureUI(walletbalance, packDescription, displayMsg);
        homeBtn.gameObject.SetActive(true);
    }

    public void DisplayNoLives(string noLivesMsg)
    {
        noLivesAvailableHandler.DisplayUI(noLivesMsg);
        addMoneyBtn.gameObject.SetActive(true);
        playBtn.gameObject.SetActive(true);
    }

    public void OnAddMoneyBtnClicked()
    {
        Debug.Log(" add money btn handler ");
        SendMsgCtrl.Addmoney(packsPanelHandler.GetSelectedPackId());
    }
    public void OnPurchaseBtnClicked()
    {
        Debug.Log(" purchase btn handler ");
        // Uses the sku of the pack last given to packsPanelHandler, so DisplayLivesPacks must run
        // before this.
        GameBilling.instance.PurchaseConsumable(packsPanelHandler.livesPackInfo.skuId);
    }

    public void OnHomeBtnClicked()
    {
        Debug.Log(" home btn handler ");
        // Home does not change scene here; it starts a fresh server data fetch with false passed
        // in.
        StartCoroutine(DataManager.instance.GetGameDataFromServer(false));        
    }

    public void OnPlayBtnClicked()
    {
        // Unity's overloaded bool check, so a missing or destroyed AdsManager is skipped.
        if(AdsManager.instance)
            AdsManager.instance.ShowInterstitialAd();
    }

    /// <summary>
    /// Closes every lives page and clears the trial and lives state.
    /// </summary>
    public void ResetLivesRelatedFeatureComponents()
    {
        isTrialEnded = false;
        isLivesEnded = false;
        isExitPopUpMessagePageActive = false;
        isLivesDropPageActive = false;
        prebuyLivesPopup.SetActive(false);
        livesPurchaseHandlerCanvas.gameObject.SetActive(false);
    }

    /// <summary>
    /// The back key on the lives exit popup closes it and lets the game go on.
    /// </summary>
    public void OnExitLivesRelatedPopupClicked()
    {
        ResetLivesRelatedFeatureComponents();
        Time.timeScale = 1;
    }

    /// <summary>
    /// The pre-buy lives popup keeps the game paused while it is open.
    /// </summary>
    public void PausePreBuyLivesPopup()
    {
        isExitPopUpMessagePageActive = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// The platform's answer whether lives were bought before the level: with lives the game
    /// goes on, without them the trial has ended.
    /// </summary>
    public void onPrebuyResponseRecieved(bool isLivesBought)
    {
        isTrialEnded = !isLivesBought;
        prebuyLivesPopup.SetActive(false);
    }

    private void HandleButtonAction(bool isPurchase)
    {
        if (isPurchase)
            OnPurchaseBtnClicked();
        else
            OnAddMoneyBtnClicked();
    }
}
