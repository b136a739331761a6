using TMPro;
using UnityEngine;

namespace Games.ColorTap
{
    /// <summary>
    /// Shows on-screen debug values of the question flow: the question count and the time left.
    /// </summary>
    public class DebugInfo : MonoBehaviour
    {
        [SerializeField] private QuestionCtrl questionCtrl = null;
        [SerializeField] private TextMeshProUGUI questionsValue = null;
        private string completedQuestions;
        private string maxTime;
        private string remainingTime;

        private void Update()
        {
            // Nothing to show before the first question.
            if (questionCtrl.QuestionCount == 0)
                return;
            completedQuestions = questionCtrl.QuestionCount.ToString();
            remainingTime = questionCtrl.GetRemainingTime().ToString("0.0");
            questionsValue.text = completedQuestions + " | " + remainingTime;
        }
    }
}
