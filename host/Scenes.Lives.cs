// The lives store as the launcher scene holds it, under the kept CommunicationCtrl object: its
// canvas with the packs, purchase-result and no-lives panels, the pack radio-button prefab, the
// four loader buttons, the pre-buy popup and the lives UI over a game. Each reference gets its own
// object, as the saved scene wires them.
using System.Reflection;
using AllGames.LivesFeature;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    static void BuildLivesStore(LivesPurchaseHandler store)
    {
        // Set writes the named field on the store and returns the object it was given. That lets
        // the canvas be kept and used as the parent for everything below.
        var canvas = Set(store, "livesPurchaseHandlerCanvas", Ui<Canvas>("LivesCanvas", true, store.transform));
        var packs = store.packsPanelHandler = Ui<PacksPanelHandler>("PacksPanel", true, canvas.transform);
        // Each text object is named after the field it fills, so the hierarchy names match the
        // field names.
        foreach (string f in new[] { "walletBalance", "insufficientBalanceText", "outOfLivesText" }) Set(packs, f, Ui<TextMeshProUGUI>(f, true, packs.transform));
        var radios = Set(packs, "radioButtonsDataHandler", Ui<RadioButtonDataHandler>("Packs", true, packs.transform));
        radios.gameObject.AddComponent<ToggleGroup>();
        Set(radios, "radioButtons", new System.Collections.Generic.List<RadioButtonData>());
        // The radio-button prefab sits under the store rather than the canvas, so it is not
        // switched off when the canvas is hidden.
        var radio = Set(radios, "packRadioBtn", Ui<RadioButtonData>("PackRadioButton", true, store.transform));
        Set(radio, "radioBtnText", Ui<TextMeshProUGUI>("Label", true, radio.transform));
        Set(radio, "radioBtn", radio.gameObject.AddComponent<Toggle>());
        store.onPurchaseHandler = Ui<OnPurchaseHandler>("PurchaseResultPanel", true, canvas.transform);
        foreach (string f in new[] { "purchasePanelPackDescription", "onPurchaseDisplayMsg", "walletBalance" }) Set(store.onPurchaseHandler, f, Ui<TextMeshProUGUI>(f, true, store.onPurchaseHandler.transform));
        store.noLivesAvailableHandler = Ui<NoPacksAvailableHandler>("NoLivesPanel", true, canvas.transform);
        Set(store.noLivesAvailableHandler, "noLivesAvailableText", Ui<TextMeshProUGUI>("Text", true, store.noLivesAvailableHandler.transform));
        // Each of the four store buttons gets its own LoaderButtonHandler, wired back to that same
        // button and given a Label and a Loader child.
        foreach (string f in new[] { "addMoneyBtn", "playBtn", "purchaseBtn", "homeBtn" })
        {
            var button = Set(store, f, Ui<Button>(f, true, canvas.transform));
            var loader = button.gameObject.AddComponent<LoaderButtonHandler>();
            Set(loader, "button", button);
            Set(loader, "btnText", Ui<TextMeshProUGUI>("Label", true, button.transform));
            loader.btnLoader = Ui<Transform>("Loader", true, button.transform).gameObject;
        }
        store.prebuyLivesPopup = Go("PreBuyLivesPopup", true, store.transform);
        store.livePrefabClone = Ui<LivesFeatureUI>("LivesUI", true, store.transform);
        Set(store.livePrefabClone, "buyLivesPopUp", Ui<Transform>("BuyLivesPopUp", true, store.livePrefabClone.transform).gameObject);
        Set(store.livePrefabClone, "coinsAndLives", Ui<Transform>("CoinsAndLives", true, store.livePrefabClone.transform).gameObject);
        // The canvas is switched off only after every child is built, so the whole store starts
        // hidden. The popup and the lives UI hang directly under the store and stay active.
        canvas.gameObject.SetActive(false);
    }


}
