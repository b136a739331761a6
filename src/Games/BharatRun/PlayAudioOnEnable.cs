/*
 * Asks GamePlayController to play this object's sound each time it is enabled, and skips this when
 * no controller exists.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Games.BharatRun
{
	public class PlayAudioOnEnable : MonoBehaviour
	{
		private void OnEnable()
		{
			if (GamePlayController.instance)
			{
				GamePlayController.instance.PlaySound(this.gameObject);
			}
		}
	}
}
