using UnityEngine.ZendaVoSDK;

public class GameplayController
{
	/// <summary>
	/// The side of the last turn.
	/// </summary>
	public static TouchConfig.Direction dir;
}
