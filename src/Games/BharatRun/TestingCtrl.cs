/*
 * Loads the levels config from a TextAsset at Start and keeps it in a static field, so
 * GetConfigData can return its text from anywhere afterwards.
 */
using UI;
using UnityEngine;
using UnityEngine.Networking;

namespace Games.BharatRun
{
	public class TestingCtrl : MonoBehaviour
	{
		private void Start()
		{
			SetJsonData(levelDataJson);
		}

		public void SetJsonData(TextAsset textAsset)
		{
			staticTextAsset = textAsset;
			ConfigData.SetLevelsConfig(textAsset.text);
		}

		public static string GetConfigData()
		{
			return staticTextAsset.text;
		}

		public TextAsset levelDataJson;

		private static TextAsset staticTextAsset;
	}
}
