using Launcher.PlatformCommunication;
using UnityEngine;

public interface IReceivedMsgCtrl
{
	void HandleReceviedMsg(int eventType, string eventData);

	/// <summary>
	/// The platform's game-start data for the active game.
	/// </summary>
	void HandleGameStartData(GameStartData gameStartData);
}
