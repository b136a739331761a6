using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Launcher.PlatformCommunication;
using Newtonsoft.Json;
using RestClient.Core;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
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
		/// Private static counter, shared by every instance; Start sets it back to 0, so each round
		/// counts from zero.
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
		private bool warningStarted = false;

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
		/// <summary>
		/// The play modes, in the order of the play-mode buttons, as the server names them.
		/// </summary>
		public static readonly string[] PlayModes = { "early_five", "top_line", "middle_line", "bottom_line", "full_house_1", "full_house_2" };
		private List<ValidatedClaim> validatedClaims;
		private int wonClaims;

		private void Awake()
		{
			ins = this;
			initialPosition = claimPopup.transform.localPosition;
			gameService = new GameService();
		}
		// Start is called before the first frame update
		void Start()
		{
			x_api_key = KeyParameter.X_API_Key;
			current_token = KeyParameter.authkey;
			TotalNumbersCalled = 0;
			InitialColorCheck();
			GetTambolaTickets();
			IsLobbyActive = true;
			timeRemaining = startTime;
		}
		/// <summary>
		/// The warning countdown starts once the tournament's time left reaches Warning_Time.
		/// </summary>
		void GameAboutToEnd()
		{
			warningStarted = true;
			Warning_Time_Txt.text = Warning_Time.ToString();
			Warning_Time_Txt.gameObject.SetActive(true);
			InvokeRepeating(nameof(WarningCountdown), 1f, 1f);
		}
		void DisplayTicketTime(float timeToDisplay)
		{
			timeToDisplay = Mathf.Max(0f, Mathf.Ceil(timeToDisplay));
			Lobby_Time_Txt.text = string.Format("{0:00}:{1:00}", Mathf.FloorToInt(timeToDisplay / 60), Mathf.FloorToInt(timeToDisplay % 60));
        }
		//==========================================Getting seconds for next callout========================
		public void NextCalloutGetTime()
		{
			string json = RestWebClient.Instance.NewHttpGet(KeyParameter.AndBaseUrl + "called_numbers?ticket_id=" + ticketID, current_token, x_api_key: x_api_key, player_id: KeyParameter.UserID.ToString());
			CalledNumbersRoot root = JsonConvert.DeserializeObject<CalledNumbersRoot>(json);
			if (root == null || !root.success || root.data == null)
			{
				Debug.LogError("Called numbers not received: " + json);
				return;
			}
			CalledNumbersData data = root.data;
			Current_Called_Num = data.current_callout_number;
			CurrentCalledNumber = Current_Called_Num.ToString();
			ListofCalled_numbers = data.list_of_called_numbers;
			Existing_token_count = data.existing_token_count;
			Nxt_Callout_Time = data.next_callout_time;
			nextCalloutSec = data.next_callout_time;
			Tournament_Remaining_Time = data.tournament_remaining_time;
			currentTime = Tournament_Remaining_Time;
			validatedClaims = data.validated_claims;
			UpdateAnimationSpeed();
			if (!data.is_game_over)
				return;
			previousMessage = data.announcement;
			if (Tournament_Remaining_Time <= 0)
				Elimination_Activated();
			else
				StartCoroutine(CallGameOver());
		}
		/// <summary>
		/// Polls the server once a call-out until the game is over.
		/// </summary>
		public IEnumerator RepeatingRoutine()
		{
			while (!gameover)
			{
				NextCalloutGetTime();
				SpawnNumbersCoroutine();
				yield return StartCoroutine(CheckPlayModeButtons());
				yield return new WaitForSeconds(Mathf.Max(nextCalloutSec, 1f));
			}
		}
		/// <summary>
		/// Shows the number called and adds each new called number to the board.
		/// </summary>
		public void SpawnNumbersCoroutine()
		{
			if (ListofCalled_numbers.Count == spawnedNumbers.Count)
				return;
			foreach (int number in ListofCalled_numbers.Where(n => !spawnedNumbers.Contains(n)).ToList())
			{
				spawnedNumbers.Add(number);
				TMP_Text called = Instantiate(DummyNumText, CalledNumParent.transform);
				called.text = number.ToString();
				called.gameObject.SetActive(true);
				CalledNums.Add(called.gameObject);
				activeTextsList.Add(called);
				TotalNumbersCalled++;
			}
			NumSpawner.text = GetCalledNumbers();
			NumCalling.Play("NumCalling");
			VoiceCheck();
			ColorCheck();
        }
		/// <summary>
		/// Shows the game-over message, then ends the game.
		/// </summary>
		public IEnumerator CallGameOver()
		{
			if (gameover)
				yield break;
			gameover = true;
			ShowGameOverMessageAfterDelay();
			yield return new WaitForSeconds(3f);
			GameOver();
		}
		public void ShowGameOverMessageAfterDelay()
		{
			GameOverText.text = string.IsNullOrEmpty(previousMessage) ? "Game Over" : previousMessage;
			GameOverMessagePanel.SetActive(true);
		}
		/// <summary>
		/// The ticket's numbers start undabbed, and the call-out in its first colour.
		/// </summary>
		public void InitialColorCheck()
		{
			foreach (TMP_Text text in TicketNum2)
				text.color = initialColor;
			NumSpawner.color = calloutNumberInitColor;
		}
		/// <summary>
		/// The newest number on the board stands out from those called before it.
		/// </summary>
		public void ColorCheck()
		{
			foreach (TMP_Text text in activeTextsList)
				text.color = calloutNumTxtInitColor;
			activeTextsList[activeTextsList.Count - 1].color = calloutNumTxtFinalColor;
			NumSpawner.color = calloutNumberFinalColor;
        }
		/// <summary>
		/// Speaks the number called while the sound is on.
		/// </summary>
		public void VoiceCheck()
		{
			if (SoundBtn.isOn && LevelTickets.ins != null)
				LevelTickets.ins.PlayNUmbersAudio(Current_Called_Num);
		}
		public void Update()
		{
			if (IsLobbyActive)
			{
				timeRemaining -= Time.deltaTime;
				DisplayTicketTime(timeRemaining);
				// The lobby ends when its time is up or when the how-to-play has closed it.
				if (timeRemaining > 0 && LobbyScene.activeSelf)
					return;
				IsLobbyActive = false;
				LobbyScene.SetActive(false);
				StartCoroutine(RepeatingRoutine());
				return;
			}
			if (gameover || warningStarted || Tournament_Remaining_Time <= 0)
				return;
			currentTime -= Time.deltaTime;
			if (currentTime <= Warning_Time)
				GameAboutToEnd();
		}
		public void WarningCountdown()
		{
			Warning_Time--;
			Warning_Time_Txt.text = Warning_Time.ToString();
			if (Warning_Time <= 0)
				Elimination_Activated();
		}
		/// <summary>
		/// The call-out animation runs faster as the time between call-outs gets shorter.
		/// </summary>
		public void UpdateAnimationSpeed()
		{
			NumCalling.speed = Speed * maxTime / Mathf.Clamp(nextCalloutSec, minTime, maxTime);
		}

		//====================================NEW CLAIM METH00D==========================

		/// <summary>
		/// The play-mode buttons, in PlayModes order.
		/// </summary>
		public void ClaimButtonPressed(int buttonId)
		{
			Allplaymodes.SetActive(false);
			switch (buttonId)
			{
				case 0: EarlyFive(); break;
				case 1: Topline(); break;
				case 2: Middleline(); break;
				case 3: Bottomline(); break;
				case 4: FullHouseOne(); break;
				case 5: FullHouseTwo(); break;
			}
		}

		//Check PlayMode Buttons
		/// <summary>
		/// Each play-mode button is enabled while the server says its mode can be claimed.
		/// </summary>
		public IEnumerator CheckPlayModeButtons()
		{
			anyClaimable = false;
			for (int i = 0; i < PlaymodeButtons.Count; i++)
			{
				ValidatedClaim claim = validatedClaims?.Find(c => c.play_mode == PlayModes[i]);
				bool claimable = claim != null && claim.is_claimable && claim.remaining_count > 0;
				PlaymodeButtons[i].GetComponent<Button>().interactable = claimable;
				anyClaimable |= claimable;
			}
			CalimButton.GetComponent<Button>().interactable = anyClaimable;
			CalimButton.GetComponent<Image>().sprite = anyClaimable ? interactableSprite : notInteractableSprite;
			yield break;
		}

		/// <summary>
		/// The claim button opens the play modes for a few seconds.
		/// </summary>
		public void PlayModeButtonClicked()
		{
			if (!anyClaimable)
				return;
			CalledPlaymodeCount++;
			Allplaymodes.SetActive(true);
			StartCoroutine(DeactivatePlayModeButtons());
		}

		/// <summary>
		/// Closes the play modes 5 s after the last opening.
		/// </summary>
		private IEnumerator DeactivatePlayModeButtons()
		{
			int opening = CalledPlaymodeCount;
			yield return new WaitForSeconds(5f);
			if (opening == CalledPlaymodeCount)
				Allplaymodes.SetActive(false);
		}

		/// <summary>
		/// The claim popup slides in, stays, and slides back out.
		/// </summary>
		private IEnumerator MovePopup()
		{
			claimPopup.gameObject.SetActive(true);
			for (int way = 0; way < 2; way++)
			{
				if (inAndOutPopUp.Length > way)
					claimPopup.sprite = inAndOutPopUp[way];
				yield return new WaitForSeconds(initialPosDealy);
				for (float t = 0; t < popupInDuration; t += Time.deltaTime)
				{
					AnimatePopup(way == 0 ? t / popupInDuration : 1f - t / popupInDuration);
					yield return null;
				}
				AnimatePopup(1f - way);
				yield return new WaitForSeconds(1f);
			}
			claimPopup.gameObject.SetActive(false);
		}

		//<=========================STORING DABBED NUMBERS=========================>
		/// <summary>
		/// dabbedNumbers: the ticket's numbers dabbed now. allDabbedNumbers: every number dabbed,
		/// each logged once.
		/// </summary>
		public void dabbedNums()
		{
			dabbedNumbers.Clear();
			foreach (TMP_Text text in TicketNum2)
				if (text.text.Length > 0 && text.color == activeTextColor)
					dabbedNumbers.Add(int.Parse(text.text));
			foreach (int number in dabbedNumbers.Where(n => !allDabbedNumbers.Contains(n)).ToList())
			{
				allDabbedNumbers.Add(number);
				gameService.LogsCtrl.WriteLog(GameLogType.Click, "dabbed", dabbedNumber: number.ToString());
			}
		}
		//=========================================Checking Early FIVE=========================
		public void EarlyFive()
		{
			dabbedNums();
			earlyFiveNumbers = dabbedNumbers.Where(ListofCalled_numbers.Contains).Take(5).ToList();
			Claim(earlyFiveNumbers.Count == 5 ? earlyFiveNumbers : new List<int>(), PlayModes[0]);
		}
		public void Topline()
		{
			Claim(topLinesNumbers, PlayModes[1]);
        }
		
		public void Middleline()
		{
			Claim(midLinesNumbers, PlayModes[2]);
        }
		
		public void Bottomline()
		{
			Claim(botLinesNumbers, PlayModes[3]);
        }
		
		public void FullHouseOne()
		{
			Claim(fullHousenumbers, PlayModes[4]);
		}
		
		public void FullHouseTwo()
		{
			Claim(fullHousenumbers2, PlayModes[5]);
		}

		private void Claim(List<int> numbers, string playmode)
		{
			if (CheckingLines(numbers, playmode))
				ValidateTambolaClaim(playmode);
			else
				InvalidClaimStatus(playmode);
		}
		/// <summary>
		/// True when every number of the pattern is dabbed and called; playmode is the play mode.
		/// </summary>
		public bool CheckingLines(List<int> numbers, string playmode)
		{
			dabbedNums();
			return numbers.Count > 0 && numbers.All(n => dabbedNumbers.Contains(n) && ListofCalled_numbers.Contains(n));
		}

		/// <summary>
		/// Strikes through the pattern claimed.
		/// </summary>
		public void CheckLines(List<int> numbers, string playmode)
		{
			int mode = Array.IndexOf(PlayModes, playmode);
			if (mode < this.Lines.Length)
				this.Lines[mode].SetActive(true);
			foreach (GameObject strike in new[] { new GameObject[0], _topline, _middleline, _Bottomline, _Fullhouse, _Fullhouse2 }[mode])
				strike.SetActive(true);
		}

		/// <summary>
		/// The tournament's time is up for this ticket: it takes no more part.
		/// </summary>
		public void Elimination_Activated()
		{
			CancelInvoke(nameof(WarningCountdown));
			if (gameover)
				return;
			isTicketInvalid = true;
			EliminationPopUp.SetActive(true);
			StartCoroutine(CallGameOver());
		}

		//Start Popup
		private void AnimatePopup(float progress)
		{
			claimPopup.transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, progress);
		}

		/// <summary>
		/// When no argument is given, calledNumberCount is 1.
		/// </summary>
		public string GetCalledNumbers(int calledNumberCount = 1)
		{
			return string.Join(", ", ListofCalled_numbers.Skip(Math.Max(0, ListofCalled_numbers.Count - calledNumberCount)));
		}
		/// <summary>
		/// Ends the round: the result goes to the platform, then the lobby opens again.
		/// </summary>
		private void GameOver()
		{ 
			tournamentOver = true;
			gameService.LogsCtrl.WriteLog(GameLogType.GameState, "Game over", gameState: "GameOver", gameEnd: previousMessage);
			gameService.SendMsgCtrl.SendGameOverMsgEvent(new GameStartData
			{
				gameWon = wonClaims > 0, score = wonClaims, timeTaken = Time.timeSinceLevelLoad,
				level = PersistentData.gameInfo?.level, tournamentCompleted = tournamentOver
			});
			LoadScene();
		}

		//<<<<<------------------------------------------------------Tambola Ticket API Start Function------------------------------------------------------>>>>>
		/// <summary>
		/// Deals the ticket: its numbers on the cells, row by row, and the numbers of each pattern.
		/// </summary>
		public void GetTambolaTickets()
		{
			string json = RestWebClient.Instance.NewHttpGet(KeyParameter.AndBaseUrl + "tickets", current_token, x_api_key: x_api_key, player_id: KeyParameter.UserID.ToString());
			Root root = JsonConvert.DeserializeObject<Root>(json);
			if (root == null || !root.success || root.data == null || root.data.Count == 0)
			{
				MessageText.text = root?.message ?? "No ticket";
				MessagePanel.SetActive(true);
				return;
			}
			Datum ticket = root.data[0];
			ticketID = ticket.ticket_id;
			ticId1 = ticId2 = ClaimingTicketId = SelectedTicketId = ticketID.ToString();
			for (int row = 0; row < ticket.ticket_data.Count; row++)
				for (int col = 0; col < ticket.ticket_data[row].Count; col++)
				{
					int number = ticket.ticket_data[row][col];
					TMP_Text cell = TicketNum2[row * 9 + col];
					cell.text = number > 0 ? number.ToString() : "";
					cell.GetComponentInParent<NumberView>()?.Init(row, col);
					if (number == 0)
						continue;
					(row == 0 ? topLinesNumbers : row == 1 ? midLinesNumbers : botLinesNumbers).Add(number);
					fullHousenumbers.Add(number);
				}
			fullHousenumbers2 = new List<int>(fullHousenumbers);
		}

		/// <summary>
		/// Back to the lobby: the scene loads again with a new ticket.
		/// </summary>
		public void LoadScene()
		{
			SceneManager.LoadScene(SceneNames.Tambola);
        }

		//valid claim
		/// <summary>
		/// The server checks the claim against the ticket and the numbers called.
		/// </summary>
		public void ValidateTambolaClaim(string playmode)
		{
			string body = JsonConvert.SerializeObject(new { ticket_id = ClaimingTicketId, play_mode = playmode, numbers = dabbedNumbers });
			string json = RestWebClient.Instance.NewHttpPost(KeyParameter.AndBaseUrl + "validate_claim", body, current_token, x_api_key: x_api_key);
			ValidationRoot result = JsonConvert.DeserializeObject<ValidationRoot>(json);
			isClaimValid = result != null && result.success && result.data.is_valid_claim;
			IsValid = isClaimValid;
			gameService.LogsCtrl.WriteLog(GameLogType.Claim, playmode, ClaimStatus: isClaimValid ? "valid" : "invalid");
			if (!isClaimValid)
			{
				InvalidClaimStatus(playmode);
				return;
			}
			validatedClaims = JsonConvert.DeserializeObject<ValdationRoot>(json).data.validated_claims;
			wonClaims++;
			if (playmode.StartsWith("full_house"))
				FullHouseDoneID = ClaimingTicketId;
			MessageText.text = result.message;
			MessagePanel.SetActive(true);
			if (SoundBtn.isOn)
				SFX[0].GetComponent<AudioSource>().Play();
			CheckLines(dabbedNumbers, playmode);
			StartCoroutine(MovePopup());
			StartCoroutine(CheckPlayModeButtons());
        }
		//invalid claim
		public void InvalidClaimStatus(string playmode)
		{
			isClaimCount = true;
			Count++;
			MessageText.text = "Invalid claim: " + playmode;
			MessagePanel.SetActive(true);
			if (SoundBtn.isOn)
				SFX[1].GetComponent<AudioSource>().Play();
		}
	}
}
