/*
 * The last awakened car publishes its grounding and speed statically.
 */
using UnityEngine;

public class CarMotor : MonoBehaviour
{
	public static CarMotor instance;

	public bool isgrounded;

	public float vehicleSpeed;

	private void Awake()
	{
		CarMotor.instance = this;
	}
}
