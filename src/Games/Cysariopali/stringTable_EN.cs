using UnityEngine;

namespace Games.Cysariopali
{
	/// <summary>
	/// The English phrases, read from Resources/Cysariopali/Strings_en on first use; a phrase
	/// with no entry is returned as it is.
	/// </summary>
	public class stringTable_EN : MonoBehaviour {

		static System.Collections.Hashtable hashtable_EN;

		public static string getTranslated(string _phrase)
		{
	        return Lookup(ref hashtable_EN, "en", _phrase);
		}

		/// <summary>
		/// A language's table holds one "phrase=translation" a line.
		/// </summary>
		internal static string Lookup(ref System.Collections.Hashtable _table, string _lang, string _phrase)
		{
			if (_table == null)
			{
				_table = new System.Collections.Hashtable();
				foreach (string _line in Resources.Load<TextAsset>("Cysariopali/Strings_" + _lang).text.Split('\n'))
					if (_line.Contains("="))
						_table[_line.Substring(0, _line.IndexOf('='))] = _line.Substring(_line.IndexOf('=') + 1).Trim();
			}
			return (string)_table[_phrase] ?? _phrase;
		}
	}
}
