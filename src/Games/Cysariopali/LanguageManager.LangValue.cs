using UnityEngine;

namespace Games.Cysariopali
{
	public partial class LanguageManager
	{
		/// <summary>
		/// The chosen language, kept in PlayerPrefs: 1 en (the default), 2 es, 3 it, 4 br, 5 in.
		/// </summary>
		public static int LangValue => PlayerPrefs.GetInt("LangValue", 1);
	}
}
