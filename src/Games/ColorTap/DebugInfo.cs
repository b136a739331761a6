using TMPro;
using UnityEngine;

namespace Games.ColorTap
{
    /// <summary>
    /// Holds references for on-screen debug values of the question flow.
    /// </summary>
    public class DebugInfo : MonoBehaviour
    {
        [SerializeField] private QuestionCtrl questionCtrl = null;
        [SerializeField] private TextMeshProUGUI questionsValue = null;
        private string completedQuestions;
        private string maxTime;
        private string remainingTime;
    }
}
