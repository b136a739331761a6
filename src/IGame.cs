public interface IGame
{
	BaseLogController BaseLogsCtrl { get; }

	IReceivedMsgCtrl ReceivedMsgCtrl { get; }

	/// <summary>
	/// A message from the app's own test buttons (TestingButtonsCallback); a game that takes none ignores it.
	/// </summary>
	void OnReceiveMsgEvent(AllGames.LivesFeature.MsgKeys key, AllGames.LivesFeature.PayloadData data = null) { }
}
