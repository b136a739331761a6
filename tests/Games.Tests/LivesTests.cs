/*
 * Exercises the lives purchase UI, driven by GameLivesFeature messages from the platform, and the
 * replies it sends back. The constructor gives every test a GameInfo with game id 42 and
 * tournament id 8, and these ids reappear in outgoing messages. Lives sends a subtype and payload
 * to CommunicationCtrl. The tests show that subtype 1 lists packs, 2 reports success, 3 failure
 * and 4 no lives, while 0 closes the canvas. Helpers find UI by GameObject name, and outgoing
 * messages are read back through Outbox.
 */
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
    public LivesTests() => PersistentData.gameInfo = new GameInfo { plateformType = "default", idInfo = new IdInfo { gameId = "42", tournamentId = "8" }, extra = new ExtraInfo { data = new ExtraData() } };

    static Newtonsoft.Json.Linq.JToken Data(int i) => Outbox(i)["eventData"]["eventData"];
    static LivesPurchaseHandler Store => CommunicationCtrl.instance.livesPurchaseHandler;
    static void Lives(int type, object data) => Send("CommunicationCtrl", "ReceiveMsgFromPlatform", Msg(MsgEventIds.GameLivesFeature, type, data));
    /// <summary>
    /// Two packs with ids 7 and 9, a balance of 12.5 and the sku lives_5. Their labels render as
    /// "&lt;amount&gt; Lives for &lt;price&gt;".
    /// </summary>
    static void Packs() => Lives(1, new { walletBalance = 12.5, packs = new[] { new { id = 7, price = 5, amount = 5 }, new { id = 9, price = 9, amount = 10 } }, skuId = "lives_5" });
    static string Text(Component c, string child) => c.transform.Find(child).GetComponent<TextMeshProUGUI>().text;
    static string Result => Text(Store.onPurchaseHandler, "onPurchaseDisplayMsg");
    static PacksPanelHandler Panel => Store.packsPanelHandler;
    static GameObject Go(string n) => GameObject.Find(n);
    static void Click(string b) => Go(b).GetComponent<Button>().onClick.Invoke();
    /// <summary>
    /// GameObject.Find returns only active objects, so this lists the buttons currently visible, in
    /// this fixed order.
    /// </summary>
    static string[] Shown => new[] { "addMoneyBtn", "playBtn", "purchaseBtn", "homeBtn" }.Where(b => Go(b)).ToArray();
    static Toggle[] Radios => Panel.GetComponentsInChildren<Toggle>();

    [Fact]
    public void LivesMessagesShowTheirPanels()
    {
        Packs();
        Assert.Equal("$12.5", Text(Panel, "walletBalance"));
        Assert.Equal(new[] { "5 Lives for 5", "10 Lives for 9" }, Panel.GetComponentsInChildren<RadioButtonData>().Select(r => Text(r, "Label")));
        Assert.Equal(new[] { "addMoneyBtn", "playBtn", "purchaseBtn" }, Shown);

        Lives(2, new { walletBalance = 3, packDescription = "5 Lives" });
        // On success the balance and the pack description are joined by two spaces at the end of
        // the text.
        Assert.EndsWith("Successful !! \n\nYour Lives Balance Is : 3  5 Lives", Result);
        Assert.Equal(new[] { "playBtn", "homeBtn" }, Shown);

        Lives(4, new { displayMsg = "None today" });
        Assert.Equal("None today", Text(Store.noLivesAvailableHandler, "Text"));

        // timeScale is set to 0 first, so the close is shown to restore it to 1.
        Time.timeScale = 0;
        Lives(0, "");
        Assert.Equal((null, 1f), (Go("LivesCanvas"), Time.timeScale));
    }

    [Fact]
    public void PackListAfterAGameHasLoadedShowsThePacks()
    {
        LaunchTests.LaunchColorTap(persistent);
        Packs();
        Assert.NotNull(Go("LivesCanvas"));
        Assert.Equal(new[] { "5 Lives for 5", "10 Lives for 9" }, Panel.GetComponentsInChildren<RadioButtonData>().Select(r => Text(r, "Label")));
    }

    [Fact]
    public void FailureShowsPlatformTextOrApology()
    {
        Lives(3, new { walletBalance = 3, packDescription = "5 Lives", displayMsg = "Card declined" });
        Assert.StartsWith("Card declined  \n\nYour Lives Balance Is : 3", Result);
        Assert.Equal(new[] { "homeBtn" }, Shown);
        // Without displayMsg, the fixed apology takes its place.
        Lives(3, new { walletBalance = 3 });
        Assert.StartsWith("Sorry !, Your Purchase Failed !!", Result);
    }

    [Fact]
    public void PickPackThenAddMoneyBuyPlayHome()
    {
        var ads = Engine.Place<AdsManager>();
        Packs();
        Assert.Equal(7, Panel.GetSelectedPackId());
        Radios[1].isOn = true;
        // Switching on the second toggle turns the first off, so the toggles act as one group, and
        // the selected pack id follows to 9.
        Assert.Equal((false, 9), (Radios[0].isOn, Panel.GetSelectedPackId()));
        Assert.Equal("Add Money", Text(Go("addMoneyBtn").transform, "Label"));
        Click("addMoneyBtn");
        // AddMoney carries the selected pack plus the game and tournament ids from the
        // constructor.
        Assert.Equal(("AddMoney", 9, 42, 8), ((string)Outbox(0)["eventType"], (int)Data(0)["packId"], (int)Data(0)["gameId"], (int)Data(0)["tournamentId"]));
        // The button's Loader child is shown while the request is pending.
        Assert.True(Go("addMoneyBtn").transform.Find("Loader").gameObject.activeSelf);

        Click("purchaseBtn");
        Assert.Equal(new[] { "lives_5" }, GameBilling.instance.Requests);
        Click("playBtn");
        Assert.Equal(1, ads.InterstitialsShown);
        Lives(2, new { walletBalance = 3 });
        Assert.Equal("Home", Text(Go("homeBtn").transform, "Label"));
        Click("homeBtn");
        Engine.Frame();
        Assert.Equal(new[] { false }, DataManager.instance.Fetches);
    }

    [Fact]
    public void ReopenedStoreSendsThePickedPack()
    {
        Packs();
        Lives(0, "");
        Packs();
        Radios.Last().isOn = true;
        Click("addMoneyBtn");
        // Reopening rebuilds the list as two toggles, not four, and the pick made on the reopened
        // list is what AddMoney sends.
        Assert.Equal((2, 9), (Radios.Length, (int)Data(0)["packId"]));
    }

    [Fact]
    public void ResultTagsTellListenersSuccessClosesUI()
    {
        var results = new List<string>();
        LivesPurchaseHandler.OnLivesBuyComplete = results.Add;
        var ui = Store.livePrefabClone.gameObject;
        foreach (var tag in new[] { BlastLivesFeature.purchaseFailedTag, BlastLivesFeature.purchaseCanceledTag, BlastLivesFeature.purchaseCompletedTag })
        {
            Assert.True(ui.activeSelf);
            Send("CommunicationCtrl", "ReceiveData", tag);
        }
        // Each tag reaches the listener as its own string. Failed and canceled keep the UI open,
        // and only completed closes it.
        Assert.Equal(new[] { "FAILED", "CANCELLED", "SUCCESS" }, results);
        Assert.False(ui.activeSelf);
    }

    [Fact]
    public void BuyLivesTagAsksThePlatform()
    {
        var popup = Store.livePrefabClone.transform.Find("BuyLivesPopUp").gameObject;
        Send("CommunicationCtrl", "SendData", BlastLivesFeature.buyLivesClikedPreBuying);
        Assert.False(popup.activeSelf);
        // The pre-buying tag hides the popup and sends two messages: a button_click naming the
        // tag, then AreLivesAvailable with game id 42.
        Assert.Equal(("button_click", "buyLivesClikedPreBuying", "AreLivesAvailable", 42), ((string)Outbox(0)["eventType"], (string)Data(0), (string)Outbox(1)["eventType"], (int)Data(1)["gameId"]));
    }

    [Fact]
    public void TestButtonsPlayTheLivesMessages()
    {
        Engine.Place<AllGamesServiceCtrl>();
        var buttons = Engine.Place<TestingButtonsCallback>();
        Engine.Frame();
        buttons.PurchaseFail();
        Assert.StartsWith("Sorry !", Result);
        buttons.PurchaseSuccess();
        Assert.StartsWith("Thank You !", Result);
        buttons.CheckLivesAvailable();
        Assert.Null(Go("LivesCanvas"));
    }

    [Fact]
    public void BackKeyClosesThePreBuyPopupYesQuits()
    {
        var data = PersistentData.gameInfo.extra.data;
        (PersistentData.gameInfo.level, data.isPrebuyLives) = ("0", "0");
        var quit = Engine.Place<QuitScreenCtrl>();
        quit.Quitscreen = new GameObject("Q", typeof(RectTransform));
        Engine.Place<GameOverScreenCtrl>();
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        quit.OnYesButtonClicked();
        Assert.Equal((true, 0f), (Store.prebuyLivesPopup.activeSelf, Time.timeScale));

        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal((false, 1f), (Store.prebuyLivesPopup.activeSelf, Time.timeScale));

        data.isPrebuyLives = "1";
        quit.OnYesButtonClicked();
        // With isPrebuyLives "1", yes skips the popup, sends "Quit" as the first message's data
        // and quits once, and isTrialEnded stays false.
        Assert.Equal((false, "Quit", 1), (Store.isTrialEnded, (string)Data(0), Application.QuitCount));
    }
}
