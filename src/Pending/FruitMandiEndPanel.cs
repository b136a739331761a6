// Placeholder for the FruitMandi end panel (src/FruitMandi/GameEndCtrl.cs), which NetworkRpcfile
// names. Games.csproj builds it only while that file is not built; delete both once it is.
namespace FruitMandi
{
    public class GameEndCtrl : UnityEngine.MonoBehaviour
    {
        public virtual void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "") { }
    }
}
