/*
 * Turns LangValue into a language code once at Awake, and routes Translate to that language's
 * string table. An unset or unknown code makes Translate return an empty string.
 */
using UnityEngine;

namespace Games.Cysariopali
{
	public partial class LanguageManager : MonoBehaviour
	{
		private static string currentLang;

		void Awake()
		{
			// A LangValue outside 1 to 5 leaves currentLang as it was, so it stays null if it was
			// never set.
			switch (LangValue)
			{
				case 1:
					currentLang = "en";
					break;
				case 2:
					currentLang = "es";
					break;
				case 3:
					currentLang = "it";
					break;
				case 4:
					currentLang = "br";
					break;
				case 5:
					currentLang = "in";
					break;
			}
		}

		public static string Translate(string _phrase)
		{
			switch (currentLang)
			{
				case "en":
					return stringTable_EN.getTranslated(_phrase);
				case "es":
					return stringTable_ES.getTranslated(_phrase);
				case "it":
					return stringTable_IN.getTranslated(_phrase);
				case "br":
					return stringTable_BR.getTranslated(_phrase);
				case "in":
					return stringTable_IND.getTranslated(_phrase);
				default:
					return "";
			}
		}
	}
}
