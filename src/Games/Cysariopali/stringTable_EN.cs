using UnityEngine;

namespace Games.Cysariopali
{
	/// <summary>
	/// Returns every phrase as it is given; the hashtable is not read.
	/// </summary>
	public class stringTable_EN : MonoBehaviour {

		static System.Collections.Hashtable hashtable_EN;

		public static string getTranslated(string _phrase)
		{
	        return _phrase;
		}
	}
}
