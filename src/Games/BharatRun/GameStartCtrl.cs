using UnityEngine;

namespace Games.BharatRun;

public class GameStartCtrl : BaseGameStartCtrl
{
	[SerializeField]
	private LevelsCtrl levelsCtrl;

	private LogController logController;

	/// <summary>
	/// The run starts once a levels config has come (the platform's StartGame reloads the scene
	/// with it; a retry keeps it).
	/// </summary>
	private void Start()
	{
		logController = new GameService().LogsCtrl;
		BharatRun.sceneName = "Dust Storm";
		// The null-conditional call skips logging when no handler is assigned.
		LogController.logScene?.Invoke(BharatRun.sceneName);
		if (ConfigData.levelsConfig != null)
			OnGameLaunched(GameKeys.BharatRun + "_tutorial");
	}

	/// <summary>
	/// The runner starts first, so its obstacle sets listen when the first level is set.
	/// </summary>
	protected override void StartGame()
	{
		base.StartGame();
		logController.WriteLog(GameLogType.GameState, gameState: LogsConstants.Gamestate.Playing);
		RunnerGameController.pIns.StartRunnerRoutine();
		levelsCtrl.BeginLevelLoading(ConfigData.levelsConfig.levels);
	}

	public override void TutorialStartWriteLog(int totalSteps = 0)
	{
		// The flag is set before the log and cleared before TutorialEndWriteLog logs, so the log
		// sees the tutorial state.
		BharatRun.isTutorial = true;
		logController.WriteLog(GameLogType.GameState, gameState: LogsConstants.Gamestate.TutorialStart, tutorialScreenLength: totalSteps.ToString());
	}

	public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
	{
		logController.WriteLog(GameLogType.TutorialGameLogEvents, tutorialCurrentScreen: currentStepNum.ToString(), tutorialScreenLength: totalSteps.ToString());
	}

	public override void TutorialEndWriteLog()
	{
		BharatRun.isTutorial = false;
		logController.WriteLog(GameLogType.GameState, gameState: LogsConstants.Gamestate.TutorialEnd);
	}

	public override void PlayBGSound(bool status)
	{
		AudioSource bgSound = GetComponent<AudioSource>();
		if (status)
			bgSound.Play();
		else
			bgSound.Stop();
		logController.WriteLog(GameLogType.SoundStatus, soundStatus: status ? "On" : "Off");
	}
}
