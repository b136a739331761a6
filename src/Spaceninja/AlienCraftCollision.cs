using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

namespace Spaceninja
{
	public class AlienCraftCollision : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] damageStateSprites;
		private int currentDamageState;
		[SerializeField]
		private GameObject brokenAlienCraftPrefab;
		/// <summary>
		/// Position from the last frame, so speed can be taken from the movement between frames.
		/// </summary>
		private Vector3 previousPosition;
		/// <summary>
		/// Speed compared against a collision's speed to decide whether the craft breaks.
		/// </summary>
		public float breakSpeedThreshold;
		public int scoreImpact;
		public int hitsToDeath;
		public int lifeImpactOnSmashing;
		private SpriteRenderer spriteRenderer;
		private AudioSource audioSource;
		public AudioClip collisionSound;
		private void Start()
		{
		}
		private void Update()
		{
		}
		private void OnCollisionEnter2D(Collision2D collision)
		{
		}
		/// <summary>
		/// Takes the impact speed so breaking can depend on how hard the hit was.
		/// </summary>
		private IEnumerator BreakAlienCraft(float collisionSpeed)
		{
			return null;
		}
		private IEnumerator DestroyGameobject()
		{
			return null;
		}
	}
}
