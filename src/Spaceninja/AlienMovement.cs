/*
 * Moves an alien down at a steady speed and sideways in a direction picked at random. It turns
 * back when it passes either side of the camera view. Once it drops below the bottom of the view,
 * it stops moving, reports a landing to ScoreManager, and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
	public class AlienMovement : MonoBehaviour
	{
		public float verticalSpeed;
		public float horizontalSpeed;
		private int initialHorizontalDirection;
		public int lifeImpactOnLanding;
		private CircleCollider2D alienCollider;
		private void Start()
		{
			alienCollider = GetComponent<CircleCollider2D>();
			// The integer Random.Range(0, 2) yields 0 or 1, so each direction is equally likely.
			initialHorizontalDirection = Random.Range(0, 2) == 0 ? -1 : 1;
		}
		private void Update()
		{
			// Example: horizontalSpeed 2, verticalSpeed 1, direction -1 and a frame of 0.5 s move
			// it by (-1, -0.5).
			transform.position += new Vector3(horizontalSpeed * initialHorizontalDirection, -verticalSpeed, 0f) * Time.deltaTime;
			// Bounces back in from either side edge.
			if (IsOutOfBoundsLeft())
				initialHorizontalDirection = 1;
			if (IsOutOfBoundsRight())
				initialHorizontalDirection = -1;
			if (IsOutOfBoundsBottom())
			{
				// Disabling this component stops Update, so the landing coroutine starts only
				// once, while the already started coroutine keeps running.
				enabled = false;
				StartCoroutine(ReachedBottom());
			}
		}
		private IEnumerator ReachedBottom()
		{
			// Landed: it can no longer be smashed, it fills the earth meter and goes.
			alienCollider.enabled = false;
			ScoreManager.Instance.AliensOnEarth(1);
			if (lifeImpactOnLanding > 0)
				ScoreManager.Instance.UpdateLife(lifeImpactOnLanding);
			yield return null;
			Destroy(gameObject);
		}
		private bool IsOutOfBoundsBottom()
		{
			// Viewport (0, 0) maps to the bottom-left corner of the main camera's view.
			return transform.position.y < Camera.main.ViewportToWorldPoint(Vector3.zero).y;
		}
		private bool IsOutOfBoundsLeft()
		{
			return transform.position.x < Camera.main.ViewportToWorldPoint(Vector3.zero).x;
		}
		private bool IsOutOfBoundsRight()
		{
			// Viewport (1, 1) maps to the top-right corner, which gives the right edge.
			return transform.position.x > Camera.main.ViewportToWorldPoint(Vector3.one).x;
		}
	}
}
