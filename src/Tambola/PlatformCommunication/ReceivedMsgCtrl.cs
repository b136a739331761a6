/*
 * Dispatches platform messages by their integer type. StartGame parses the JSON into GameStartData
 * and zeroes the ticket view's remaining time. NoLives sets the view's message and starts its
 * game-over coroutine. Other types are ignored.
 */
using System.Runtime.CompilerServices;
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Tambola.PlatformCommunication
{
	public class ReceivedMsgCtrl : IReceivedMsgCtrl
	{
		public void HandleReceviedMsg(int dataType, string data)
		{
			TambolaTicketView view = TambolaTicketView.ins;
			switch ((PlatfromToUnityEventTypes)dataType)
			{
				case PlatfromToUnityEventTypes.StartGame:
					HandleGameStartData(JsonUtility.FromJson<GameStartData>(data));
					break;
				case PlatfromToUnityEventTypes.NoLives:
					// When no ticket view exists, the message is dropped.
					if (view == null) break;
					view.previousMessage = DisplayMsgs.noLives;
					view.StartCoroutine(view.CallGameOver());
					break;
			}
		}

		/// <summary>
		/// The platform starts the round: the lobby's wait ends.
		/// </summary>
		public void HandleGameStartData(GameStartData gameStartData)
		{
			// A missing view is skipped.
			if (TambolaTicketView.ins != null) TambolaTicketView.ins.timeRemaining = 0;
		}
	}
}
