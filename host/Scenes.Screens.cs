// The screens around the games, as the saved scenes hold them. The launcher holds the heartbeat
// (it keeps itself across scenes) and, under the kept platform bridge, the ad network that the
// lives store's Play button calls. Every game scene holds one shared part on its own canvas: the
// quit dialog, the tournament end popups, the no-internet and cheat screens, the player's profile,
// the game-over quit, the pause notice, the lives test buttons, and the click sound that each of
// these buttons plays. MainMenu holds the splash, which moves on to MenuScene.
using Custom.Utils;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>The launcher's part; kept is the object that lives across scenes.</summary>
    static void LauncherScreens(Transform kept)
    {
        SceneParts.Ui<HeartBeat>("HeartBeat");
        SceneParts.Ui<AdsManager>("AdsManager", true, kept);
    }

    /// <summary>The part every game scene holds: each screen's component with its panel and buttons.</summary>
    static void GameScreens()
    {
        Transform canvas = SceneParts.Ui<Canvas>("ScreensCanvas").transform;
        var audio = SceneParts.Ui<CommonAudioCtrl>("CommonAudioCtrl", true, canvas);
        audio.clickAction = new AudioClip { name = "Click" };
        GameObject Panel(string name, Component owner) => SceneParts.Ui<RectTransform>(name, false, owner.transform).gameObject;
        void Tap(string name, GameObject panel, UnityAction onClick)
        {
            var button = SceneParts.Ui<Button>(name, true, panel.transform);
            button.onClick.AddListener(audio.PlayClickAction);
            button.onClick.AddListener(onClick);
        }

        SceneParts.Ui<GameOverScreenCtrl>("GameOverScreenCtrl", true, canvas);
        SceneParts.Ui<AppPauseChecker>("AppPauseChecker", true, canvas);
        SceneParts.Ui<AllGamesServiceCtrl>("AllGamesServiceCtrl", true, canvas);

        var quit = SceneParts.Ui<QuitScreenCtrl>("QuitScreenCtrl", true, canvas);
        quit.Quitscreen = Panel("QuitScreen", quit);
        Tap("Yes", quit.Quitscreen, quit.OnYesButtonClicked);
        Tap("No", quit.Quitscreen, quit.OnNoButtonClicked);

        // Its Awake checks the network, so its screen is set before the object wakes.
        var internet = SceneParts.Ui<InternetChecker>("InternetChecker", false, canvas);
        internet.NoInternetScreen = Panel("NoInternetScreen", internet);
        Tap("Home", internet.NoInternetScreen, internet.OnHomeBtnClick);
        internet.gameObject.SetActive(true);

        var cheat = SceneParts.Ui<CheatDetectionCallBackHandler>("CheatDetection", true, canvas);
        cheat.CheatDetectionScreen = Panel("CheatDetectionScreen", cheat);
        cheat.ErrorMsg = SceneParts.Ui<Text>("ErrorMsg", true, cheat.CheatDetectionScreen.transform);
        Tap("Home", cheat.CheatDetectionScreen, cheat.OnHomeBtnClick);

        var tournament = SceneParts.Ui<TournamentOverCall>("TournamentOverCall", true, canvas);
        tournament.tournamentOverPopup = Panel("TournamentOverPopup", tournament);
        tournament.tournamentStartTime = SceneParts.Ui<Text>("StartTime", true, tournament.tournamentOverPopup.transform);
        tournament.tournamentEndTime = SceneParts.Ui<Text>("EndTime", true, tournament.tournamentOverPopup.transform);
        var popup = tournament.popupWithSingleBtn = SceneParts.Ui<PopupWithSingleBtnCtrl>("TournamentEndedPopup", false, tournament.transform);
        popup.okButton = SceneParts.Ui<Button>("Ok", true, popup.transform);
        popup.title = SceneParts.Ui<TextMeshProUGUI>("Title", true, popup.transform);
        popup.message = SceneParts.Ui<TextMeshProUGUI>("Message", true, popup.transform);
        popup.buttonText = SceneParts.Ui<TextMeshProUGUI>("Label", true, popup.okButton.transform);
        popup.loaderObj = Go("Loader", false, popup.transform);

        var profile = SceneParts.Ui<ProfileLoading>("Profile", true, canvas);
        profile.picImage = SceneParts.Ui<Image>("Picture", true, profile.transform);
        profile.userName = SceneParts.Ui<TextMeshProUGUI>("UserName", true, profile.transform);
        profile.defaultPlayerPic = Art("DefaultPlayerPic");

        var tests = SceneParts.Ui<TestingButtonsCallback>("TestingButtons", true, canvas);
        Tap("CheckLivesAvailable", tests.gameObject, tests.CheckLivesAvailable);
        Tap("DisplayLivesPacks", tests.gameObject, tests.DisplayLivesPacks);
        Tap("PurchaseSuccess", tests.gameObject, tests.PurchaseSuccess);
        Tap("PurchaseFail", tests.gameObject, tests.PurchaseFail);
        Tap("NoLivesAndNotAvailableToBuy", tests.gameObject, tests.NoLivesAndNotAvailableToBuy);
    }

    /// <summary>MainMenu: the splash and its loading bar.</summary>
    static void BuildMainMenu()
    {
        var splash = SceneParts.Ui<SpalshHandler>("SpalshHandler");
        splash.loadingbar = SceneParts.Ui<Image>("LoadingBar", true, splash.transform);
    }
}
