using UnityEngine;
using TMPro;

public class Enums : MonoBehaviour
{
	public enum ModelType
	{
		I,
		L_R,
		L_L,
		T
	}

	public enum Direction
	{
		UpDir = 0,
		RightDir = 90,
		DownDir = 180,
		LeftDir = 270,
		// No reference offset leads to the cell.
		Performing_dir
	}
}
