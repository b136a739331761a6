using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// The Spanish phrases (see stringTable_EN).
	/// </summary>
	public class stringTable_ES : MonoBehaviour {

		static Hashtable hashtable_ES;

		public static string getTranslated(string _phrase)
		{
	        return stringTable_EN.Lookup(ref hashtable_ES, "es", _phrase);
		}
	}
}
