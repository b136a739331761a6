/*
 * Shows one question on the tiles and times it: DisplayQuestion sets the instruction title, binds
 * each visible button to its option with the correct index, starts the timer and opens the
 * buttons. A tap or the timer's end reports back through the callbacks the caller passes in. The
 * timer, added in Awake, also drives the progress bar each frame and is read by QuestionCtrl for
 * the time left. OnQuestionEnd closes the question, on time-out and from GameManager's game over.
 */
using Custom.Utils.Timer;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games.ColorTap
{
    public class QuestionDisplayCtrl : MonoBehaviour
    {
        /// <summary>
        /// The fields are references, so a copy of this struct still changes the same button,
        /// highlighter and text.
        /// </summary>
        [Serializable]
        public struct OptionsUiElement
        {
            [SerializeField] internal Button button;
            [SerializeField] internal GameObject highlighter;
            /// WordToColor Game Start
            [SerializeField] internal Text text;
            /// WordToColor Game END
        }
        [SerializeField] private TextMeshProUGUI colorName = null;
        [SerializeField] private ProgressBarCtrl progressBarCtrl = null;
        /// WordToColor Game Start
        [SerializeField] private List<OptionsUiElement> optionsUiElements = null;
        /// WordToColor Game END
        [HideInInspector] public SimpleTimer simpleTimer;
        private void Awake()
        {
            // Added here so the timer exists before the first question and before QuestionCtrl
            // reads its time left.
            simpleTimer = gameObject.AddComponent<SimpleTimer>();
        }
        /// <summary>
        /// Runs only while the timer runs, so the bar keeps its last value between questions; e.g.
        /// 2.5 s left of 5 sets 0.5.
        /// </summary>
        private void Update()
        {
            // The bar empties as the question's time runs out.
            if (simpleTimer.IsRunning)
                progressBarCtrl.SetProgress(simpleTimer.RemainingTimeInSeconds / simpleTimer.TimeInSeconds);
        }
        public void DisplayQuestion(ColorName titleColor, List<OptionData> options, float timeToAnswerInSec, Action<bool, float> onOptionSelection, Action onTimeCompletion, int correctAnsIndex, QuestionType questionType)
        {
            SetTitle(titleColor, questionType);

            SetOptions(correctAnsIndex, options, onOptionSelection, titleColor, questionType);
            StartTimer(timeToAnswerInSec, onTimeCompletion);
            // Buttons open last, once title, listeners and timer are in place.
            SetInteraction(true);
        }
        private void SetTitle(ColorName title, QuestionType questionType)
        {
            // The title shows only the instruction for the type; a type not listed keeps the
            // previous text.
            switch (questionType)
            {
                case QuestionType.PointToColorInWord: colorName.text = Strings.PointToTheColorInTheWord; break;
                case QuestionType.PointToWordInColor: colorName.text = Strings.PointToTheWordInTheColor; break;
                case QuestionType.ColorMatchingWithAnyWord: colorName.text = Strings.PointColorMatchingAnyWord; break;
                case QuestionType.WordMatchingWithAnyColor: colorName.text = Strings.PointWordMatchingAnyColor; break;
                case QuestionType.ColorMatchingWithDifferentColorWord: colorName.text = Strings.PointColorMatchingWithDifferentWord; break;
                case QuestionType.WordMatchingWithDifferentWordColor: colorName.text = Strings.PointWordMatchingWithDifferentColor; break;
                default: break;
            }
        }
        public void SetOptions(int correctAnsIndex, List<OptionData> options, Action<bool, float> onOptionSelection, ColorName titleColor, QuestionType questionType)
        {
            // The UI list needs at least as many elements as options, seven as prepared here;
            // spare elements are hidden.
            int optionsCount = options.Count;

            for (int optionIndex = 0; optionIndex < optionsCount; optionIndex++)
            {
                optionsUiElements[optionIndex].button.gameObject.SetActive(true);
                optionsUiElements[optionIndex].button.enabled = true;
                SetOption(correctAnsIndex, optionIndex, options[optionIndex], onOptionSelection, titleColor, questionType);
            }
            for (int optionIndex = optionsCount; optionIndex < optionsUiElements.Count; optionIndex++)
            {
                optionsUiElements[optionIndex].button.gameObject.SetActive(false);
            }
        }
        private void SetOption(int correctAnsIndex, int optionIndex, OptionData optionData, Action<bool, float> onOptionSelection, ColorName titleColor, QuestionType questionType)
        {
            OptionsUiElement optionsUiElement = optionsUiElements[optionIndex];
            optionsUiElement.highlighter.SetActive(false);

            // Clearing first stops the last question's listener, with its old correct index, from
            // also firing.
            optionsUiElement.button.onClick.RemoveAllListeners();
            optionsUiElement.button.onClick.AddListener(() => OnSelectionOfOption(correctAnsIndex, optionIndex, onOptionSelection));
            {
                // Each tile takes, from its own option's sprites, the one whose name matches the
                // title colour ignoring case, and its text shows the option's name.
                Sprite sprite = optionData.sprites.Find(x => x.name.ToLower() == titleColor.ToString().ToLower());
                optionsUiElement.button.GetComponent<Image>().sprite = sprite;
                optionsUiElements[optionIndex].text.text = optionData.displayName.ToString();
            }
        }
        private void OnSelectionOfOption(int correctIndex, int selectedIndex, Action<bool, float> onOptionSelection)
        {
            // Closing the buttons first keeps a second tap from reporting before this one is
            // handled.
            SetInteraction(false);

            bool isOptionCorrect = (correctIndex == selectedIndex);
            if (isOptionCorrect)
                SoundManager.Instance.PlayRightSound();
            else
            {
                // A wrong tap costs a life, and the question stays open for another try.
                SoundManager.Instance.PlayWrongSound();
                SetInteraction(true);
            }
            // The time left goes with the result; the timer keeps running after a wrong tap.
            onOptionSelection(isOptionCorrect, simpleTimer.RemainingTimeInSeconds);
        }
        private void StartTimer(float timeToAnswerInSec, Action onTimeCompletion)
        {
            simpleTimer.StartTimer(timeToAnswerInSec, OnTimerCompletion);
            // The timer sound starts with each question and is stopped in OnQuestionEnd.
            SoundManager.Instance.PlayTimerSound(true);
            // The round ends before the next one may start.
            void OnTimerCompletion(SimpleTimer timer)
            {
                OnQuestionEnd();
                onTimeCompletion();
            }
        }
        private void SetInteraction(bool status)
        {
            // Covers every UI element, hidden ones included.
            for (int optionIndex = 0; optionIndex < optionsUiElements.Count; optionIndex++)
            {
                optionsUiElements[optionIndex].button.interactable = status;
            }
        }
        /// <summary>
        /// The question stops: no time runs, no tap counts, the timer sound ends.
        /// </summary>
        public void OnQuestionEnd()
        {
            simpleTimer.StopTimer();
            SetInteraction(false);
            SoundManager.Instance.PlayTimerSound(false);
        }
    }
}
