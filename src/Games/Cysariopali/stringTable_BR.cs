using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// The Brazilian Portuguese phrases (see stringTable_EN).
	/// </summary>
	public class stringTable_BR : MonoBehaviour {

		static Hashtable hashtable_BR;

		public static string getTranslated(string _phrase)
		{
	        return stringTable_EN.Lookup(ref hashtable_BR, "br", _phrase);
		}
	}
}
