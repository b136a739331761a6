// The Tambola scene: the lobby with its how-to-play, the ticket of 3 x 9 cells, the called-numbers
// board, the claim buttons and popups. Its game server (a stand-in on 127.0.0.1) is started here
// unless a test started one, and the server address setting points at it.
using System.Collections.Generic;
using Games;
using Games.Core;
using Tambola;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>
    /// Go makes the object, active and unparented by default, and this adds T to it. Unqualified Ui
    /// calls inside Scenes, including the SpaceNinja builder's, reach this member.
    /// </summary>
    static T Ui<T>(string name, bool active = true, Transform parent = null) where T : Component => Go(name, active, parent).AddComponent<T>();

    static Button Btn(string name, UnityEngine.Events.UnityAction onClick, Transform parent = null)
    {
        // The Image is added first and the Button after it on the same object. The listener is
        // attached before the button is returned, so the callers get a wired button.
        Button button = Ui<Image>(name, true, parent).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static void BuildTambola()
    {
        GameScreens();
        // An already running server is reused when Current is non-null; otherwise one is started.
        // Either way its Url becomes the base address.
        KeyParameter.AndBaseUrl = (TambolaServer.Current ?? TambolaServer.Start()).Url;

        Engine.Place<Tambola.GameStartCtrl>("GameStartCtrl");
        var tutorial = Engine.Place<TutorialCtrl>();
        tutorial.screenImage = Ui<Image>("TutorialImage");
        tutorial.tutorialScreens = new[] { Art("tambola_0"), Art("tambola_1") };
        // The AudioToggleCtrl's sound button is kept so the ticket view can share it below.
        var sound = Engine.Place<AudioToggleCtrl>("AudioToggleCtrl").SoundBtn;
        var ui = Engine.Place<UIManager>("UIManager");
        ui.SoundPopup = Go("SoundPopup");
        Btn("SoundButton", ui.Btn_SoundOn_Off);

        var view = Engine.Place<TambolaTicketView>("TambolaTicketView");
        view.SoundBtn = sound;
        var grid = Engine.Place<HowToPlayGrid>("HowToPlayGrid");
        for (int i = 0; i < 4; i++) grid.InstructionImageList.Add(Go("Page" + i, true, grid.transform));
        grid.panel = Go("HowToPlayPanel");
        Engine.Place<LanguagedataManager>("LanguagedataManager").TambolaIntro = new[] { Art("intro_0"), Art("intro_1") };
        var htp = Engine.Place<TambolaHowToPlay>("TambolaHowToPlay");
        // The chained assignment gives the how-to-play controller and the ticket view one shared
        // Lobby object. The how-to-play and game screens start hidden, so the lobby is what shows
        // first.
        htp.LobbyScreen = view.LobbyScene = Go("Lobby");
        htp.HowToPlayScreen = Go("HowToPlay", false);
        htp.GameScreen = Go("GameScreen", false);
        htp.HowToPlayImgs = new[] { Art("htp_0"), Art("htp_1") };
        htp.btn_stepsNext = Btn("HTPNext", htp.OnHTPNextClick);
        htp.btn_perviousGi = Btn("HTPPrevious", htp.OnHTPPrevClick);
        Btn("HowToPlayButton", htp.OnHTPNextBtnClick, htp.LobbyScreen.transform);
        htp.palyerImage = Ui<Image>("HTPImage");

        var board = Engine.Place<NumberBoard>("NumberBoard");
        board.parentImage = Ui<Image>("BoardImage");
        // The board image starts with nothing filled.
        board.parentImage.fillAmount = 0;
        board.gridLayout = Ui<GridLayoutGroup>("CalledNumbers");
        board.ArrowPanel = Btn("Arrow", board.OnClick).gameObject;
        board.spawnerObject = Go("Spawner");

        var ticket = Engine.Place<LevelTickets>("Ticket");
        Engine.Place<UtimateRoboSIR>("UtimateRoboSIR");
        Engine.Place<TambolaGm>("TambolaGm").FirstRow = ticket;
        view.TicketNum2 = new TMP_Text[27];
        for (int i = 0; i < 27; i++)
        {
            // Each of the 27 cells (3 rows x 9 columns) is created inactive. Awake on the
            // components added here waits until the cell is activated, which happens only after
            // its Number text child exists.
            GameObject cell = Go("Cell" + i, false, ticket.transform);
            cell.AddComponent<Image>();
            cell.AddComponent<Button>();
            NumberView number = cell.AddComponent<NumberView>();
            number.activeTextColor = new Color(1f, 0.5f, 0f);
            view.TicketNum2[i] = Ui<TextMeshProUGUI>("Number", true, cell.transform);
            cell.SetActive(true);
        }
        view.initialColor = Color.white;
        view.activeTextColor = new Color(1f, 0.5f, 0f);
        view.NumSpawner = Ui<TextMeshProUGUI>("CalledNumber");
        view.DummyNumText = Ui<TextMeshProUGUI>("BoardNumber", false);
        view.CalledNumParent = board.gridLayout.gameObject;
        view.Lines = new GameObject[6];
        // Six strike lines are created, all hidden at first.
        for (int i = 0; i < 6; i++) view.Lines[i] = Go("Strike" + i, false);
        view.CalimButton = Btn("Claim", view.PlayModeButtonClicked).gameObject;
        view.Allplaymodes = Go("PlayModes", false);
        for (int i = 0; i < 6; i++)
        {
            // The copy gives each lambda its own mode. Capturing i directly would leave every
            // button calling ClaimButtonPressed(6) once the loop ends, whereas here button 0 calls
            // ClaimButtonPressed(0). TambolaTicketView.PlayModes must hold at least six names.
            int mode = i;
            view.PlaymodeButtons.Add(Btn(TambolaTicketView.PlayModes[i], () => view.ClaimButtonPressed(mode), view.Allplaymodes.transform).gameObject);
        }
        view.interactableSprite = Art("claim_on");
        view.notInteractableSprite = Art("claim_off");
        view.MessagePanel = Go("Message", false);
        view.MessageText = Ui<Text>("MessageText", true, view.MessagePanel.transform);
        // Index 0 is the valid-claim sound and index 1 the invalid-claim sound, each an object
        // holding an AudioSource.
        view.SFX = new[] { Ui<AudioSource>("ValidClaimSound").gameObject, Ui<AudioSource>("InvalidClaimSound").gameObject };
        view.GameOverMessagePanel = Go("GameOverMessage", false);
        view.GameOverText = Ui<TextMeshProUGUI>("GameOverText", true, view.GameOverMessagePanel.transform);
        view.Lobby_Time_Txt = Ui<TextMeshProUGUI>("LobbyTime", true, view.LobbyScene.transform);
        view.EliminationPopUp = Go("Elimination", false);
        view.Warning_Time_Txt = Ui<TextMeshProUGUI>("WarningTime", false);
        view.Warning_Time = 10;
        view.claimPopup = Ui<Image>("ClaimPopup", false);
        view.inAndOutPopUp = new[] { Art("popup_in"), Art("popup_out") };
        view.targetPosition = new Vector3(0f, 300f, 0f);
        view.popupInDuration = 0.5f;
        view.initialPosDealy = 0.2f;
        view.startTime = 10f;
        view.minTime = 1f;
        view.maxTime = 5f;
        view.Speed = 1f;
        // The chained assignments give the text and the number the same colors: white at the start
        // and yellow at the end.
        view.calloutNumTxtFinalColor = view.calloutNumberFinalColor = Color.yellow;
        view.calloutNumTxtInitColor = view.calloutNumberInitColor = Color.white;
        // The play modes, message and elimination panels are the three objects handed to
        // GamePlayManager as its popups.
        Engine.Place<GamePlayManager>("GamePlayManager").popups = new List<GameObject> { view.Allplaymodes, view.MessagePanel, view.EliminationPopUp };
    }
}
