/*
 * Spins the object about Z by rotationSpeed degrees per second.
 */
using UnityEngine;

public class BlobRotator : MonoBehaviour
{
	private void Update()
	{
		base.transform.Rotate(Vector3.forward, this.rotationSpeed * Time.deltaTime);
	}

	public float rotationSpeed;
}
