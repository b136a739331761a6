using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// The Italian phrases (see stringTable_EN).
	/// </summary>
	public class stringTable_IN : MonoBehaviour {

		static Hashtable hashtable_IN;

		public static string getTranslated(string _phrase)
		{
	        return stringTable_EN.Lookup(ref hashtable_IN, "it", _phrase);
		}
	}
}
