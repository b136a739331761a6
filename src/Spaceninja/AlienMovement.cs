using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Games;
using Games.Cysariopali;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Spaceninja
{
	public class AlienMovement : MonoBehaviour
	{
		/// <summary>
		/// Speeds are per-craft values, matching the per-type speeds in AlienSpawner.
		/// </summary>
		public float verticalSpeed;
		public float horizontalSpeed;
		/// <summary>
		/// Sign of the starting sideways drift.
		/// </summary>
		private int initialHorizontalDirection;
		public int lifeImpactOnLanding;
		private CircleCollider2D alienCollider;
		private void Start()
		{
		}
		private void Update()
		{
		}
		/// <summary>
		/// Landing path, where lifeImpactOnLanding applies.
		/// </summary>
		private IEnumerator ReachedBottom()
		{
			return null;
		}
		/// <summary>
		/// Each edge is checked separately so bottom, left and right can be handled differently.
		/// </summary>
		private bool IsOutOfBoundsBottom()
		{
			return default(bool);
		}
		private bool IsOutOfBoundsLeft()
		{
			return default(bool);
		}
		private bool IsOutOfBoundsRight()
		{
			return default(bool);
		}
	}
}
