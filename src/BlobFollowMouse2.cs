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
		// Release is polled here so the blob snaps back even if OnMouseUp never fires.
		if (this.isDragging && Input.GetMouseButtonUp(0))
		{
			this.isDragging = false;
			this.SnapToClickPoint();
		}
		if (this.isDragging)
		{
			this.circleCollider.enabled = true;
			Vector3 vector = global::BlobFollowMouse2.inputPos + this.offset;
			Vector3 vector2 = vector - base.transform.position;
			base.transform.position = vector;
			// The scale and clamp only orient the trail. For example, a 0.01 move becomes 10, and
			// larger moves cap at 40.
			vector2 *= 1000f;
			vector2.x = Mathf.Clamp(vector2.x, -40f, 40f);
			vector2.y = Mathf.Clamp(vector2.y, -40f, 40f);
			this.blobTrailParticleSystem.transform.rotation = Quaternion.FromToRotation(Vector3.right, vector2);
			GameObject.Find("MoveBg").GetComponent<SpriteScroller>().MoveForce = new Vector2(vector2.y * global::BlobFollowMouse2.forceMultY, -1f * vector2.x * global::BlobFollowMouse2.forceMultX);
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
		Vector3 vector = Input.mousePosition;
		// One touch gives the point; otherwise the mouse, which Unity moves with the touch.
		if (Input.touchSupported && Input.touchCount == 1)
		{
			vector = Input.GetTouch(0).position;
		}
		Vector3 vector2 = vector;
		// Negating the camera z measures depth to the z=0 plane. For example, a camera at -10
		// gives 10.
		vector2.z = Camera.main.transform.position.z * -1f;
		Vector3 vector3 = Camera.main.ScreenToWorldPoint(vector2);
		Vector3 vector4 = Camera.main.orthographicSize * Vector3.up;
		// Y is kept one unit inside the view. For example, size 5 with the camera at y 0 gives -4
		// to 4.
		Vector3 vector5 = Camera.main.transform.position - vector4 + Vector3.up;
		Vector3 vector6 = Camera.main.transform.position + vector4 + Vector3.down;
		Vector3 vector7 = vector3;
		vector7.y = Mathf.Clamp(vector7.y, vector5.y, vector6.y);
		return vector7;
	}

	private void SnapToClickPoint()
	{
		Vector3 vector = global::BlobFollowMouse2.clickPosition;
		vector -= base.transform.position;
		// Same trail orientation as dragging, with larger scale and clamp.
		vector *= 10000f;
		vector.x = Mathf.Clamp(vector.x, -2000f, 2000f);
		vector.y = Mathf.Clamp(vector.y, -2000f, 2000f);
		this.blobTrailParticleSystem.transform.rotation = Quaternion.FromToRotation(Vector3.right, vector);
		this.circleCollider.enabled = false;
		this.DisableAfterWaiting(0.1f);
		GameObject.Find("MoveBg").GetComponent<SpriteScroller>().MoveForce = new Vector2(0f, 0f);
	}

	static BlobFollowMouse2()
	{
		// Runs once, when the class is first used.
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
