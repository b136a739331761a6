/*
 * Moves its object down and sideways each frame, at speeds set from outside, starting in a random
 * horizontal direction. It turns back on reaching the left or right edge of the main camera's view
 * and destroys itself once it falls below the bottom edge.
 */
using UnityEngine;

public class HumanMovement : MonoBehaviour
{   
    public float verticalSpeed;
    public float horizontalSpeed;
    private int initialHorizontalDirection;
    

    private void Start()
    {
        // The integer Range(0, 2) returns 0 or 1, so the direction is -1 or 1 with even odds.
        initialHorizontalDirection = Random.Range(0, 2) == 0 ? -1 : 1;
    }

    void Update()
    {
        // Scaling by deltaTime makes both speeds units per second, and the negated vertical term
        // moves the object down.
        transform.position += new Vector3(horizontalSpeed * initialHorizontalDirection, -verticalSpeed, 0f) * Time.deltaTime;
        // Bounces back in from either side edge, and leaves at the bottom.
        if (IsOutOfBoundsLeft())
            initialHorizontalDirection = 1;
        if (IsOutOfBoundsRight())
            initialHorizontalDirection = -1;
        if (IsOutOfBoundsBottom())
            Destroy(gameObject);
    }
    /// <summary>
    /// Edges are those of the main camera's view.
    /// </summary>
    bool IsOutOfBoundsBottom()
    {
        bool isOutOfBounds = transform.position.y < Camera.main.ViewportToWorldPoint(Vector3.zero).y;
        return isOutOfBounds;
    }

    bool IsOutOfBoundsLeft()
    {
        bool isOutOfBoundsLeft = transform.position.x < Camera.main.ViewportToWorldPoint(Vector3.zero).x;
        return isOutOfBoundsLeft;
    }

    bool IsOutOfBoundsRight()
    {
        bool isOutOfBoundsRight = transform.position.x > Camera.main.ViewportToWorldPoint(Vector3.one).x;
        return isOutOfBoundsRight;
    }
}
