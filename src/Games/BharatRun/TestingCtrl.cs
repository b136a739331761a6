using UI;
using UnityEngine;
using UnityEngine.Networking;

namespace Games.BharatRun
{
	public class TestingCtrl : MonoBehaviour
	{
		private void Start()
		{
		}

		public void SetJsonData(TextAsset textAsset)
		{
		}

		public static string GetConfigData()
		{
			return null;
		}

		public TextAsset levelDataJson;

		/// <summary>
		/// Kept static because the static GetConfigData cannot read instance fields.
		/// </summary>
		private static TextAsset staticTextAsset;
	}
}
