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

	/// <summary>
	/// Static instance reference; a second InGameTimer in the scene would overwrite it.
	/// </summary>
	public static InGameTimer ins;

	/// <summary>
	/// The Header and Space attributes only group fields in the Inspector and have no effect at
	/// runtime.
	/// </summary>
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

	/// <summary>
	/// startTime and timer are doubles, unlike the float timeRemaining used for display.
	/// </summary>
	public double startTime;

	/// <summary>
	/// The field is private but serialized, so Unity keeps its value in the Inspector and in saved
	/// scenes.
	/// </summary>
	[SerializeField]
	private double timer;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void PracticeTimer()
	{
	}

	private void Update()
	{
	}

	private void DisplayTime(float timeToDisplay)
	{
	}

	private void getscore()
	{
	}

	public void CancleOnGameOver()
	{
	}

	public void StartPracticeModeTimer()
	{
	}

	public void StartTimer()
	{
	}

	private void backBtnCall()
	{
	}
}
