using UnityEngine;

namespace Games.BharatRun;

public class GameStartCtrl : BaseGameStartCtrl
{
	[SerializeField]
	private LevelsCtrl levelsCtrl;

	private LogController logController;

	private void Start()
	{
		BharatRun.sceneName = "Dust Storm";
		// The null-conditional call skips logging when no handler is assigned.
		LogController.logScene?.Invoke(BharatRun.sceneName);
	}

	protected override void StartGame()
	{
		base.StartGame();
	}

	public override void TutorialStartWriteLog(int totalSteps = 0)
	{
		// The flag is set before the base call and cleared before TutorialEndWriteLog, so the base
		// logic sees the tutorial state.
		BharatRun.isTutorial = true;
		base.TutorialStartWriteLog(totalSteps);
	}

	public override void TutorialStepWriteLog(int currentStepNum, int totalSteps)
	{
		base.TutorialStepWriteLog(currentStepNum, totalSteps);
	}

	public override void TutorialEndWriteLog()
	{
		BharatRun.isTutorial = false;
		base.TutorialEndWriteLog();
	}

	public override void PlayBGSound(bool status)
	{
		base.PlayBGSound(status);
	}
}
