using Launcher.PlatformCommunication;
using Spaceninja.PlatformCommunication;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Spaceninja.PlatformCommunication
{
    /// <summary>
    /// Same class name as the FruitMandi.PlatformCommunication version, but in a separate
    /// namespace, so the two are distinct types.
    /// </summary>
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch ((PlatfromToUnityEventTypes)dataType)
            {
                case PlatfromToUnityEventTypes.StartGame:
                    HandleGameStartData(JsonUtility.FromJson<GameStartData>(data));
                    break;
                case PlatfromToUnityEventTypes.NoLives:
                    // No lives left: every life goes, which ends the round.
                    ScoreManager.Instance.UpdateLife(ScoreManager.Instance.life);
                    break;
            }
        }

        /// <summary>
        /// A level start from the platform begins a fresh round.
        /// </summary>
        public void HandleGameStartData(GameStartData gameStartData)
        {
            PersistentData.gameStartData = gameStartData;
            SpaceGameManager.Instance.Restart();
        }
    }
}
