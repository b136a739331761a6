/*
 * Runs the question sequence: Init resets the count and sets up the display and preparation
 * helpers, and each DisplayQuestion counts one more question, draws new question data and hands it
 * to the display with a five-second limit.
 */
using UnityEngine;

namespace Games.ColorTap
{
    [RequireComponent(typeof(QuestionDisplayCtrl))]
    public class QuestionCtrl : MonoBehaviour
    {
        /// Added Quesston Count Started
        public int QuestionCount { get => questionCount; private set => questionCount = value; }
        /// Added Quesston Count End
        [SerializeField] private ColorsData allColorsData = null;

        private QuestionDisplayCtrl questionDisplayCtrl = null;
        private QuestionPreparationCtrl questionPreparationCtrl = null;
        /// Added Quesston Count Started
        private int questionCount = 0;
        /// Added Quesston Count End
        public void Init()
        {
            // Starts at zero so the first DisplayQuestion makes it 1; DebugInfo shows nothing
            // while it is 0.
            QuestionCount = 0;
            InitComponents();

            void InitComponents()
            {
                questionDisplayCtrl = GetComponent<QuestionDisplayCtrl>();
                questionPreparationCtrl = new QuestionPreparationCtrl();
            }
        }
        public void DisplayQuestion(System.Action<bool, float> onSelectionOfOption, System.Action onTimerCompletion)
        {
            /// Added Quesston Count Started
            QuestionCount++;
            /// Added Quesston Count End
            questionPreparationCtrl.GetQuestionData(out ColorName titleColor, out QuestionType questionType, out System.Collections.Generic.List<OptionData> options, out int answerIndex, colorsData: allColorsData);
            // Five seconds per question: a correct tap with 4.7 s left scores 4, since GameManager
            // casts the time to long.
            questionDisplayCtrl.DisplayQuestion(titleColor, options, 5, onSelectionOfOption, onTimerCompletion, correctAnsIndex: answerIndex, questionType: questionType);
        }
        public float GetRemainingTime()
        {
            // Init must have run, as the display reference is set there.
            return questionDisplayCtrl.simpleTimer.RemainingTimeInSeconds;
        }
    }
}
