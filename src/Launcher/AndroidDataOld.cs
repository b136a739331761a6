using Launcher.PlatformCommunication;
using UnityEngine;

namespace Launcher
{
    public class AndroidDataOld : MonoBehaviour
    {
        private AndroidJavaClass UnityPlayer;
        private AndroidJavaObject currentActivity;
        private AndroidJavaObject intent;

        public void SetKeyParams()
        {

#if UNITY_ANDROID && !UNITY_EDITOR
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var intent = currentActivity.Call<AndroidJavaObject>("getIntent");
            string data= intent.Call<string>("getStringExtra", "contentInfo");
            print(data);
            var launchData=JsonUtility.FromJson<LaunchMsg>(data);
            // What the other data type stored is kept: these start from the stored values.
            AppLaunchInfo launchInfo = new AppLaunchInfo { gameInfo = PersistentData.gameInfo ?? new GameInfo(), subscriptionId = PersistentData.subscriptionId, settings = { isMusicActive = PersistentData.isSoundOn } };
            GameStartData gameStartData = new GameStartData { boardInfo = PersistentData.boardInfo };
            switch (launchData.dataType)
            {
                case "appLaunchData":
                    launchInfo = JsonUtility.FromJson<AppLaunchInfo>(launchData.data);
                    print(launchData.dataType);
                    print(launchData.data);
                    PersistentData.isSoundOn = launchInfo.settings.isMusicActive;
                    break;
                case "gameStartData":
                    gameStartData = JsonUtility.FromJson<GameStartData>(launchData.data);
                    PersistentData.boardInfo = gameStartData.boardInfo;
                    break;
            }
            print(launchData.data);
            PersistentData.boardInfo = gameStartData.boardInfo;
            PersistentData.gameInfo = launchInfo.gameInfo;
            PersistentData.subscriptionId = launchInfo.subscriptionId;

            PersistentData.isSoundOn = launchInfo.settings.isMusicActive;
            if (!string.IsNullOrEmpty(gameStartData.tournament.endDateTime))
            {
                PersistentData.tournamentInfo = gameStartData.tournament;
                PersistentData.gameInfo.tournamentInfo = gameStartData.tournament;
            }

#endif


        }
    }
}
