/*
 * Test button handlers that send lives-feature message keys, with or without a payload, through
 * AllGamesServiceCtrl for the lives event id.
 */
using UnityEngine;
using AllGames.LivesFeature;
using Custom.Utils;

public class TestingButtonsCallback : MonoBehaviour
{
    private string eventData;
    private IGame gameService;

    void Start()
    {
        // Set in Start, so a handler invoked before Start passes null and gets no service.
        eventData = MsgEventIds.GameLivesFeature;
    }

    /// <summary>
    /// Every test button asks for a service, which is a fresh LivesFeatureService for the lives
    /// event id.
    /// </summary>
    public void CheckLivesAvailable()
    {
        LogUtils.Log("");
        // ?. skips the call when no service is returned.
        AllGamesServiceCtrl.instance.GetGameService(eventData)?.OnReceiveMsgEvent(MsgKeys.IsLifeAvailable);
    }

    public void DisplayLivesPacks()
    {
        LogUtils.Log("");
        AllGamesServiceCtrl.instance.GetGameService(eventData)?.OnReceiveMsgEvent(MsgKeys.LifePackPurchase, new PayloadData());
    }

    public void PurchaseSuccess()
    {
        PayloadData failedData = new PayloadData();
        // Both purchase handlers send LifePackPurchaseCallBack and differ only in the payload
        // result, SUCCESS or FAILED.
        failedData.data = PayloadResult.SUCCESS;
        LogUtils.Log("");
        AllGamesServiceCtrl.instance.GetGameService(eventData)?.OnReceiveMsgEvent(MsgKeys.LifePackPurchaseCallBack, failedData);
    }

    public void PurchaseFail()
    {
        PayloadData failedData = new PayloadData(); 
        failedData.data = PayloadResult.FAILED;
        LogUtils.Log("");
        AllGamesServiceCtrl.instance.GetGameService(eventData)?.OnReceiveMsgEvent(MsgKeys.LifePackPurchaseCallBack, failedData);
    }

    public void NoLivesAndNotAvailableToBuy()
    {
        LogUtils.Log("");
        // NoLives is sent without a payload, like IsLifeAvailable.
        AllGamesServiceCtrl.instance.GetGameService(eventData)?.OnReceiveMsgEvent(MsgKeys.NoLives);
    }
}
