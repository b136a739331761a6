/*
 * Loads a table of localized texts keyed by integer ids and hands them out, formatted, through a
 * singleton. Awake registers the instance and then resolves a language. The language comes from
 * localLangage, or from the current UI culture when that is NONE, and is mapped to a table name
 * that exists under Resources/Localization, with English as the fallback. The matching XML is
 * deserialized into a list of Langage entries, which is then copied into an id-to-text dictionary.
 * GetLocalizedString reads only that dictionary, so the loading steps must run first. SetLanguage
 * repeats the whole load after localLangage changes.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using System.Globalization;
using System.Text;

namespace Localization
{
    [System.Serializable]
    [ExecuteInEditMode]//NOV2018:had to put this to conserve get the singleton while not in play mode
    public class LocalizationManager : MonoBehaviour
    {
        #region keys

        // Debug keywords
        public const int DC_CREATION_PLAYER_NAME = 2934;

        /// <summary>
        /// Each constant is an id passed to GetLocalizedString; its value must match an id
        /// attribute in the XML tables, and two constants with the same value return the same text.
        /// </summary>
        public const int COFW_PP_TITLE_CONGRATULATIONS = 3298;
        public const int COFW_PP_CONGRATULATIONS = 2831;

        //STORE
        public const int SCV_PP_NOT_ENOUGHT_COIN = 2718;
        public const int SCV_PP_NOT_VIP = 2719;

        //Pop up
        public const int META_PP_TITLE_QUIT_ROOM = 2777;
        public const int META_PP_CLOSE_IN = 2778;
        public const int META_PP_END_SONG = 2942;
        public const int META_PP_OK = 2657;
        public const int META_PP_YES = 2689;
        public const int META_PP_NO = 2688;
        public const int META_PP_CANCEL = 2957;
        public const int META_PP_WARNING = 2941;
        public const int META_PP_LATER = 3042;
        public const int META_PP_LEAVE_MAP = 2674;
        public const int META_PP_LEAVE_ROOM = 2672;

        public const int META_PP_TITLE_WHAT_WANNA_DO = 2773;

        public const int MAINT_MAINTENANCE_TITLE = 3405;
        public const int MAINT_MAINTENANCE_BASE = 3406;
        public const int MAINT_MAINTENANCE_TIMER = 3466;
        public const int MAINT_UPCOMING_TITLE = 3403;
        public const int MAINT_UPCOMING_BASE = 3465;
        public const int MAINT_UPCOMING_DURATION = 3404;

        public const int SCR_ZEROSCORE = 3444;

        //DANCE CARD VIEW
        public const int DCARD_PP_PLAYER_SING = 2934;
        public const int DCARD_PP_PLAYER_PLUR = 2935;

        public const int DCARD_FTUE_TEXT_PLAYER_NAME = 2830;
        public const int DCARD_FTUE_TEXT_AVATAR_FLAG = 3189;

        //CAROUSEL VIEW
        public const int CVF_VW_FAVORITES_CAT = 2936;
        public const int CVF_FTUE_FREESONG = 2833;

        //SLAVE MODE
        public const int CVF_SLAVE_ROOM_MASTER_NAME = 2931;

        //REWARD BONUS
        public const int RB_PP_UNLOCKED_SONGS = 2727;
        public const int RB_PP_JD2016_PACK = 2728;
        public const int RB_PP_GOLD_DIAMOND_AVATARS = 2729;

        //Avatar unlock
        public const int PP_GO_TO_SHOP = 2956;

        // New promo pop up

        public const int TITLE_PLAYER_PAID_ADS_REMOVED = 2937;

        public const int PROMO_BANNER_BEST_VALUE = 2992;
        public const int PROMO_BANNER_HOT = 2990;
        public const int PROMO_BANNER_NEW = 2993;
        public const int PROMO_BANNER_POPULAR = 2991;
        public const int PROMO_BANNER_SPECIAL_OFFER = 2994;

        public const int PP_PURCHASE_COMPLETE = 3139;
        public const int PP_ERROR_OCCURED = 3140;
        public const int PP_NOT_ENOUGHT_COIN = 3141;
        public const int PP_ERROR_HOUSTON = 3304;
        public const int PP_BUY_THIS_ITEM = 2779;

        public const int PP_DESCRIPTION_VIP_PASS = 2947;

        public const int PP_COIN = 2043;

        public const int PP_EQUIP_AVATAR = 3352;

        // Custom song related
        public const int PP_CAMERA_PERMISSION_CUSTOM = 3041;


        //Room 
        public const int PP_LOADING_ROOM = 2767;
        public const int PP_YOURE_IN_DANCE_ROOM = 2765;
        public const int PP_WRONG_ROOM_NUMBER = 2768;

        public const int PP_ERROR_ONBOARDING = 3316;
        public const int PP_YOURE_ROOM_MASTER = 2683;
        public const int PP_OTHER_PLAYER_IS_ROOM_MASTER = 2932;

        // CHROMECAST
        public const int CC_NO_CHROMECAST_DETECTED = 2958;
        public const int CC_CHROMECAST_DISCONNECTED = 3205;
        public const int CC_CHROMECAST_DISCONNECT_BUTTON = 3125;

        // CONNECTION
        public const int NET_TRYING_TO_RECONNECT = 3137;
        public const int NET_UNABLE_TO_RECONNECT = 3138;

        //misc 
        public const int PP_TRY_AGAIN = 2759;
        public const int PP_PROTOCOL_SHOULD_UPDATE = 3291;
        public const int PP_WEBVIEW_GGP = 3299;

        //RESTORE PURCHASES
        public const int RESTORE_PURCHASE_PROCESS = 2995;
        public const int RESTORE_PURCHASE_OK = 2996;
        public const int RESTORE_PURCHASE_NOTHING = 2997;

        public const int GENERIC_ERROR = 3432;

        public const int LOADING_MSG = 2682;

        // Rate us NPS
        public const int RATE_US_PP_DO_YOU_LOVE = 3389;
        public const int RATE_US_PP_LET_US_KNOW = 3390;
        public const int RATE_US_PP_I_LOVE_GAME = 3387;
        public const int RATE_US_PP_TELL_US_WHY = 3388;

        // Disk space
        public const int NOT_ENOUGH_DISK_SPACE_HEADING = 3391;
        public const int NOT_ENOUGH_DISK_SPACE_MESSAGE = 3392;
        public const int NOT_ENOUGH_DISK_SPACE_BUTTON_TEXT = 3393;


        public const int REGEN_MORE_COIN_IN = 3410;
        public const int REGEN_NOT_ENOUGHT_COIN = 3419;

        /// <summary>
        /// Shares 3410 with REGEN_MORE_COIN_IN, so both names resolve to one entry.
        /// </summary>
        public const int REGEN_AMOUNT_COIN_IN = 3410;
        public const int REGEN_FULL_IN = 3420;

        public const int REGEN_WELCOME_BACK = 3425;
        public const int REGEN_CONTINUE_PLAY = 3421;
        public const int REGEN_WATCH_A_VIDEO = 3422;
        public const int REGEN_VIDEO_LEFT_TODAY = 3424;
        public const int REGEN_GO_VIP = 2711;
        public const int REGEN_BUY_COIN = 3423;

        public const int REGEN_LOCALNOTIF_BODY = 3407;

        // Compensation

        public const int AUTO_COMPENSATION_TITLE = 3475;
        public const int AUTO_COMPENSATION_MESSAGE = 3476;

        // Freemium menu

        public const int INTROPRICE_1MONTH_DISCOUNT = 3529;
        public const int INTROPRICE_MONTHS_DISCOUNT = 3530;
        public const int INTROPRICE_YEAR_DISCOUNT = 3531;

        public const int INTROPRICE_1MONTH_FREE = 3534;
        public const int INTROPRICE_MONTHS_FREE = 3535;


        #endregion



        // Singleton
        private static LocalizationManager s_instance;

        // Two-letter code of each LocalLangage, by its value (EnglishDebug reads the English table).
        private static readonly string[] s_codes = { "", "pt", "da", "nl", "en", "fi", "fr", "de", "it", "ja", "ko", "no", "ru", "es", "sv", "en" };
        /// <summary>
        /// Holds the raw entries of the last table read; it is replaced on every load and only used
        /// to refill the dictionary.
        /// </summary>
        private List<Langage> _parsedLangages;



        public bool isDebugMode = false;

        /// <summary>
        /// Each value's number indexes s_codes and each name is the resource file name of a table,
        /// so reordering members or adding one without extending s_codes breaks both lookups.
        /// </summary>
        public enum LocalLangage
        {
            /// <summary>
            /// Value 0 maps to the empty code, and ComputeLanguageCode replaces it with the system
            /// UI culture.
            /// </summary>
            NONE,
            Brazilian,
            Danish,
            Dutch,
            English,
            Finnish,
            French,
            German,
            Italian,
            Japanese,
            Korean,
            Norwegian,
            Russian,
            Spanish,
            Swedish,
            /// <summary>
            /// Its code is "en", so it loads the English table; GetLocalizedString also prefixes
            /// each text with its id for this value.
            /// </summary>
            EnglishDebug,
        };

        [Header("If NONE, will put the default app langage")]
        public LocalLangage localLangage = LocalLangage.NONE;

        /// <summary>
        /// Filled only by _ParsingXMLFinalTodictionnary; until then every lookup returns the "NO
        /// LOC" fallback.
        /// </summary>
        private Dictionary<int, string> _localizationDictionnary = new Dictionary<int, string>();
        /// <summary>
        /// Holds a table name such as "French" once a load has run; before that, TwoLetterLang
        /// cannot parse it and returns "".
        /// </summary>
        private string _currentLangage = "NO LOC";

        /// <summary>
        /// Falls back to searching the scene when no Awake has run yet, and still returns null if
        /// no such component exists.
        /// </summary>
        public static LocalizationManager Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = FindObjectOfType<LocalizationManager>();
                }
                return s_instance;
            }
        }

        public string CurrentLangage
        {
            get
            {
                return _currentLangage;
            }
        }

        /// <summary>
        /// The instance is registered before loading, so Instance works even if loading throws.
        /// </summary>
        void Awake()
        {
            _InitiliazeInstance();
            _HandleLocalizationLangage();
        }

        /// <summary> Applies localLangage (or the system language when NONE) and reloads its table.</summary>
        public void SetLanguage()
        {
            _HandleLocalizationLangage();
        }

        /// <summary>
        /// Example: localLangage French gives s_codes[6] = "fr"; NONE with a German UI culture
        /// gives "de".
        /// </summary>
        public string ComputeLanguageCode()
        {
            return localLangage != LocalLangage.NONE ? s_codes[(int)localLangage] : _ComputerCultureInfoLang();
        }

        /// <summary> Language (table) name of a two-letter code; English when no table has it.</summary>
        public string ComputeLanguage(string code)
        {
            // IndexOf returns the first match, so "en" always lands on English (4), never
            // EnglishDebug (15). Example: "ja" gives 9, Japanese, if
            // Resources/Localization/Japanese exists; "zh" gives -1 and "" gives 0, and both fall
            // back to English.
            int index = System.Array.IndexOf(s_codes, code);
            return index > 0 && Resources.Load<TextAsset>("Localization/" + (LocalLangage)index) != null ? ((LocalLangage)index).ToString() : LocalLangage.English.ToString();
        }

        private string _ComputerCultureInfoLang()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }

        public CultureInfo GetCurrentCulture()
        {
            // Always invariant, so numbers formatted into texts use the same separators whatever
            // the language, e.g. 1234.5 becomes "1234.5" even in French.
            return CultureInfo.InvariantCulture;
        }

        public string TwoLetterLang()
        {
            // Turns a table name back into its code, e.g. "Swedish" gives "sv".
            return System.Enum.TryParse(_currentLangage, out LocalLangage lang) ? s_codes[(int)lang] : "";
        }

        void _HandleLocalizationLangage()
        {
            // The English table is loaded without a check, because ComputeLanguage falls back to
            // it unchecked; it must exist, or reading table.text fails.
            _currentLangage = ComputeLanguage(ComputeLanguageCode());
            _ParsingXMLToDictionnary(_currentLangage);
            _ParsingXMLFinalTodictionnary();
        }

        void _InitiliazeInstance()
        {
            s_instance = this;
        }

        #region XMLParsing
        System.IO.Stream GenerateStreamFromString(string s)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(s));
        }
        void _ParsingXMLFinalTodictionnary()
        {
            // Clearing first keeps ids from a previously loaded language from surviving a language
            // switch.
            _localizationDictionnary.Clear();
            foreach (Langage entry in _parsedLangages)
            {
                // A repeated id keeps the text of the last entry. A non-numeric id makes int.Parse
                // throw partway through, leaving the dictionary partly filled.
                _localizationDictionnary[int.Parse(entry.ID)] = entry.Text;
            }
        }

        /// <summary> Reads Resources/Localization/&lt;langage&gt;.xml: &lt;Langages&gt;&lt;Langage id="" text=""/&gt;...&lt;/Langages&gt;.</summary>
        void _ParsingXMLToDictionnary(string langage)
        {
            TextAsset table = Resources.Load<TextAsset>("Localization/" + langage);
            // The root element must be named Langages; the item elements take the default name
            // Langage from the entry type.
            var serializer = new XmlSerializer(typeof(List<Langage>), new XmlRootAttribute("Langages"));
            using (Stream stream = GenerateStreamFromString(table.text))
            {
                _parsedLangages = (List<Langage>)serializer.Deserialize(stream);
            }
        }
        #endregion

        /// <summary> The text of locID with argsArray formatted in; debug mode shows the id before it.</summary>
        public string GetLocalizedString(int locID, List<object> argsArray = null)
        {
            // A missing id returns early with the marker, e.g. "NO LOC 2778", skipping both
            // formatting and the debug prefix.
            if (!_localizationDictionnary.TryGetValue(locID, out string text))
            {
                return "NO LOC " + locID;
            }
            if (argsArray != null)
            {
                // Arguments fill {0}, {1}… in order. Example: "Close in {0}s" with [5] gives
                // "Close in 5s". A placeholder with no matching argument makes string.Format
                // throw, and this includes an empty list.
                text = string.Format(GetCurrentCulture(), text, argsArray.ToArray());
            }
            // Example: with debug on, id 2778 gives "[2778] Close in 5s".
            return isDebugMode || localLangage == LocalLangage.EnglishDebug ? "[" + locID + "] " + text : text;
        }

        /// <summary> Internal use only - this is a workaround, don't use</summary>
        public string GetSystemLanguage()
        {
            // Returns the engine's SystemLanguage name, e.g. "French", rather than a two-letter
            // code.
            return Application.systemLanguage.ToString();
        }


        /// <summary> Internal use only - this is a workaround, don't use</summary>
        public string GetSystemCountry()
        {
            // Returns the current region's two-letter code, which can differ from the UI language
            // code.
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }


        /// <summary>
        /// One XML entry; ID stays a string here and is converted to an int only when the
        /// dictionary is filled.
        /// </summary>
        [System.Serializable]
        public class Langage
        {
            [XmlAttribute("text")]
            public string Text;

            [XmlAttribute("id")]
            public string ID;
        }
    }
}
