using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// The Indonesian phrases (see stringTable_EN).
	/// </summary>
	public class stringTable_IND : MonoBehaviour {

		static Hashtable hashtable_IND;

		public static string getTranslated(string _phrase)
		{
	        return stringTable_EN.Lookup(ref hashtable_IND, "in", _phrase);
		}
	}
}
