/*
 * Moves the blob with the pointer while dragging and steers the trail particles and the MoveBg
 * scroller's MoveForce from each frame's movement. Update stores a camera-clamped pointer position
 * in the static inputPos every frame; while isDragging, the blob jumps to inputPos plus offset,
 * its collider is on, and the scaled, clamped step sets the trail rotation and MoveForce. A
 * release seen by Update or OnMouseUp clears isDragging and calls SnapToClickPoint, which aims the
 * trail at clickPosition, turns the collider off and zeroes MoveForce.
 */
using Stars;
using UnityEngine;

public partial class BlobFollowMouse2 : MonoBehaviour
{
	private void Start()
	{
		this.circleCollider = base.gameObject.GetComponent<CircleCollider2D>();
		this.audioSource = base.gameObject.GetComponent<AudioSource>();
		global::BlobFollowMouse2.inputPos = base.transform.position;
		global::BlobFollowMouse2.clickPosition = base.transform.position;
	}

	private void Update()
	{
		global::BlobFollowMouse2.inputPos = this.GetInputPosition();
		if (this.isDragging && Input.GetMouseButtonUp(0))
		{
			this.isDragging = false;
			this.SnapToClickPoint();
		}
		if (this.isDragging)
		{
			this.circleCollider.enabled = true;
			Vector3 targetPosition = global::BlobFollowMouse2.inputPos + this.offset;
			Vector3 dragDelta = targetPosition - base.transform.position;
			base.transform.position = targetPosition;
			// Scaling by 1000 and clamping to ±40 turns tiny per-frame steps into a bounded
			// vector, so a 0.01 shift gives 10 and a 0.1 shift is capped at 40.
			dragDelta *= 1000f;
			dragDelta.x = Mathf.Clamp(dragDelta.x, -40f, 40f);
			dragDelta.y = Mathf.Clamp(dragDelta.y, -40f, 40f);
			this.blobTrailParticleSystem.transform.rotation = Quaternion.FromToRotation(Vector3.right, dragDelta);
			// Axes are swapped: vertical drag drives MoveForce.x and horizontal drag drives a
			// negated y, each scaled by its static multiplier.
			GameObject.Find("MoveBg").GetComponent<SpriteScroller>().MoveForce = new Vector2(dragDelta.y * global::BlobFollowMouse2.forceMultY, -1f * dragDelta.x * global::BlobFollowMouse2.forceMultX);
		}
	}

	private void OnMouseUp()
	{
		if (this.isDragging)
		{
			this.isDragging = false;
			this.SnapToClickPoint();
		}
	}

	private Vector3 GetInputPosition()
	{
		Vector3 screenPosition = Input.mousePosition;
		// One touch gives the point; otherwise the mouse, which Unity moves with the touch.
		if (Input.touchSupported && Input.touchCount == 1)
		{
			screenPosition = Input.GetTouch(0).position;
		}
		Vector3 screenPoint = screenPosition;
		screenPoint.z = Camera.main.transform.position.z * -1f;
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPoint);
		Vector3 halfHeight = Camera.main.orthographicSize * Vector3.up;
		// These limits sit one unit inside the view's top and bottom edges; x is not clamped.
		Vector3 lowestPosition = Camera.main.transform.position - halfHeight + Vector3.up;
		Vector3 highestPosition = Camera.main.transform.position + halfHeight + Vector3.down;
		Vector3 clampedPosition = worldPosition;
		clampedPosition.y = Mathf.Clamp(clampedPosition.y, lowestPosition.y, highestPosition.y);
		return clampedPosition;
	}

	private void SnapToClickPoint()
	{
		Vector3 toClickPoint = global::BlobFollowMouse2.clickPosition;
		toClickPoint -= base.transform.position;
		toClickPoint *= 10000f;
		toClickPoint.x = Mathf.Clamp(toClickPoint.x, -2000f, 2000f);
		toClickPoint.y = Mathf.Clamp(toClickPoint.y, -2000f, 2000f);
		this.blobTrailParticleSystem.transform.rotation = Quaternion.FromToRotation(Vector3.right, toClickPoint);
		this.circleCollider.enabled = false;
		this.DisableAfterWaiting(0.1f);
		GameObject.Find("MoveBg").GetComponent<SpriteScroller>().MoveForce = new Vector2(0f, 0f);
	}

	static BlobFollowMouse2()
	{
		// The frame rate is set once, from the Config FPS definition, before any instance runs.
		Application.targetFrameRate = global::DefitionManager.GetInt("Config", "FPS");
	}

	private bool isDragging;

	private Vector3 offset;

	public GameObject blobTrailParticleSystem;

	private static Vector3 inputPos;

	private static Vector3 clickPosition;

	private CircleCollider2D circleCollider;

	private AudioSource audioSource;
}
