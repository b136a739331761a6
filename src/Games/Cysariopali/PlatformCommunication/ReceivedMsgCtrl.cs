/*
 * Dispatches the platform's messages by their numeric type. Leaving reports the game end and
 * quits, player data builds the board, and pause or resume freezes or restores game time and
 * audio. Message types not listed fall through and are ignored. Start data passed in separately
 * builds the board the same way.
 */
using UnityEngine;
using Launcher.PlatformCommunication;

namespace Games.Cysariopali.PlatformCommunication
{
	/// <summary>
	/// The platform's messages to the running game.
	/// </summary>
	public class ReceivedMsgCtrl : IReceivedMsgCtrl
	{
        public void HandleReceviedMsg(int dataType, string data)
        {
            switch (dataType)
            {
                case (int)eReceivedMsgType.eLeavePlatform: //eLeavePlatform means back to platform hall from your game.
                    // The end is reported before Application.Quit, which has no effect in the
                    // editor.
                    UnityInteropLayer.CommunicationCtrl.instance.EndGame(QuitReasons.Quit);
                    Application.Quit();
                    break;
                case (int)eReceivedMsgType.ePlayerDataReady:
                    // data must be JSON matching GameLaunchData; JsonUtility leaves fields missing
                    // from it at their defaults.
                    PlatformToUnity.GameLaunchData launchData = JsonUtility.FromJson<PlatformToUnity.GameLaunchData>(data);
                    BoardCtrl.instance.PrepareBoard(launchData.boardInfo);
                    break;
                case (int)eReceivedMsgType.ePlatformPause:
                    // A time scale of zero stops scaled time, physics and WaitForSeconds waits;
                    // the listener pause silences all game audio.
                    Time.timeScale = 0;
                    AudioListener.pause = true;
                    break;
                case (int)eReceivedMsgType.ePlatformResume:
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    break;
            }
        }

        /// <summary>
        /// The board named by the platform's start data.
        /// </summary>
        public void HandleGameStartData(GameStartData gameStartData)
        {
            BoardCtrl.instance.PrepareBoard(gameStartData.boardInfo);
        }
    }
}
