using UnityEngine;

namespace Daadi
{
    /// <summary>
    /// The look of a board point: its board position and its normal state.
    /// </summary>
    public class ButtonVisualState : MonoBehaviour
    {
        /// <summary>Set when a piece stands on the point, so the point is moved from, not pressed.</summary>
        public bool isControlledByMoving;

        public Vector2 position => transform.position;

        public void SetNormalState()
        {
            transform.localScale = Vector3.one;
            GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
}
