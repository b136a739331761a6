using Launcher.PlatformCommunication;
using UnityEngine;

// Token: 0x02000155 RID: 341
public interface IReceivedMsgCtrl
{
	// Token: 0x0600061C RID: 1564
	void HandleReceviedMsg(int eventType, string eventData);

	/// <summary>
	/// The platform's game-start data for the active game.
	/// </summary>
	void HandleGameStartData(GameStartData gameStartData);
}
