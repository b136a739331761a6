/// <summary>
/// CountDownCtrl.DropEvent, called by SwipeDetector when a turn is taken: the countdown ends as
/// its last step does. Drop this file once CountDownCtrl declares DropEvent itself.
/// </summary>
public static class CountDownCtrlDrop
{
	public static void DropEvent(this CountDownCtrl countDown)
	{
		countDown.isPlayerCanOprate = true;
		countDown.gameObject.SetActive(false);
	}
}
