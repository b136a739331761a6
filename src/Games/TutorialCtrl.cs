using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games
{
    public class TutorialCtrl : MonoBehaviour
    {
        public Image screenImage;
        public Sprite[] tutorialScreens;
        private Action<int,int> onStepDisplayed;
        private Action onTutorialEnd;
        private Vector2 firstPressPos;
        private Vector2 secondPressPos;
        private Vector2 currentSwipe;
        // Set once a drag has moved a step, so one drag moves one step.
        private bool swipeRead;

        /// <summary>
        /// Callbacks are stored before the first step is shown, so step 0 is reported too.
        /// </summary>
        public void StartTutorial(Action<int,int> onStepDisplayed, Action onTutorialEnd)
        {
            this.onTutorialEnd = onTutorialEnd;
            this.onStepDisplayed = onStepDisplayed;
            DisplayStep(0);
        }

        private void DisplayStep(int stepNum)
        {
            screenImage.sprite = tutorialScreens[stepNum];
            if (onStepDisplayed != null)
                onStepDisplayed(stepNum, tutorialScreens.Length);
        }

        private void OnNextSelection(bool isBtnClick)
        {
            // Current step is read from the sprite name suffix after the last underscore, so
            // sprites must be named like name_2 with an index matching their position in
            // tutorialScreens.
            int stepNum = screenImage.sprite.name.LastIndexOf('_');
            // Convert.ToInt32 throws if the suffix is not a number.
            stepNum = Convert.ToInt32(screenImage.sprite.name.Substring(stepNum + 1));
            if (stepNum < tutorialScreens.Length - 1)
            {
                DisplayStep(stepNum + 1);
            }
            else
            {
                if (onTutorialEnd != null)
                    onTutorialEnd();
            }
        }
        
        public void OnNextBtnClick()
        {
            OnNextSelection(true);
        }
        
        private void OnPrevSelection()
        {
            int stepNum = screenImage.sprite.name.LastIndexOf('_');
            stepNum = Convert.ToInt32(screenImage.sprite.name.Substring(stepNum + 1));
            if (stepNum > 0)
                DisplayStep(stepNum - 1);
        }

        void Update()
        {
            // No swipe handling until a sprite is assigned, since step parsing depends on the
            // sprite name.
            if (screenImage.sprite == null)
                return;
            swipeMobile();

            // In the editor both touch and mouse input are processed every frame.
            if (Application.isEditor)
                swipeEditor();
        }


        void swipeMobile()
        {
            if (Input.touchCount == 1)
            {
                // if the touch is the starting touch, just set the firstPressPos
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    firstPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                    swipeRead = false;
                }

                // this script is assuming that even if the phase is not "Ended" yet, the swipe is valid for calculation
                // the swipe will be counted as completed when the direction is determined
                secondPressPos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);

                // creating a new Vector2 based on where the finger is swiping
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                // normalize the swipe value so it is between 1 and -1
                currentSwipe.Normalize();
                // Any leftward movement moves forward, rightward moves back, once a drag. Pure
                // vertical movement gives x of 0 and does nothing.
                if (swipeRead)
                    return;
                swipeRead = currentSwipe.x != 0;
                if (currentSwipe.x < 0)
                {
                    OnNextSelection(false);
                }
                else if (currentSwipe.x > 0)
                {
                    OnPrevSelection();
                }
            }
        }


        void swipeEditor()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // if the touch is the starting touch, just set the firstPressPos
                {
                    firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    swipeRead = false;
                }
            }

            if (Input.GetMouseButton(0))
            {
                // this script is assuming that even if the phase is not "Ended" yet, the swipe is valid for calculation
                // the swipe will be counted as completed when the direction is determined
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                // creating a new Vector2 based on where the finger is swiping
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                // normalize the swipe value so it is between 1 and -1
                currentSwipe.Normalize();
                // One step a drag, like the touch version.
                if (swipeRead)
                    return;
                swipeRead = currentSwipe.x != 0;
                if (currentSwipe.x < 0)
                {
                    OnNextSelection(false);
                }
                else if (currentSwipe.x > 0)
                {
                    OnPrevSelection();
                }
            }
        }
    }
}
