/*
 * Breaks an alien craft after enough hard hits. Update stores the position each frame, and the
 * collision handler uses it to estimate the craft's own velocity. A hit faster than
 * breakSpeedThreshold raises the damage state and swaps the sprite. At hitsToDeath, a coroutine
 * spawns the broken prefab, applies score and life changes, and destroys the craft a frame later.
 */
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
		/// <summary>
		/// Counts hard hits and indexes damageStateSprites; it starts at 0 and is raised before
		/// use, so the first hard hit shows sprite 1.
		/// </summary>
		private int currentDamageState;
		[SerializeField]
		private GameObject brokenAlienCraftPrefab;
		private Vector3 previousPosition;
		public float breakSpeedThreshold;
		public int scoreImpact;
		public int hitsToDeath;
		public int lifeImpactOnSmashing;
		private SpriteRenderer spriteRenderer;
		private AudioSource audioSource;
		public AudioClip collisionSound;
		private void Start()
		{
			spriteRenderer = GetComponent<SpriteRenderer>();
			audioSource = GetComponent<AudioSource>();
			previousPosition = transform.position;
		}
		private void Update()
		{
			previousPosition = transform.position;
		}
		private void OnCollisionEnter2D(Collision2D collision)
		{
			// The hit's speed: the other body's velocity against this craft's own movement.
			Vector2 ownVelocity = (transform.position - previousPosition) / Time.deltaTime;
			// Example: relativeVelocity (3, 4) with the craft standing still gives a speed of 5,
			// which breaks it when breakSpeedThreshold is 4.
			float collisionSpeed = (collision.relativeVelocity - ownVelocity).magnitude;
			// The sound plays on every contact, soft ones included, before the speed check.
			audioSource.PlayOneShot(collisionSound);
			if (collisionSpeed <= breakSpeedThreshold)
				return;
			currentDamageState++;
			// If hitsToDeath exceeds the sprite count, the hits past the last sprite leave the
			// last sprite showing.
			if (currentDamageState < damageStateSprites.Length)
				spriteRenderer.sprite = damageStateSprites[currentDamageState];
			// Equality fires once, e.g. on the third hard hit when hitsToDeath is 3.
			if (currentDamageState == hitsToDeath)
				StartCoroutine(BreakAlienCraft(collisionSpeed));
		}
		private IEnumerator BreakAlienCraft(float collisionSpeed)
		{
			// Disabling the collider first stops later contacts from starting the break again.
			GetComponent<Collider2D>().enabled = false;
			Instantiate(brokenAlienCraftPrefab, transform.position, Quaternion.identity);
			ScoreManager.Instance.UpdateScore(scoreImpact);
			// Only a positive lifeImpactOnSmashing is sent on.
			if (lifeImpactOnSmashing > 0)
				ScoreManager.Instance.UpdateLife(lifeImpactOnSmashing);
			yield return DestroyGameobject();
		}
		private IEnumerator DestroyGameobject()
		{
			// Waits one frame before destroying the object.
			yield return null;
			Destroy(gameObject);
		}
	}
}
