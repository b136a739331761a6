using UI;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Games.BharatRun
{
	public class BuyItemController : MonoBehaviour
	{
		private void Start()
		{
		}

		/// <summary>
		/// Public, so it can be called again outside Start.
		/// </summary>
		public void LoadDataNow()
		{
		}

		public int codeItem;

		public Text textTotal;
	}
}
