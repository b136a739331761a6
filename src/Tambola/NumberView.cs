/*
 * Drives one tappable number cell of a ticket. Start finds the child TMP text and the Button on
 * the same object and wires taps to OnClick. Each tap records a per-row, per-band flag in
 * PlayerPrefs, then either plays the number's audio or flips the cell's colours, and finally asks
 * LevelTickets to check all numbers. Without Init the row index stays 0, so taps are recorded as
 * row 1. Missing components and tap errors are written with Debug.LogError and not thrown.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tambola
{
    public class NumberView : MonoBehaviour
    {
        /// <summary>
        /// Every Awake overwrites this, so it holds whichever cell woke last.
        /// </summary>
        public static NumberView ins;

        /// <summary>
        /// The 0-based row set by Init, which picks the row digit of the tap key in CheckingPrefs.
        /// </summary>
        private int _RowIndex;
        private int _ColumnIndex;
        private bool _initialized;
        private TMP_Text _text;
        private Button _button;
        private List<GameObject> markedNumber;
        public Color initialColor;
        /// <summary>
        /// Text colour of a marked cell; unmarked text is white.
        /// </summary>
        public Color activeTextColor;
        public List<string> storedTextValues;
        public string ticketId = "";
        public int tournamentExpiryTimeInSec = 0;
        public bool isClicked = false;
        private void Awake()
        {
            ins = this;
        }

        /// <summary>
        /// The cell's place on the ticket, set when the ticket is dealt.
        /// </summary>
        public void Init(int row, int column)
        {
            _RowIndex = row;
            _ColumnIndex = column;
            _initialized = true;
        }

        private void Start()
        {
            
            // Passing true includes inactive children, so text on a hidden child is still found.
            // If none is found, it is logged and _text stays null, and OnClick then does nothing.
            _text = GetComponentInChildren<TMP_Text>(true);
            if (_text == null)
            {
                HandleException(new NullReferenceException("Text component not found in GetText Method "), "GetText");
            }
            // GetButton assigns _button itself too, so this assignment stores the same reference.
            _button = GetButton();
            if (_button != null)
            {
                // Added only when a Button exists; without one the cell never reacts to taps.
                _button.GetComponent<Button>().onClick.AddListener(OnClick);
            }
        }

        private Button GetButton()
        {
            _button = GetComponent<Button>();
            if (_button == null)
            {
                HandleException(new NullReferenceException("Button component not found in GetText Method"), "GetText");
            }
            return _button;
        }
        /// <summary>
        /// Tap handler. It records the tap in PlayerPrefs, then either plays the number's audio
        /// (choice 5) or toggles colours, and then the ticket re-reads its dabs. Any exception, such as int.Parse on non-numeric text, is
        /// logged and swallowed.
        /// </summary>
        private void OnClick()
        {
            try
            {
                if (_text != null)
                {
                    // This parses the text, so non-numeric text throws here, before any colour or
                    // audio change.
                    CheckingPrefs();
                    // The key sound plays on every tap, in both branches below.
                    if (UtimateRoboSIR.Instance != null) UtimateRoboSIR.Instance.PlayKeys();

                    // With choice 5 the tap asks to hear the number, and the cell is returned to
                    // its plain look instead of being marked.
                    if (TambolaModel.currentChoice == 5)
                    {
                        _text.color = Color.white;
                        TambolaGm.ins.FirstRow.PlayNUmbersAudio(int.Parse(_text.text));
                        // The image goes back to the button's normal colour and the text to white,
                        // clearing any earlier mark.
                        GetComponent<Image>().color = GetComponent<Button>().colors.normalColor;

                    }
                    else
                    {
                        // The image toggles between white and the pressed colour, the text between
                        // white and activeTextColor.
                        GetComponent<Image>().color = GetComponent<Image>().color == Color.white ? GetComponent<Button>().colors.pressedColor : Color.white;
                        // A first tap on a white cell gives pressedColor with activeTextColor
                        // text, and a second tap sets both back to white. Each part is tested on
                        // its own, so if only one of them starts white, the two fall out of step.
                        _text.color = _text.color == Color.white ? activeTextColor : Color.white;

                    }
                    // Runs after the colour or audio step, and only when a LevelTickets instance
                    // exists.
                    if (LevelTickets.ins != null) LevelTickets.ins.CheckAllNumbers();
                }
            }
            catch (Exception e)
            {
                // Both a plain log line and an error entry are written. The tap is not retried,
                // and changes already made, such as the PlayerPrefs flag, stay in place.
                Debug.Log("Exception Whiling Setting text" + e.Message + " ");
                HandleException(e, "OnClick");
            }
        }
        /// <summary>
        /// The key is "&lt;row index + 1&gt;row&lt;band&gt;numtap". The band is the tens bucket
        /// plus one: 0–9 gives 1, 10–19 gives 2, up to 80–90 giving 9 (90 is in the last column). For
        /// example, 47 on row index 1 sets "2row5numtap". Only row indices 0–2 and numbers up to 90
        /// set a key.
        /// </summary>
        private void CheckingPrefs()
        {
            // Each branch parses the text again. A negative value falls into the first band, and a
            // value above 90 matches no branch, so nothing is written.
            if (int.Parse(_text.text) < 10)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row1numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row1numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row1numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 20)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row2numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row2numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row2numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 30)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row3numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row3numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row3numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 40)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row4numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row4numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row4numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 50)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row5numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row5numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row5numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 60)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row6numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row6numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row6numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 70)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row7numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row7numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row7numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 80)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row8numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row8numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row8numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) < 90)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row9numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row9numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row9numtap", 1);
                        break;
                    default:
                        break;
                }
            }
            else if (int.Parse(_text.text) == 90)
            {
                switch (_RowIndex)
                {
                    case 0:
                        PlayerPrefs.SetInt("1row9numtap", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("2row9numtap", 1);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("3row9numtap", 1);
                        break;
                    default:
                        break;
                }
            }
        }
        private void SetPrefsValue(int value)
        {
            switch (_RowIndex)
            {
                case 0:
                    PlayerPrefs.SetInt("1row1numtap", value);
                    break;
                case 1:
                    PlayerPrefs.SetInt("2row1numtap", value);
                    break;
                case 2:
                    PlayerPrefs.SetInt("3row1numtap", value);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Logs the exception's full ToString, stack trace included, under the given method name,
        /// and does not rethrow.
        /// </summary>
        private void HandleException(Exception e, string methodName)
        {
            Debug.LogError("Exception caught in " + methodName + ": " + e.ToString());
        }

    }
}
