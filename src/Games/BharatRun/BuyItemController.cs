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
			LoadDataNow();
		}

		/// <summary>
		/// Public, so it can be called again outside Start. Shows how many of the item are owned
		/// (codeItem as Mainmenu.price: 0 speed, 1 magnet).
		/// </summary>
		public void LoadDataNow()
		{
			textTotal.text = PlayerPrefs.GetInt(codeItem == 0 ? "TotalJump" : "TotalMagnet").ToString();
		}

		public int codeItem;

		public Text textTotal;
	}
}
