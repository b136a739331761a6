using UnityEngine;

/// <summary>
/// A chip on a board slot (SlotForChip holds it).
/// </summary>
public class Chip : MonoBehaviour
{
	public void Destroy(float delay, bool force)
	{
		UnityEngine.Object.Destroy(base.gameObject, delay);
	}
}
