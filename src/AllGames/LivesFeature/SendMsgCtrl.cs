/*
 * Sends the lives feature's requests to the platform. Each public method builds a request, stamps
 * it with the launched game's ids through WithLaunchedGame, and passes it to
 * SendMsgToPlatformBase.SendMsg under "unityToPlatformDataMsg". SendMsg adds board and game info
 * and, on Android builds, calls the activity's onMsgFromUnity.
 */
using Launcher.PlatformCommunication;
using UnityInteropLayer;

namespace AllGames.LivesFeature
{
    /// <summary>
    /// this class is for Sending msg to Platform
    /// </summary>
    public class SendMsgCtrl : SendMsgToPlatformBase<UnityToPlatformEventType>
    {
        public static void CheckLivesAvailability()
        {
            // The lives UI is closed and its click flag cleared only when a LivesFeatureUI
            // instance exists, but the request is sent either way.
            if(AllGames.LivesFeature.LivesFeatureUI.instance != null)
            {
                AllGames.LivesFeature.LivesFeatureUI.instance.CloseBuyLivesPopUp();
                AllGames.LivesFeature.LivesFeatureUI.instance.HideCoinsAndLivesOfGame();
                AllGames.LivesFeature.LivesFeatureUI.instance.IsLivesClick = false;
            }
            AllGames.LivesFeature.LivesPurchaseRequest checkLivesAvailability = WithLaunchedGame(new AllGames.LivesFeature.LivesPurchaseRequest());
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventType.AreLivesAvailable, checkLivesAvailability);
        }

        public static void PurchasePack(int packId)
        {
            PurchasePack purchasePack = WithLaunchedGame(new PurchasePack());
            purchasePack.packId = packId;
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventType.PurchasePack, purchasePack);
        }
        
        public static void Addmoney(int packId)
        {
            AddMoney addMoney = WithLaunchedGame(new AddMoney());
            addMoney.packId = packId;
            SendMsg("unityToPlatformDataMsg", UnityToPlatformEventType.AddMoney, addMoney);
        }

        /// <summary>
        /// Requests carry the launched game's and tournament's ids.
        /// </summary>
        private static T WithLaunchedGame<T>(T gameInfo) where T : GameInfo
        {
            // TryParse writes 0 on failure, so a missing gameInfo or idInfo, or an id like "abc",
            // sends 0, while "42" sends 42.
            int.TryParse(PersistentData.gameInfo?.idInfo?.gameId, out gameInfo.gameId);
            int.TryParse(PersistentData.gameInfo?.idInfo?.tournamentId, out gameInfo.tournamentId);
            return gameInfo;
        }

    }
}
