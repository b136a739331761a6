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
	/// <summary>
	/// Static instance reference; a second NetworkRpcfile in the scene would overwrite it.
	/// </summary>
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

	public int canwaitfor;

	/// <summary>
	/// Both end controllers share the class name GameEndCtrl, so each is written with its namespace
	/// to tell them apart.
	/// </summary>
	[SerializeField]
	private Games.BharatRun.GameEndCtrl gameEndCtrlBBRunner;

	[SerializeField]
	private FruitMandi.GameEndCtrl gameEndCtrlFruitMandi;

	private int scoreGrowthRate;

	/// <summary>
	/// The field is static, so its value outlives this component and survives scene reloads until
	/// the app process ends.
	/// </summary>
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
	}

	private IEnumerator CheckForInternet()
	{
		return null;
	}

	public void OnHomeBtnClick()
	{
	}

	public void PlayerGameOverBasedOnLife()
	{
	}

	/// <summary>
	/// Coroutine that counts the earned score up on the given text field.
	/// </summary>
	private IEnumerator countdownTimer(int EarnedScore, TextMeshProUGUI textTMP)
	{
		return null;
	}

	public void GameOverByFunctions()
	{
	}

	public void stopInvoke()
	{
	}

	public void QuitApplication()
	{
	}

	public void OnNetRetryClick()
	{
	}

	/// <summary>
	/// Unity passes true when the app gains focus, despite the parameter name "pause".
	/// </summary>
	private void OnApplicationFocus(bool pause)
	{
	}
}
