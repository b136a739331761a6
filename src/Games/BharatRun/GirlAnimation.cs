/*
 * Drives an intro sequence. Start hides the canvas and turns the camera cm off while the character
 * group plays its running animation. Playanvas later sets the "Play" animation and, half a second
 * on, swaps the characters out for the canvas.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TALMEMEX_UI;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Games.BharatRun
{
	public class GirlAnimation : MonoBehaviour
	{
		public Animator anim;

		public GameObject obj;

		public float durationnext;

		public GameObject canvas;

		public Camera cm;

		public GameObject chars;

		public Renderer teen;

		public Animator canplay;

		public GameObject[] character;

		public GameObject candisable;

		public GameObject playcharacter;

		public GameObject playmain;

		public GameObject chatracters;

		public static bool IsReady;

		private void Start()
		{
			// Static, so other scripts can read it without a reference to this component.
			GirlAnimation.IsReady = true;
			this.canvas.SetActive(false);
			this.cm.enabled = false;
			this.chars.SetActive(true);
			this.teen.enabled = true;
			this.canplay.SetBool("run", true);
		}

		public void Playanvas()
		{
			base.StartCoroutine(this.StartWait());
		}

		private IEnumerator StartWait()
		{
			this.anim.SetBool("Play", true);
			// Scaled time, so the swap waits longer if Time.timeScale is lowered.
			yield return new WaitForSeconds(0.5f);
			this.chars.SetActive(false);
			this.canvas.SetActive(true);
			yield break;
		}
	}
}
