/*
 * Runs the match shell around a game scene: the title screens, the connection watch, focus
 * tracking and the end of the match. Awake registers the static Ins, copies the scene name and
 * joining image onto both screens, and starts a once-a-second connectivity coroutine. Both public
 * game-over entries lead to GameOver. GameOver stops InGameTimer, updates a static win streak,
 * plays the win or loss sound and counts the score up on each score label. It then passes the
 * score to the FruitMandi or BharatRun end controller, chosen by scene name. InGameTimer reads
 * PracticeMode at its Start.
 */
using System;
using System.Collections;
using DG.Tweening;
using Games.BharatRun;
using I2.Loc;
using Launcher.PlatformCommunication;
using Photon.Pun;
using Photon.Realtime;
using Photon.Voice.PUN;
using Photon.Voice.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NetworkRpcfile : MonoBehaviour
{
	public static NetworkRpcfile Ins;

	[Header("--GameImage name")]
	public Image GameImagejoiningScreen;

	public Image GameImageGameOverScreen;

	public Text GameNameJoiningScreen;

	public Text GameNameOverScreen;

	[Header("-- Game UI screens --")]
	public GameObject PlayerJoinScreen;

	public GameObject HowToPlayScreen;

	public GameObject LobbyScreen;

	public GameObject GameplayScreen;

	public GameObject QuitGameScreen;

	public GameObject MatchCancleScreen;

	public GameObject ProfileBar;

	public Sprite[] HowToPlayImgs;

	public GameObject searchingTxt;

	public GameObject TimerObj;

	[Space(20f)]
	[Header("- Game screen  Obj --")]
	public GameObject TotalAmountObj;

	public Text TotalAmountTxt;

	public Text msgTxt;

	public Button RetryBtn;

	[Space(20f)]
	public GameObject RetryPopUp;

	public Text RetryMsg;

	public Button RetryOkBtn;

	public GameObject RetryObj;

	[Header("WinLoss Sound")]
	public AudioSource WinLossAudioSource;

	public AudioClip PlayerWinSoundClip;

	public AudioClip PlayerLossSoundClip;

	public bool PracticeMode;

	public TextMeshProUGUI[] GameOverScore;

	private int incrementalValue;

	[Space(10f)]
	public GameObject NoInternetScreen;

	private bool isconnect;

	/// <summary>
	/// Seconds of tolerance, used both for a lost connection and for time spent out of focus.
	/// </summary>
	public int canwaitfor;

	[SerializeField]
	private Games.BharatRun.GameEndCtrl gameEndCtrlBBRunner;

	[SerializeField]
	private FruitMandi.GameEndCtrl gameEndCtrlFruitMandi;

	private int scoreGrowthRate;

	private static int winStreak;

	public bool isScoreSent;

	public bool isGameOver;

	public DateTime onFocus;

	public DateTime OffFocus;

	private void TutorialforFCandCC(string prefs)
	{
	}

	public void Awake()
	{
		Ins = this;
		GameNameJoiningScreen.text = GameNameOverScreen.text = SceneManager.GetActiveScene().name;
		GameImageGameOverScreen.sprite = GameImagejoiningScreen.sprite;
		StartCoroutine(CheckForInternet());
	}

	/// <summary>
	/// Checks the connection each second: the no-internet screen while it is down, and the retry
	/// popup once it has been down longer than canwaitfor seconds.
	/// </summary>
	private IEnumerator CheckForInternet()
	{
		int secondsDown = 0;
		while (true)
		{
			isconnect = Application.internetReachability != NetworkReachability.NotReachable;
			NoInternetScreen.SetActive(!isconnect);
			// With canwaitfor 5, six down checks in a row bring secondsDown to 6 and open the
			// popup; reconnecting resets the count but leaves the popup open until
			// OnNetRetryClick.
			secondsDown = isconnect ? 0 : secondsDown + 1;
			if (secondsDown > canwaitfor)
				RetryPopUp.SetActive(true);
			yield return new WaitForSeconds(1f);
		}
	}

	public void OnHomeBtnClick()
	{
		PhotonNetwork.LeaveRoom();
		QuitApplication();
	}

	/// <summary>
	/// The lives are spent: the match is lost.
	/// </summary>
	public void PlayerGameOverBasedOnLife()
	{
		GameOver(false);
	}

	private IEnumerator CountUpScore(int EarnedScore, TextMeshProUGUI textTMP)
	{
		// With a score of 300 the step is 10, so the count takes 30 frames; below 30 the step is
		// 1. A score of 0 skips the loop and leaves the label as it was.
		incrementalValue = Mathf.Max(1, EarnedScore / 30);
		int shown = 0;
		while (shown < EarnedScore)
		{
			shown = Mathf.Min(shown + incrementalValue, EarnedScore);
			textTMP.text = shown.ToString();
			yield return null;
		}
	}

	/// <summary>
	/// The game's own end (its run or its time is over): the match is won.
	/// </summary>
	public void GameOverByFunctions()
	{
		GameOver(true);
	}

	private void GameOver(bool won)
	{
		isGameOver = true;
		// CancelInvoke here affects only this component's invokes; the practice clock on
		// InGameTimer is stopped by CancleOnGameOver.
		stopInvoke();
		InGameTimer.ins.CancleOnGameOver();
		// The streak is static, so it outlives this object; any loss resets it to 0.
		winStreak = won ? winStreak + 1 : 0;
		WinLossAudioSource.PlayOneShot(won ? PlayerWinSoundClip : PlayerLossSoundClip);
		int score = InGameTimer.ins.FinalScore;
		foreach (TextMeshProUGUI text in GameOverScore)
			StartCoroutine(CountUpScore(score, text));
		GameplayScreen.SetActive(false);
		if (SceneManager.GetActiveScene().name == SceneNames.FruitMandi)
			gameEndCtrlFruitMandi.GameOver(score);
		else
			gameEndCtrlBBRunner.GameOver(score);
	}

	public void stopInvoke()
	{
		CancelInvoke();
	}

	public void QuitApplication()
	{
		Application.Quit();
	}

	public void OnNetRetryClick()
	{
		isconnect = Application.internetReachability != NetworkReachability.NotReachable;
		// The popup and the no-internet screen close only if the connection is back now.
		RetryPopUp.SetActive(!isconnect);
		NoInternetScreen.SetActive(!isconnect);
	}

	/// <summary>
	/// Unity passes true when the app gains focus.
	/// </summary>
	private void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus)
		{
			OffFocus = DateTime.Now;
			return;
		}
		onFocus = DateTime.Now;
		// Away longer than the match can wait for the player: the match is cancelled.
		if (OffFocus != default && !isGameOver && (onFocus - OffFocus).TotalSeconds > canwaitfor)
			MatchCancleScreen.SetActive(true);
	}
}
