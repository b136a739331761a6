/*
 * Breaks a human craft on a single hard hit. Update stores the position each frame so the
 * collision handler can estimate the craft's own velocity and compare the hit's speed with
 * breakSpeedThreshold. Breaking disables the collider, spawns the broken prefab, applies the score
 * and life changes through ScoreManager, and destroys the object a frame later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spaceninja
{
	public class HumanCraftCollision : MonoBehaviour
	{
		/// <summary>
		/// Each instance's Start overwrites this field, so with several humans it holds whichever
		/// started last.
		/// </summary>
		public static HumanCraftCollision humanCraftCollision;
		[SerializeField]
		private GameObject brokenHumanCraftPrefab;
		private Vector3 previousPosition;
		public float breakSpeedThreshold;
		public int scoreImpact;
		public int HumanId;
		public int lifeImpactOnSmashing;
		private AudioSource audioSource;
		public AudioClip collisionSound;
		private void Start()
		{
			humanCraftCollision = this;
			audioSource = GetComponent<AudioSource>();
			previousPosition = transform.position;
		}
		private void Update()
		{
			previousPosition = transform.position;
		}
		public void OnCollisionEnter2D(Collision2D collision)
		{
			// The hit's speed: the other body's velocity against this craft's own movement.
			Vector2 ownVelocity = (transform.position - previousPosition) / Time.deltaTime;
			// Example: relativeVelocity (6, 8) with the craft standing still gives a speed of 10.
			float collisionSpeed = (collision.relativeVelocity - ownVelocity).magnitude;
			audioSource.PlayOneShot(collisionSound);
			// There are no damage states, so one hit above the threshold is enough to break the
			// craft.
			if (collisionSpeed > breakSpeedThreshold)
				StartCoroutine(BreakHumanCraft(collisionSpeed));
		}
		/// <summary>
		/// Smashing a human is a penalty: scoreImpact is negative, and it may cost lives.
		/// </summary>
		private IEnumerator BreakHumanCraft(float collisionSpeed)
		{
			// Turning the collider off keeps a second contact from breaking the craft twice.
			GetComponent<Collider2D>().enabled = false;
			Instantiate(brokenHumanCraftPrefab, transform.position, Quaternion.identity);
			ScoreManager.Instance.UpdateScore(scoreImpact);
			// Only a positive value changes lives.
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
