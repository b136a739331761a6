using System.Collections;
using UnityEngine;

public partial class BlobFollowMouse2
{
	public static float forceMultX = 1f;

	public static float forceMultY = 1f;

	private void OnMouseDown()
	{
		this.isDragging = true;
		this.offset = base.transform.position - this.GetInputPosition();
		this.blobTrailParticleSystem.SetActive(true);
	}

	/// <summary>
	/// After the wait, the blob is back on the click point, the trail is hidden and the
	/// blob takes a new drag.
	/// </summary>
	private void DisableAfterWaiting(float seconds)
	{
		base.StartCoroutine(this.SnapBack(seconds));
	}

	private IEnumerator SnapBack(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		base.transform.position = global::BlobFollowMouse2.clickPosition;
		this.blobTrailParticleSystem.SetActive(false);
		this.circleCollider.enabled = true;
	}
}
