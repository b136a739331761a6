// BharatRun's menu scene (build index 3): the intro with the characters running, which a tap turns
// to the menu canvas (GirlAnimation), with Play (to the run, build index 2 or 8), Home and the
// shop, whose power-up buttons submit their purchase through GamePlayController and show the count
// owned.
using Games.BharatRun;
using UnityEngine;
using UnityEngine.UI;
using static BharatRunParts;
using static SceneParts;

public static partial class Scenes
{
    static void BuildBharatRunMenu()
    {
        Engine.Place<GamePlayController>("GamePlayController");
        Transform canvas = Go("MenuCanvas").transform;
        var menu = Menu(canvas);
        Transform shop = (menu.Shopscreen = Go("Shop", false, canvas)).transform;
        (menu.price, menu.speedpowertxt, menu.magnetpowertxt) = (new[] { 300, 400, 100 }, Ui<Text>("SpeedPrice", parent: shop), Ui<Text>("MagnetPrice", parent: shop));
        Ui<Button>("ShopButton", parent: canvas).onClick.AddListener(menu.Action_Shopopenclose);
        foreach ((string code, int item) in new[] { ("speed_powerup", 0), ("magnetic_powerup", 1) })
        {
            var buy = Ui<ButtonItemBuy>(code, parent: shop);
            buy.codeItem = code;
            buy.gameObject.AddComponent<ButtonSubmit>();
            var owned = Ui<BuyItemController>(code + "_owned", parent: shop);
            (owned.codeItem, owned.textTotal) = (item, owned.gameObject.AddComponent<Text>());
            var button = buy.gameObject.AddComponent<Button>();
            button.onClick.AddListener(buy.ClickButton);
            button.onClick.AddListener(buy.AddForeDown);
            button.onClick.AddListener(owned.LoadDataNow);
        }

        var girl = Ui<GirlAnimation>("Girl");
        GameObject chars = Go("Characters");
        (girl.canvas, girl.cm, girl.chars, girl.teen) = (canvas.gameObject, Ui<Camera>("MenuCamera"), chars, chars.AddComponent<MeshRenderer>());
        (girl.anim, girl.canplay) = (girl.gameObject.AddComponent<Animator>(), chars.AddComponent<Animator>());
        Ui<Button>("Intro").onClick.AddListener(girl.Playanvas);
    }
}
