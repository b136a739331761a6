using UnityEngine;

namespace Spaceninja
{
    /// <summary>
    /// The player's ship: while the screen is pressed it flies toward the finger at its speed, so
    /// its body's velocity is the speed it hits crafts with.
    /// </summary>
    public class SpaceShipController : MonoBehaviour
    {
        private float speed;

        public void SetSpaceShipSpeed(float speed)
        {
            this.speed = speed;
        }

        public void SetSpaceShipColor(Color color)
        {
            GetComponent<SpriteRenderer>().color = color;
        }

        private void Update()
        {
            Rigidbody2D body = GetComponent<Rigidbody2D>();
            if (!Input.GetMouseButton(0))
            {
                body.velocity = Vector2.zero;
                return;
            }
            Vector2 toPointer = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
            body.velocity = (Vector2)Vector3.ClampMagnitude(toPointer, speed * Time.deltaTime) / Time.deltaTime;
        }
    }
}
