using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spaceninja
{
	public class HumanCraftCollision : MonoBehaviour
	{
		/// <summary>
		/// Static reference shared by all instances; the last one to set it wins.
		/// </summary>
		public static HumanCraftCollision humanCraftCollision;
		[SerializeField]
		private GameObject brokenHumanCraftPrefab;
		private Vector3 previousPosition;
		public float breakSpeedThreshold;
		public int scoreImpact;
		/// <summary>
		/// Identifies which human craft this is.
		/// </summary>
		public int HumanId;
		public int lifeImpactOnSmashing;
		private AudioSource audioSource;
		public AudioClip collisionSound;
		private void Start()
		{
		}
		private void Update()
		{
		}
		/// <summary>
		/// Public, unlike the alien version, so other code can call it.
		/// </summary>
		public void OnCollisionEnter2D(Collision2D collision)
		{
		}
		private IEnumerator BreakHumanCraft(float collisionSpeed)
		{
			return null;
		}
		private IEnumerator DestroyGameobject()
		{
			return null;
		}
	}
}
