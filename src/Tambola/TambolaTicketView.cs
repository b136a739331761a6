using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tambola
{
	public class TambolaTicketView : UnityEngine.MonoBehaviour
	{
		public Text TraceAPIResp;
		/// <summary>
		/// Static, so any script can reach this view through the class without holding a reference.
		/// Only one instance should assign it.
		/// </summary>
		public static TambolaTicketView ins;

		public TMP_Text[] TicketNum2;

		public TMP_Text NumSpawner;
		public TMP_Text DummyNumText;
		public List<int> num;

		public int RadNum;
		public List<int> Numbers;
		public List<int> spawnedNumbers;
		public float spawnInterval;
		public int maxNumber;
		public List<int> generatedNumbers;

		public GameObject[] Lines;
		/// <summary>
		/// These private arrays are filled in the inspector through SerializeField. Renaming them
		/// drops the references already assigned in scenes or prefabs.
		/// </summary>
		[SerializeField] private GameObject[] _topline;
		[SerializeField] private GameObject[] _middleline;
		[SerializeField] private GameObject[] _Bottomline;
		[SerializeField] private GameObject[] _Fullhouse;
		[SerializeField] private GameObject[] _Fullhouse2;
		public int Nxt_Callout_Time;
		public float currentTime;
		public float nextCalloutSec;
		public Animator NumCalling;
		public float minTime;
		public float maxTime;
		public float Speed;

		//calling panel starts

		public GameObject CalledNumParent;
		public List<GameObject> CalledNums;
		public Animator NumPanelOpen;
		public GameObject Arrow;

		public NumberBoard numBoard;

		public List<int> topLinesNumbers;
		public List<int> midLinesNumbers;
		public List<int> botLinesNumbers;
		public List<int> fullHousenumbers;
		public List<int> earlyFiveNumbers;
		public List<int> fullHousenumbers2;
		public List<int> dabbedNumbers;
		public List<int> allDabbedNumbers;

		/// <summary>
		/// Private static counter. Its value is shared by every instance and survives a scene
		/// reload within the same app session.
		/// </summary>
		private static int TotalNumbersCalled;
		public int ticketID;
		public string ClaimingTicketId;
		/// <summary>
		/// Static, so this ticket id survives a reload of this scene, unlike the instance field
		/// ticId2.
		/// </summary>
		public static string ticId1;
		public string ticId2;
		public string Ticket_Id_Checking;
		/// <summary>
		/// Static selection shared across instances. Anything that reads it sees whichever ticket
		/// was last assigned, whatever scene set it.
		/// </summary>
		public static string SelectedTicketId;
		public GameObject CalimButton;
		public List<GameObject> PlaymodeButtons;
		public GameObject Allplaymodes;
		public GameObject MessagePanel;
		public Text MessageText;
		public GameObject[] SFX;

		//json start
		public static string current_token;

		public GameObject GameOverMessagePanel;
		public TMP_Text GameOverText;

		public string FullHouseDoneID;
		public int Tournament_Remaining_Time;
		public int Existing_token_count;
		public int Current_Called_Num;
		public string CurrentCalledNumber;
		public GameObject LobbyScene;
		public TMP_Text Lobby_Time_Txt;

		public List<TMP_Text> activeTextsList;

		public List<int> ListofCalled_numbers;

		public GameObject EliminationPopUp;
		public TMP_Text Warning_Time_Txt;
		public int Warning_Time;

		private int CalledPlaymodeCount;

		// Popup animation
		public Image claimPopup;
		public Sprite[] inAndOutPopUp;
		public Vector3 targetPosition;       // Target position for popup
		public float popupInDuration;        // Duration for popup
		public float initialPosDealy;
		/// <summary>
		/// Private and unserialized, so the inspector never sets it and it is not saved with the
		/// scene. It only holds a value set at run time.
		/// </summary>
		private Vector3 initialPosition;     // Initial position of the popup

		// Claim button sprites
		public Sprite interactableSprite;     // Sprite when interactable
		public Sprite notInteractableSprite;  // Sprite when not interactable

		public Toggle SoundBtn;

		public Color calloutNumberInitColor;
		public Color calloutNumberFinalColor;
		public Color calloutNumTxtInitColor;
		public Color calloutNumTxtFinalColor;

		/// <summary>
		/// Marked Serializable so Unity's serializer and inspector handle its public fields. Only
		/// public fields like isEndTime and ticketId take part.
		/// </summary>
		[Serializable]
		public class EndTimeData
		{
			public bool isEndTime;
			public string ticketId;
		}

		public float startTime;
		public float timeRemaining;
		public bool gameover;
		public string previousMessage;
		public GameService gameService;
		public PopupWithSingleBtnCtrl popUpCtrl;
		public bool gameOverSeconds;

		public Color initialColor;
		public Color activeTextColor;

		public bool isClicked;
		private bool IsLobbyActive;
		private bool fisrtTime = false;

		public bool tournamentOver;

		public int Count;
		public int dh;
		public bool IsValid;
		private bool isClaimValid;
		public bool isClaimCount;
		private bool anyClaimable;
		private int CurrentNumberCount;
		private string x_api_key;
		public bool isTicketInvalid;
		public static string res;
		private void Awake()
		{

		}
		// Start is called before the first frame update
		void Start()
		{

		}
		void GameAboutToEnd()
		{

		}
		void DisplayTicketTime(float timeToDisplay)
		{
            
        }
		//==========================================Getting seconds for next callout========================
		public void NextCalloutGetTime()
		{

		}
		/// <summary>
		/// This coroutine currently returns null instead of an enumerator.
		/// </summary>
		public IEnumerator RepeatingRoutine()
		{
			return null;
		}
		public void SpawnNumbersCoroutine()
		{
            
        }
		/// <summary>
		/// This coroutine currently returns null instead of an enumerator.
		/// </summary>
		public IEnumerator CallGameOver()
		{
			return null;
		}
		public void ShowGameOverMessageAfterDelay()
		{

		}
		public void InitialColorCheck()
		{
			
		}
		public void ColorCheck()
		{
            
        }
		public void VoiceCheck()
		{
            
		}
		public void Update()
		{
			
		}
		public void WarningCountdown()
		{
			
		}
		public void UpdateAnimationSpeed()
		{
			
		}

		//====================================NEW CLAIM METH00D==========================

		public void ClaimButtonPressed(int buttonId)
		{

		}

		//Check PlayMode Buttons
		public IEnumerator CheckPlayModeButtons()
		{
			return null;
		}

		public void PlayModeButtonClicked()
		{
           
		}

		/// <summary>
		/// This coroutine currently returns null instead of an enumerator.
		/// </summary>
		private IEnumerator DeactivatePlayModeButtons()
		{
			return null;
		}

		/// <summary>
		/// This coroutine currently returns null instead of an enumerator.
		/// </summary>
		private IEnumerator MovePopup()
		{
           return null;
		}

		//<=========================STORING DABBED NUMBERS=========================>
		public void dabbedNums()
		{
			
		}
		//=========================================Checking Early FIVE=========================
		public void EarlyFive()
		{
		   
		}
		public void Topline()
		{
            
        }
		
		public void Middleline()
		{
            
        }
		
		public void Bottomline()
		{
            
        }
		
		public void FullHouseOne()
		{
			
		}
		
		public void FullHouseTwo()
		{
		   
		}
		/// <summary>
		/// This currently always returns false, whatever list or string is passed.
		/// </summary>
		public bool CheckingLines(List<int> Lines, string ds)
		{
			bool a = false;
			return a;
		}

		public void CheckLines(List<int> Lines, string s)
		{
            
		}

		public void Elimination_Activated()
		{

		}

		//Start Popup
		private void AnimatePopup(float progress)
		{

		}

		/// <summary>
		/// When no argument is given, calledNumberCount is 1.
		/// </summary>
		public string GetCalledNumbers(int calledNumberCount = 1)
		{
			return null;
		}
		private void GameOver()
		{ 

		}

		//<<<<<------------------------------------------------------Tambola Ticket API Start Function------------------------------------------------------>>>>>
		public void GetTambolaTickets()
		{

		}

		public void LoadScene()
		{
            
        }

		//valid claim
		public void ValidateTambolaClaim(string playmode)
		{
        }
		//invalid claim
		public void InvalidClaimStatus(string playmode)
		{

		}
	}
}
