using UnityEngine;

namespace Stars
{
	/// <summary>
	/// The background scroller ("MoveBg"); the blob drag sets its force.
	/// </summary>
	public class SpriteScroller : MonoBehaviour
	{
		public Vector2 MoveForce;
	}
}
