using System.Runtime.CompilerServices;
using UnityEngine;

namespace Tambola.PlatformCommunication
{
	/// <summary>
	/// Entry point for messages from the platform, reached through IReceivedMsgCtrl.
	/// </summary>
	public class ReceivedMsgCtrl : IReceivedMsgCtrl
	{
		/// <summary>
		/// dataType tells which kind of payload the data string carries.
		/// </summary>
		public void HandleReceviedMsg(int dataType, string data)
		{
		}
	}
}
