using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// Manages how to play screen
    /// </summary>
    public class Space_ninja_HowToPlay : MonoBehaviour
    {
        /// <summary>
        /// Swipes and clicks toggle between lobby and how-to-play screens.
        /// </summary>
        public GameObject LobbyScreen;
        public GameObject HowToPlayScreen;

        /// <summary>
        /// At least three sprites are needed; indices 0, 1 and 2 are used directly.
        /// </summary>
        public Sprite[] HowToPlayImgs;

        /// <summary>
        /// Last started instance; set in Start.
        /// </summary>
        public static Space_ninja_HowToPlay Ins;

        /// <summary>
        /// Not serialized, so it is made here.
        /// </summary>
        public GameService gameService = new GameService();

        // PARAMETERS TO DETECT SWIPING ON MOBILE PHONE
        private Vector2 firstPressPos;
        /// <summary>
        /// Recorded on release to measure the swipe direction.
        /// </summary>
        private Vector2 secondPressPos;
        private Vector2 currentSwipe;

        private void Start()
        {
            // Same as this; a later instance replaces the static reference.
            Ins = GetComponent<Space_ninja_HowToPlay>();

            // Helpful Humans to Determine: Settings
            if (SettingsManager.Instance != null)
            {
                // Instance is never null, so this always runs and sends current settings to the
                // service.
                gameService.Ninja_HelpfulHumans_HowToPlay(
                    SettingsManager.Instance.SpawnRateAliens,
                    SettingsManager.Instance.SpawnRateHumans,
                    SettingsManager.Instance.WidthOfAlienSpawn,
                    SettingsManager.Instance.WidthOfHumanSpawn,
                    new Vector3(SettingsManager.Instance.VSpeedOfRed, SettingsManager.Instance.VSpeedOfGreen, SettingsManager.Instance.VSpeedOfBlue),
                    new Vector3(SettingsManager.Instance.HSpeedOfRed, SettingsManager.Instance.HSpeedOfGreen, SettingsManager.Instance.HSpeedOfBlue),
                    new Vector3(SettingsManager.Instance.ScaleOfRed, SettingsManager.Instance.ScaleOfGreen, SettingsManager.Instance.ScaleOfBlue)
                    );
            }
        }

        // TWO FUNCTIONS THAT DECREMENT OR INCREMENT THE IMG SO THAT ITS GETS GO TO THE NEXT HOW TO PLAY PAGE
        public void OnHTPNextBtnClick()
        {
            // Page 1 is second; the service is told before the log reads back the new sprite name.
            HowToPlayScreen.GetComponent<SpriteRenderer>().sprite = HowToPlayImgs[1];

            gameService.Ninja_HelpfulHumans_BtnClick("HTP_Next");
            Logger.Log(GameLogType.GameState, "HowToPlayScreen_Next clicked: " + $"{HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name}", this);
        }

        public void OnHTPNextClick()
        {
            // Shows the third page without telling the service, unlike the button above.
            HowToPlayScreen.GetComponent<SpriteRenderer>().sprite = HowToPlayImgs[2];
            Logger.Log(GameLogType.GameState, "HowToPlayScreen_Next clicked: " + $"{HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name}", this);
        }

        /// <summary>
        /// Swipes on devices; in the editor a click also pages.
        /// </summary>
        private void Update()
        {
            // CHECK IS SWIPING ON MOBILE PHONE AND RUN SWIPE MOBILE FUNCTION
            if ((Input.touchCount > 0 || Input.GetMouseButton(0)) && HowToPlayScreen.activeSelf == true)
            {
                // Mouse button input drives this path; on phones Unity maps the first touch to
                // mouse input by default.
                swipeMobile();
            }

            // CHECK IS MOUSE CLICKS ON EDITOR 
            if (Application.isEditor && Input.GetMouseButtonDown(0) && HowToPlayScreen.activeSelf == true)
            {
                // Runs on each press in the editor, so every tap toggles between pages 0 and 1
                // unless on page 2 or in the lobby.
                swipeEditor();
            }

        }

        /// <summary>
        /// Shows the first how to play image
        /// </summary>
        public void OnHTPPrevClick()
        {
            // Always returns to the first image.
            HowToPlayScreen.GetComponent<SpriteRenderer>().sprite = HowToPlayImgs[0];
            Logger.Log(GameLogType.GameState, "HowToPlayScreen_Prev clicked: " + $"{HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name}", this);
        }

        /// <summary>
        /// Triggers swiping for editor to change howtoplay instructions
        /// </summary>
        public void swipeEditor()
        {
            // IF CLIENT IS IN LOBBY OR PLAYER DIED IN GAME, GO TO NEXT HOW TO PLAY SCREEN
            if (LobbyScreen.activeSelf == true || HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name == HowToPlayImgs[2].name)
            {
                // Hiding the lobby before activating how-to-play ensures the check below sees it
                // active.
                LobbyScreen.SetActive(false);
                HowToPlayScreen.SetActive(true);

                // activeSelf was just set true, so this is always true here.
                if (HowToPlayScreen.activeSelf == true)
                {
                    OnHTPNextBtnClick();
                }
            }
            else OnHTPPrevClick();
        }

        /// <summary>
        /// Triggers swiping for mobile to change howtoplay instructions
        /// </summary>
        public void swipeMobile()
        {
            // CHECK LEFT OR RIGHT SWIPE BASED ON FIRST 
            if (Input.GetMouseButtonDown(0))
            {
                // Only the press frame records the start, so the swipe spans press to release.
                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }

            // SECOND SWIPE, TO CHECK DIRECTION / CHANGE HTP IMAGE
            if (Input.GetMouseButtonUp(0))
            {
                // Release frame: a horizontal movement picks the direction.
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                // Difference of release and press positions in screen pixels.
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                // Normalizing keeps the sign of x; a zero-length tap stays zero and changes
                // nothing.
                currentSwipe.Normalize();

                // GO TO NEXT HTP SCREEN
                if (currentSwipe.x < 0 && (LobbyScreen.activeSelf == true || HowToPlayScreen.GetComponent<SpriteRenderer>().sprite.name == HowToPlayImgs[2].name))
                {
                    Debug.Log("Left Swipe function called");

                    // Sent before the lobby is hidden: "lobbySwipeLeftTrue" from the lobby.
                    gameService.Ninja_HelpfulHumans_BtnClick("lobbySwipeLeft" + $"{LobbyScreen.activeSelf }");

                    LobbyScreen.SetActive(false);
                    HowToPlayScreen.SetActive(true);

                    if (HowToPlayScreen.activeSelf == true)
                    {
                        OnHTPNextBtnClick();
                    }
                }
                // GO TO PREV HTP SCREEN
                else if (currentSwipe.x > 0)
                {
                    // Any rightward movement, however small, goes back to the first page.
                    Debug.Log("Right Swipe function called");

                    OnHTPPrevClick();
                }
            }
        }
    }
}
