using System.Collections;
using Games.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Tambola
{
    /// <summary>
    /// The how-to-play's buttons and images, its opening, and the start of the first round.
    /// </summary>
    public partial class TambolaHowToPlay
    {
        public Button btn_stepsNext, btn_perviousGi;
        public Image palyerImage;
        private ColorBlock gridButtonColors;
        private Color GetbuttonsNormalColor, gridButtonDisabledColor, GetbuttonsDisabledColor;
        private Sprite[] howtoplaySprite => HowToPlayImgs;

        private void Awake()
        {
            Ins = this;
            gameService = new GameService();
        }

        /// <summary>
        /// Opens the how-to-play on its first page.
        /// </summary>
        private IEnumerator StartHTP()
        {
            HowToPlayGrid.instance.currentItemNumber = 0;
            palyerImage.sprite = LanguagedataManager.instance.TambolaIntro[0];
            HowToPlayScreen.SetActive(true);
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "how to play start", tutorialCurrentScreen: "start",
                tutorialScreenLength: "" + HowToPlayGrid.instance.InstructionImageList.Count);
            yield break;
        }

        /// <summary>
        /// Leaves the how-to-play for the game screen; the round starts once the lobby is closed.
        /// </summary>
        private IEnumerator StartZeroRoundAnim()
        {
            HowToPlayScreen.SetActive(false);
            GameScreen.SetActive(true);
            gameService.LogsCtrl.WriteLog(GameLogType.TutorialGameLogEvents, "how to play end", tutorialCurrentScreen: "end", tutorialScreenLength: "finish");
            yield break;
        }
    }
}
