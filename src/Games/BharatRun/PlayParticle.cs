/*
 * Routes sound requests to GamePlayController: coin sounds go through PlayingCoins, and everything
 * else through PlaySound with this object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Games.BharatRun
{
	public class PlayParticle : MonoBehaviour
	{
		public AudioClip audioPlay;

		public bool IsPlay()
		{
			// True only when a clip is assigned and the controller reports sound on.
			return this.audioPlay && GamePlayController.instance.IsSoundOn();
		}

		public void Play(bool isCoins = false)
		{
			if (!GamePlayController.instance)
			{
				return;
			}
			if (isCoins)
			{
				GamePlayController.instance.PlayingCoins();
			}
			else
			{
				GamePlayController.instance.PlaySound(base.gameObject);
			}
		}
	}
}
