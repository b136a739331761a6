using UnityEngine;

public class RotateClockwise : MonoBehaviour
{
    public float rotationSpeed = 50f;  // Speed of rotation
    public float throbbingSpeed = 2f;  // Speed of throbbing
    public float throbbingScale = 0.1f;  // Maximum scale factor for throbbing effect
    private Vector3 initialScale;  // Initial scale of the gameobject

    private void Start()
    {
        // Store the initial scale of the text
        initialScale = transform.localScale;
    }

    private void Update()
    {
        // Rotate the text clockwise
        transform.Rotate(Vector3.forward, -rotationSpeed * Time.deltaTime);

        // Calculate the throbbing scale factor based on time
        float scaleFactor = 1f + Mathf.Sin(Time.time * throbbingSpeed) * throbbingScale;

        // Apply the throbbing scale to the initial scale
        transform.localScale = initialScale * scaleFactor;
    }
}
