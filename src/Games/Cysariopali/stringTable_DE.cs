using UnityEngine;
using System.Collections;

namespace Games.Cysariopali
{
	/// <summary>
	/// Returns every phrase as it is given; the hashtable is not read.
	/// </summary>
	public class stringTable_DE : MonoBehaviour { 

		static Hashtable hashtable_DE;

		public static string getTranslated(string _phrase)
		{		
	        return _phrase;
		}
	}
}
