using Daadi;
using UnityEngine;

/// <summary>
/// Rewards the side that wins with a point on its score.
/// </summary>
public class RewardManager : MonoBehaviour
{
    public void AssignReward(PlayerType winner)
    {
        if (winner == PlayerType.Player) MorrisGameManager.Instance.IncrementPlayerScore();
        else MorrisGameManager.Instance.IncrementAIScore();
    }
}
