/*
 * Static gun kinds, the selected car and a Vector3 distance helper.
 */
using UnityEngine;

public static class UT
{
	public enum GUN
	{
		Revolver,
		Rocket,
		Sniper
	}

	public static int SelectedCar;

	public static float CountDistance(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b);
	}
}
