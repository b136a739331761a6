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
        var canvas = Wire(store, "livesPurchaseHandlerCanvas", Child<Canvas>("LivesCanvas", null));
        var packs = store.packsPanelHandler = Child<PacksPanelHandler>("PacksPanel", canvas.transform);
        foreach (string f in new[] { "walletBalance", "insufficientBalanceText", "outOfLivesText" }) Wire(packs, f, Child<TextMeshProUGUI>(f, packs.transform));
        var radios = Wire(packs, "radioButtonsDataHandler", Child<RadioButtonDataHandler>("Packs", packs.transform));
        radios.gameObject.AddComponent<ToggleGroup>();
        Wire(radios, "radioButtons", new System.Collections.Generic.List<RadioButtonData>());
        var radio = Wire(radios, "packRadioBtn", Child<RadioButtonData>("PackRadioButton", null));
        Wire(radio, "radioBtnText", Child<TextMeshProUGUI>("Label", radio.transform));
        Wire(radio, "radioBtn", radio.gameObject.AddComponent<Toggle>());
        store.onPurchaseHandler = Child<OnPurchaseHandler>("PurchaseResultPanel", canvas.transform);
        foreach (string f in new[] { "purchasePanelPackDescription", "onPurchaseDisplayMsg", "walletBalance" }) Wire(store.onPurchaseHandler, f, Child<TextMeshProUGUI>(f, store.onPurchaseHandler.transform));
        store.noLivesAvailableHandler = Child<NoPacksAvailableHandler>("NoLivesPanel", canvas.transform);
        Wire(store.noLivesAvailableHandler, "noLivesAvailableText", Child<TextMeshProUGUI>("Text", store.noLivesAvailableHandler.transform));
        foreach (string f in new[] { "addMoneyBtn", "playBtn", "purchaseBtn", "homeBtn" })
        {
            var button = Wire(store, f, Child<Button>(f, canvas.transform));
            var loader = button.gameObject.AddComponent<LoaderButtonHandler>();
            Wire(loader, "button", button);
            Wire(loader, "btnText", Child<TextMeshProUGUI>("Label", button.transform));
            loader.btnLoader = Child<Transform>("Loader", button.transform).gameObject;
        }
        store.prebuyLivesPopup = new GameObject("PreBuyLivesPopup");
        store.livePrefabClone = Child<LivesFeatureUI>("LivesUI", null);
        Wire(store.livePrefabClone, "buyLivesPopUp", Child<Transform>("BuyLivesPopUp", store.livePrefabClone.transform).gameObject);
        Wire(store.livePrefabClone, "coinsAndLives", Child<Transform>("CoinsAndLives", store.livePrefabClone.transform).gameObject);
        canvas.gameObject.SetActive(false);
    }

    static T Child<T>(string name, Transform parent) where T : Component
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
