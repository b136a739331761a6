using System.Collections.Generic;
using System.Linq;
using BlastLivesFeature = AllGames.LivesFeature.BlastLivesFeature;
using Launcher.PlatformCommunication;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityInteropLayer;
using Xunit;

public class LivesTests : World
{
    public LivesTests() => PersistentData.gameInfo = new GameInfo { level = "3", plateformType = "default", idInfo = new IdInfo { gameId = "42" }, extra = new ExtraInfo { data = new ExtraData() } };

    static LivesPurchaseHandler Store => CommunicationCtrl.instance.livesPurchaseHandler;
    static void Lives(int type, object data) => Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.GameLivesFeature, type, data));
    static void Packs() => Lives(1, new { walletBalance = 12.5, packs = new[] { new { id = 7, price = 5, amount = 5 }, new { id = 9, price = 9, amount = 10 } }, skuId = "lives_5" });
    static string Text(Component panel, string child) => panel.transform.Find(child).GetComponent<TextMeshProUGUI>().text;
    static GameObject Go(string name) => GameObject.Find(name);
    static string[] Shown => new[] { "addMoneyBtn", "playBtn", "purchaseBtn", "homeBtn" }.Where(b => Go(b) != null).ToArray();
    static List<Toggle> Radios => Store.packsPanelHandler.GetComponentsInChildren<Toggle>().ToList();

    [Fact]
    public void EachLivesMessageShowsItsPanelOnAFreshCanvas()
    {
        Packs();
        Assert.True(Store.packsPanelHandler.gameObject.activeInHierarchy);
        Assert.Equal("$12.5", Text(Store.packsPanelHandler, "walletBalance"));
        Assert.Equal(new[] { "5 Lives for 5", "10 Lives for 9" }, Store.packsPanelHandler.GetComponentsInChildren<RadioButtonData>().Select(r => Text(r, "Label")));
        Assert.Equal(new[] { "addMoneyBtn", "playBtn", "purchaseBtn" }, Shown);

        Lives(2, new { walletBalance = 3, packDescription = "5 Lives" });
        Assert.False(Store.packsPanelHandler.gameObject.activeInHierarchy);
        Assert.Equal("Thank You !, Your Purchase Was Successful !! \n\nYour Lives Balance Is : 3  5 Lives", Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg"));
        Assert.Equal(new[] { "playBtn", "homeBtn" }, Shown);

        Lives(4, new { displayMsg = "No lives to buy today" });
        Assert.Equal("No lives to buy today", Text(Store.noLivesAvailableHandler, "Text"));

        Time.timeScale = 0;
        Lives(0, "");
        Assert.Null(Go("LivesCanvas"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PurchaseFailureShowsThePlatformsTextOrTheApology()
    {
        Lives(3, new { walletBalance = 3, packDescription = "5 Lives", displayMsg = "Card declined" });
        Assert.StartsWith("Card declined  \n\nYour Lives Balance Is : 3", Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg"));
        Assert.Equal(Color.red, Store.onPurchaseHandler.transform.Find("onPurchaseDisplayMsg").GetComponent<TextMeshProUGUI>().color);
        Assert.Equal(new[] { "homeBtn" }, Shown);
        Lives(3, new { walletBalance = 3 });
        Assert.StartsWith("Sorry !, Your Purchase Failed !!", Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg"));
    }

    [Fact]
    public void PackSelectionGivesThePacksIdOneAtATime()
    {
        Packs();
        Assert.Equal(7, Store.packsPanelHandler.GetSelectedPackId());
        Radios[1].isOn = true;
        Assert.False(Radios[0].isOn);
        Assert.Equal(9, Store.packsPanelHandler.GetSelectedPackId());
    }

    [Fact]
    public void StoreButtonsBuyAddMoneyPlayAndGoHome()
    {
        var ads = Engine.Place<AdsManager>();
        Packs();
        Radios[1].isOn = true;
        Assert.Equal("Add Money", Text(Go("addMoneyBtn").transform, "Label"));
        Go("addMoneyBtn").GetComponent<Button>().onClick.Invoke();
        var sent = Outbox(0);
        Assert.Equal("AddMoney", (string)sent["eventType"]);
        Assert.Equal((9, 42), ((int)sent["eventData"]["eventData"]["packId"], (int)sent["eventData"]["eventData"]["gameId"]));
        Assert.True(Go("addMoneyBtn").transform.Find("Loader").gameObject.activeSelf);

        Go("purchaseBtn").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "lives_5" }, GameBilling.instance.Requests);
        Go("playBtn").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, ads.InterstitialsShown);
        Lives(2, new { walletBalance = 3 });
        Assert.Equal("Home", Text(Go("homeBtn").transform, "Label"));
        Go("homeBtn").GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        Assert.Equal(new[] { false }, DataManager.instance.Fetches);
    }

    [Fact]
    public void PurchaseResultTagsTellListenersAndSuccessClosesTheLivesUI()
    {
        var results = new List<string>();
        LivesPurchaseHandler.OnLivesBuyComplete = results.Add;
        Send("CommunicationCtrl", "ReceiveData", BlastLivesFeature.purchaseFailedTag);
        Send("CommunicationCtrl", "ReceiveData", BlastLivesFeature.purchaseCanceledTag);
        Assert.True(Store.livePrefabClone.gameObject.activeSelf);
        Send("CommunicationCtrl", "ReceiveData", BlastLivesFeature.purchaseCompletedTag);
        Assert.Equal(new[] { "FAILED", "CANCELLED", "SUCCESS" }, results);
        Assert.False(Store.livePrefabClone.gameObject.activeSelf);
    }

    [Fact]
    public void BuyLivesTagClosesThePopupAndAsksThePlatform()
    {
        var popup = Store.livePrefabClone.transform.Find("BuyLivesPopUp").gameObject;
        Send("CommunicationCtrl", "SendData", BlastLivesFeature.buyLivesClikedPreBuying);
        Assert.False(popup.activeSelf);
        Assert.Equal(("button_click", "buyLivesClikedPreBuying"), ((string)Outbox(0)["eventType"], (string)Outbox(0)["eventData"]["eventData"]));
        Assert.Equal(("AreLivesAvailable", 42), ((string)Outbox(1)["eventType"], (int)Outbox(1)["eventData"]["eventData"]["gameId"]));
    }

    [Fact]
    public void TestButtonsPlayTheLivesMessages()
    {
        Engine.Place<AllGamesServiceCtrl>();
        var buttons = Engine.Place<TestingButtonsCallback>();
        Engine.Frame();
        buttons.PurchaseFail();
        Assert.StartsWith("Sorry !", Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg"));
        buttons.PurchaseSuccess();
        Assert.StartsWith("Thank You !", Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg"));
        buttons.CheckLivesAvailable();
        Assert.Null(Go("LivesCanvas"));
    }

    [Fact]
    public void BackKeyClosesThePreBuyPopupAndYesThenQuits()
    {
        PersistentData.gameInfo.level = "0";
        PersistentData.gameInfo.extra.data.isPrebuyLives = "0";
        var quit = Engine.Place<QuitScreenCtrl>();
        quit.Quitscreen = new GameObject("Quit", typeof(RectTransform));
        Engine.Place<GameOverScreenCtrl>();
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        quit.OnYesButtonClicked();
        Assert.True(Store.prebuyLivesPopup.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Store.prebuyLivesPopup.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        PersistentData.gameInfo.extra.data.isPrebuyLives = "1";
        quit.OnYesButtonClicked();
        Assert.False(Store.isTrialEnded);
        Assert.Equal("Quit", (string)Outbox(0)["eventData"]["eventData"]);
        Assert.Equal(1, Application.QuitCount);
    }
}
