// Token: 0x0200013D RID: 317
public interface IGame
{
	// Token: 0x1700008E RID: 142
	// Token: 0x060005A7 RID: 1447
	BaseLogController BaseLogsCtrl { get; }

	// Token: 0x1700008F RID: 143
	// Token: 0x060005A8 RID: 1448
	IReceivedMsgCtrl ReceivedMsgCtrl { get; }

	/// <summary>
	/// A message from the app's own test buttons (TestingButtonsCallback); a game that takes none ignores it.
	/// </summary>
	void OnReceiveMsgEvent(AllGames.LivesFeature.MsgKeys key, AllGames.LivesFeature.PayloadData data = null) { }
}
