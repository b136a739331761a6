/*
 * A MonoBehaviour whose per-frame Update is empty, so it does nothing.
 */
using System.Runtime.CompilerServices;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
	public class AlienCraft : MonoBehaviour
	{
		private void Update()
		{
		}
	}
}
