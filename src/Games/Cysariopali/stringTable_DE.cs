using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// The German phrases (see stringTable_EN).
	/// </summary>
	public class stringTable_DE : MonoBehaviour { 

		static Hashtable hashtable_DE;

		public static string getTranslated(string _phrase)
		{		
	        return stringTable_EN.Lookup(ref hashtable_DE, "de", _phrase);
		}
	}
}
