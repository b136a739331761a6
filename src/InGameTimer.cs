/*
 * Runs the match clock and, when it reaches zero, shows the two-player result. It counts down
 * either every frame in Update or once a second through InvokeRepeating in practice mode;
 * NetworkRpcfile.PracticeMode picks which at Start. TimeUp stops both clocks and publishes
 * FinalScore as this player's Photon "score" custom property. Update then waits until every other
 * player in the room has a "score" key before getscore fills in the result screen once. The static
 * ins, set in Awake, lets NetworkRpcfile stop the clock and read FinalScore.
 */
using System;
using AmazingAssets.CurvedWorld;
using I2.Loc;
using Launcher.PlatformCommunication;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

public class InGameTimer : MonoBehaviour
{
	public float timeRemaining;

	public bool timerIsRunning;

	public Text GameTimerTxt;

	public Slider GameTimerSlider;

	public GameObject CountDownScreen;

	public static InGameTimer ins;

	[Header("GAME OVER SCREEN REFRENCE")]
	public Sprite winSprite;

	public Sprite youloseSprite;

	public Sprite particleSprite;

	public Sprite congratsSprite;

	public Sprite oopsSprite;

	public Sprite looserSprite;

	public Sprite itsDrawSprite;

	public Sprite itsDrawTitle;

	[Space(3f)]
	public Image localWinLoseImg;

	[Space(3f)]
	public Image OpponentWinLoseImg;

	[Space(3f)]
	public Image congratsOopsImg;

	public GameObject localTrophy;

	public GameObject opponentTrophy;

	public GameObject itsDrawImage;

	[Header("Mine Obj")]
	public Text My_UserName;

	public Text My_Score;

	public Text My_winning_UserName;

	public Text My_winning_Score;

	public Image My_AvatarImag;

	public Image My_WinningAvtarImg;

	public Image My_ScoreImage;

	public GameObject My_winningTxt;

	public RawImage my_img;

	[Space(20f)]
	public GameObject GameplayScreen;

	[Space(20f)]
	public GameObject QuitGameScreen;

	[Space(20f)]
	public GameObject WaitingGameOverScreen;

	private bool isstartmusic;

	public bool istimerOutdone;

	private bool isstateOnce;

	public int FinalScore;

	public GameObject RunnerObj;

	public bool startTimer;

	public double startTime;

	[SerializeField]
	private double timer;

	private void Awake()
	{
		ins = this;
	}

	private void Start()
	{
		// The slider's maximum is the starting time, so the bar drains from full to empty as the
		// clock runs.
		GameTimerSlider.maxValue = timeRemaining;
		DisplayTime(timeRemaining);
		if (NetworkRpcfile.Ins.PracticeMode)
			StartPracticeModeTimer();
		else
			StartTimer();
	}

	/// <summary>
	/// The practice clock: one second off each call, repeated each second by StartPracticeModeTimer.
	/// </summary>
	public void PracticeTimer()
	{
		timeRemaining -= 1f;
		DisplayTime(timeRemaining);
		if (timeRemaining <= 0f)
			TimeUp();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			backBtnCall();
		if (timerIsRunning)
		{
			// This can step below zero by up to one frame's time; DisplayTime clamps the shown
			// value and TimeUp resets it to 0.
			timeRemaining -= Time.deltaTime;
			DisplayTime(timeRemaining);
			if (timeRemaining <= 0f)
				TimeUp();
		}
		// The result waits until the opponent's final score has come.
		if (istimerOutdone && !isstateOnce && Array.TrueForAll(PhotonNetwork.PlayerListOthers, p => p.CustomProperties.ContainsKey("score")))
		{
			isstateOnce = true;
			getscore();
		}
	}

	private void TimeUp()
	{
		CancleOnGameOver();
		timeRemaining = 0f;
		DisplayTime(0f);
		istimerOutdone = true;
		WaitingGameOverScreen.SetActive(true);
		// Photon syncs the new custom property to the other clients, whose own Update loops wait
		// for this "score" key.
		PhotonNetwork.LocalPlayer.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "score", FinalScore } });
	}

	private void DisplayTime(float timeToDisplay)
	{
		timeToDisplay = Mathf.Max(0f, timeToDisplay);
		// The time is shown as minutes and seconds; for example, 125.7 gives 2 and 5, shown as
		// "02:05".
		GameTimerTxt.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(timeToDisplay / 60f), Mathf.FloorToInt(timeToDisplay % 60f));
		GameTimerSlider.value = timeToDisplay;
	}

	/// <summary>
	/// The result screen: this player's score against the opponent's (none in practice counts 0).
	/// </summary>
	private void getscore()
	{
		// Only the first other player is compared; in practice there is none and the opponent's
		// score counts as 0.
		Player opponent = PhotonNetwork.PlayerListOthers.Length > 0 ? PhotonNetwork.PlayerListOthers[0] : null;
		int opponentScore = opponent == null ? 0 : (int)opponent.CustomProperties["score"];
		bool won = FinalScore > opponentScore, draw = FinalScore == opponentScore;
		WaitingGameOverScreen.SetActive(false);
		GameplayScreen.SetActive(false);
		My_UserName.text = PhotonNetwork.LocalPlayer.NickName;
		My_Score.text = FinalScore.ToString();
		// On a draw, the local player's name is shown as the winner.
		My_winning_UserName.text = won || draw ? PhotonNetwork.LocalPlayer.NickName : opponent.NickName;
		My_winning_Score.text = Math.Max(FinalScore, opponentScore).ToString();
		My_winningTxt.SetActive(won);
		localWinLoseImg.sprite = draw ? itsDrawSprite : won ? winSprite : youloseSprite;
		OpponentWinLoseImg.sprite = draw ? itsDrawSprite : won ? looserSprite : winSprite;
		congratsOopsImg.sprite = draw ? itsDrawTitle : won ? congratsSprite : oopsSprite;
		localTrophy.SetActive(won);
		opponentTrophy.SetActive(!won && !draw);
		itsDrawImage.SetActive(draw);
	}

	public void CancleOnGameOver()
	{
		timerIsRunning = false;
		// Only the repeating PracticeTimer call is cancelled; the frame-based clock stops through
		// timerIsRunning.
		CancelInvoke(nameof(PracticeTimer));
	}

	public void StartPracticeModeTimer()
	{
		InvokeRepeating(nameof(PracticeTimer), 1f, 1f);
	}

	public void StartTimer()
	{
		timerIsRunning = true;
	}

	private void backBtnCall()
	{
		QuitGameScreen.SetActive(true);
	}
}
