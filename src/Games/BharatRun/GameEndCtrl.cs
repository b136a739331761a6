/*
 * Finishes a run: after the base game-over handling it updates a stored counter, records the score
 * on the level controller, stops level switching, then logs and reports the game end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Games.BharatRun;

public class GameEndCtrl : BaseGameEndCtrl
{
	public LevelsCtrl levelsCtrl;

	protected override void Start()
	{
		gameKey = GameKeys.BharatRun;
		base.Start();
	}

	public override void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
	{
		Debug.Log("End");
		base.GameOver(currentScore, scoreFormat, bestScoreFormat);
		// An unset "degree" starts at 20, so the first game over stores 50 and the next stores 80.
		if (!PlayerPrefs.HasKey("degree"))
		{
			PlayerPrefs.SetInt("degree", 20);
		}
		int degree = PlayerPrefs.GetInt("degree");
		PlayerPrefs.SetInt("degree", degree + 30);
		levelsCtrl.sceneInfo.totalSceneDistance = currentScore;
		levelsCtrl.StopSwitchLevels();
		GameService gameService = new GameService();
		gameService.LogsCtrl.WriteLog(GameLogType.GameState, gameState: LogsConstants.Gamestate.GameOver, currScore: currentScore.ToString(), APICall: LogsConstants.API.GameEnd);
		gameService.SendMsgCtrl.SendGameEnd(currentScore);
	}
}
