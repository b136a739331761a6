/*
 * Spins the object 30 degrees about its up axis each frame and derives revolSpeed from the time
 * since lastRevolTime, forcing it to zero after zeroSpeedTime.
 */
using UnityEngine;

public class TestOnly : MonoBehaviour
{

	public float lastRevolTime;
	public float revolSpeed;
	public float zeroSpeedThreshold;
	public float zeroSpeedTime;
	private float timeSinceRevol;
	private float revolTime;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs before rpmhandler stamps lastRevolTime with the current time, so it measures the
		// gap since the previous frame.
		speedcalculation ();
		rpmhandler ();	
	}

	void speedcalculation()
	{
		timeSinceRevol = Time.time - lastRevolTime;
		revolSpeed = zeroSpeedThreshold / timeSinceRevol;

		if (Time.time - lastRevolTime >= zeroSpeedTime)
		{
			revolSpeed = 0;
		}
	}

	void rpmhandler()
	{
		revolTime = Time.time - lastRevolTime;
		this.transform.Rotate (Vector3.up * 30);
		lastRevolTime = Time.time;
	}
}
