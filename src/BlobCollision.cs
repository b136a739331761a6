/*
 * On a 2D hit with relative speed above 1, plays Collide and, when wobbleRotationRange is
 * positive, tilts Z randomly within ±range.
 */
using System;
using UnityEngine;

public class BlobCollision : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.relativeVelocity.magnitude > 1f)
		{
			base.GetComponent<Animator>().Play("Collide");
			if (this.wobbleRotationRange > 0f)
			{
				base.transform.localEulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(-this.wobbleRotationRange, this.wobbleRotationRange));
			}
		}
	}

	public float wobbleRotationRange;
}
