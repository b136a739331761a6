// The lives store as the launcher scene holds it: its canvas with the packs, purchase-result and
// no-lives panels, the pack radio-button prefab, the four loader buttons, the pre-buy popup and
// the lives UI over a game. Each reference gets its own object, as the saved scene wires them.
using System.Reflection;
using AllGames.LivesFeature;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void BuildLivesStore(LivesPurchaseHandler store)
    {
        var canvas = Wire(store, "livesPurchaseHandlerCanvas", LivesChild<Canvas>("LivesCanvas", null));
        var packs = store.packsPanelHandler = LivesChild<PacksPanelHandler>("PacksPanel", canvas.transform);
        foreach (string f in new[] { "walletBalance", "insufficientBalanceText", "outOfLivesText" }) Wire(packs, f, LivesChild<TextMeshProUGUI>(f, packs.transform));
        var radios = Wire(packs, "radioButtonsDataHandler", LivesChild<RadioButtonDataHandler>("Packs", packs.transform));
        radios.gameObject.AddComponent<ToggleGroup>();
        Wire(radios, "radioButtons", new System.Collections.Generic.List<RadioButtonData>());
        var radio = Wire(radios, "packRadioBtn", LivesChild<RadioButtonData>("PackRadioButton", null));
        Wire(radio, "radioBtnText", LivesChild<TextMeshProUGUI>("Label", radio.transform));
        Wire(radio, "radioBtn", radio.gameObject.AddComponent<Toggle>());
        store.onPurchaseHandler = LivesChild<OnPurchaseHandler>("PurchaseResultPanel", canvas.transform);
        foreach (string f in new[] { "purchasePanelPackDescription", "onPurchaseDisplayMsg", "walletBalance" }) Wire(store.onPurchaseHandler, f, LivesChild<TextMeshProUGUI>(f, store.onPurchaseHandler.transform));
        store.noLivesAvailableHandler = LivesChild<NoPacksAvailableHandler>("NoLivesPanel", canvas.transform);
        Wire(store.noLivesAvailableHandler, "noLivesAvailableText", LivesChild<TextMeshProUGUI>("Text", store.noLivesAvailableHandler.transform));
        foreach (string f in new[] { "addMoneyBtn", "playBtn", "purchaseBtn", "homeBtn" })
        {
            var button = Wire(store, f, LivesChild<Button>(f, canvas.transform));
            var loader = button.gameObject.AddComponent<LoaderButtonHandler>();
            Wire(loader, "button", button);
            Wire(loader, "btnText", LivesChild<TextMeshProUGUI>("Label", button.transform));
            loader.btnLoader = LivesChild<Transform>("Loader", button.transform).gameObject;
        }
        store.prebuyLivesPopup = new GameObject("PreBuyLivesPopup");
        store.livePrefabClone = LivesChild<LivesFeatureUI>("LivesUI", null);
        Wire(store.livePrefabClone, "buyLivesPopUp", LivesChild<Transform>("BuyLivesPopUp", store.livePrefabClone.transform).gameObject);
        Wire(store.livePrefabClone, "coinsAndLives", LivesChild<Transform>("CoinsAndLives", store.livePrefabClone.transform).gameObject);
        canvas.gameObject.SetActive(false);
    }

    static T LivesChild<T>(string name, Transform parent) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
    }

    static T Wire<T>(object target, string field, T value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return value;
    }
}
