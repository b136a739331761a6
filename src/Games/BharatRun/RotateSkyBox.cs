/*
 * Each frame, sets the material's _Rotation to elapsed time times speed; for example, it reaches
 * 20 at 10 seconds with speed 2.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Games.BharatRun
{
	public class RotateSkyBox : MonoBehaviour
	{
		public Material myMatSky;

		public float speed;

		private void Update()
		{
			this.myMatSky.SetFloat("_Rotation", Time.time * this.speed);
		}
	}
}
