using System;
using DG.Tweening;
using Launcher;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Games.Core;
/// <summary>
/// this class is for the How To Play Script
/// </summary>
namespace Tambola
{
    public partial class TambolaHowToPlay : MonoBehaviour
    {
        public GameObject LobbyScreen, HowToPlayScreen;
        public Sprite[] HowToPlayImgs;
        public static TambolaHowToPlay Ins;





        #region Lets Play

        public GameObject GameScreen;
        private GameService gameService;



        #endregion

        #region HTPNextPRevBtns
        private Vector2 firstPressPos;
        private Vector2 secondPressPos;
        private Vector2 currentSwipe;
        #endregion


        private void Start()
        {

            gridButtonColors = btn_stepsNext.colors;
            GetbuttonsNormalColor = btn_stepsNext.colors.normalColor;
            gridButtonDisabledColor = btn_stepsNext.colors.disabledColor;
            GetbuttonsDisabledColor = btn_perviousGi.colors.disabledColor;

        }

        #region HTPNextPRevBtnsClicked
        public void OnHTPNextBtnClick()
        {
            if (HowToPlayGrid.instance.currentItemNumber <= 0)
            {
                StartCoroutine(StartHTP());
                btn_perviousGi.interactable = false;
                btn_perviousGi.colors = gridButtonColors;
            }
            else
            {
                if (HowToPlayGrid.instance.currentItemNumber == HowToPlayGrid.instance.InstructionImageList.Count - 1)
                {

                    StartCoroutine(StartZeroRoundAnim());
                    LobbyScreen.SetActive(false);
                }
                else
                {
                    HowToPlayGrid.instance.currentItemNumber++;
                    palyerImage.sprite = howtoplaySprite[HowToPlayGrid.instance.currentItemNumber / 2];
                    palyerImage.sprite = LanguagedataManager.instance.TambolaIntro[HowToPlayGrid.instance.currentItemNumber / 2];
                    palyerImage.GetComponent<Image>().sprite = LanguagedataManager.instance.TambolaIntro[HowToPlayGrid.instance.currentItemNumber / 2];

                }
            }
        }
        public void OnHTPNextClick()
        {

            if (HowToPlayGrid.instance.currentItemNumber < HowToPlayGrid.instance.InstructionImageList.Count - 1)
            {
                HowToPlayGrid.instance.currentItemNumber++;
                palyerImage.sprite = howtoplaySprite[HowToPlayGrid.instance.currentItemNumber / 2];
                palyerImage.sprite = LanguagedataManager.instance.TambolaIntro[HowToPlayGrid.instance.currentItemNumber / 2];
                if (0 < HowToPlayGrid.instance.currentItemNumber && HowToPlayGrid.instance.currentItemNumber < HowToPlayGrid.instance.InstructionImageList.Count)
                {
                    btn_perviousGi.interactable = true;
                    btn_perviousGi.image.color = GetbuttonsNormalColor;
                }
            }
            else if (HowToPlayGrid.instance.currentItemNumber == HowToPlayGrid.instance.InstructionImageList.Count - 1)
            {
                btn_stepsNext.interactable = false;
                ColorBlock newColor = btn_stepsNext.colors;

                newColor.disabledColor = gridButtonDisabledColor;
                btn_stepsNext.colors = newColor;
                StartCoroutine(StartZeroRoundAnim());
                LobbyScreen.SetActive(false);
            }
        }
        public void OnHTPPrevClick()
        {
            if (HowToPlayGrid.instance.currentItemNumber < HowToPlayGrid.instance.InstructionImageList.Count - 1)
            {
                btn_stepsNext.interactable = true;
                ColorBlock newColor = btn_stepsNext.colors;
                newColor.normalColor = GetbuttonsNormalColor;
                btn_stepsNext.colors = newColor;
            }
            if (0 < HowToPlayGrid.instance.currentItemNumber && HowToPlayGrid.instance.currentItemNumber <= HowToPlayGrid.instance.InstructionImageList.Count)
            {
                HowToPlayGrid.instance.currentItemNumber--;
            }
            palyerImage.sprite = howtoplaySprite[HowToPlayGrid.instance.currentItemNumber / 2];
            palyerImage.sprite = LanguagedataManager.instance.TambolaIntro[HowToPlayGrid.instance.currentItemNumber / 2];
            if (HowToPlayGrid.instance.currentItemNumber == 0)
            {
                btn_perviousGi.interactable = false;
                ColorBlock newColor = btn_perviousGi.colors;
                newColor.disabledColor = GetbuttonsDisabledColor;
                btn_perviousGi.colors = newColor;
            }
        }
        #endregion


        void Update()
        {
            // Swipes page the how-to-play only while it is shown.
            if (!HowToPlayScreen.activeInHierarchy)
                return;
            #region swipeOption
#if UNITY_EDITOR
            swipeEditor();
#else
        swipeMobile();
#endif
            #endregion
        }
        public void swipeEditor()
        {

            if (Input.GetMouseButtonDown(0))
            {
                //save began touch 2d point
                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
            if (Input.GetMouseButtonUp(0))
            {
                //save ended touch 2d point
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                //create vector from the two points
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                //normalize the 2d vector
                currentSwipe.Normalize();
                if (LeanTween.isTweening(HowToPlayGrid.instance.panel))
                {
                    return;
                }
                //swipe left
                if (Vector2.Angle(Vector2.left, currentSwipe) < 35)
                {
                    OnHTPNextClick();
                }
                else if (Vector2.Angle(Vector2.right, currentSwipe) < 35)
                {
                    OnHTPPrevClick();
                }
            }
        }
        public void swipeMobile()
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                //save began touch 2d point
                firstPressPos = new Vector2(Input.touches[0].position.x, Input.touches[0].position.y);
            }
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                //save ended touch 2d point
                secondPressPos = new Vector2(Input.touches[0].position.x, Input.touches[0].position.y);

                //create vector from the two points
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                //normalize the 2d vector
                currentSwipe.Normalize();
                if (LeanTween.isTweening(HowToPlayGrid.instance.panel))
                {
                    return;
                }
                //swipe left
                if (Vector2.Angle(Vector2.left, currentSwipe) < 35)
                {
                    OnHTPNextClick();
                }
                else if (Vector2.Angle(Vector2.right, currentSwipe) < 35)
                {
                    OnHTPPrevClick();
                }
            }
        }
    }
}
