using UnityEngine;

public class HumanMovement : MonoBehaviour
{   
    public float verticalSpeed;
    public float horizontalSpeed;
    private int initialHorizontalDirection;
    

    private void Start()
    {

    }

    void Update()
    {
        
    }
    /// <summary>
    /// Always returns false, so nothing is ever reported out of bounds.
    /// </summary>
    bool IsOutOfBoundsBottom()
    {
        bool isOutOfBounds = false;
        return isOutOfBounds;
    }

    bool IsOutOfBoundsLeft()
    {
        bool isOutOfBoundsLeft = false;
        return isOutOfBoundsLeft;
    }

    bool IsOutOfBoundsRight()
    {
        bool isOutOfBoundsRight = false;
        return isOutOfBoundsRight;
    }
}
