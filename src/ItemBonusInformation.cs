using UnityEngine;

public class ItemBonusInformation : MonoBehaviour
{
	public int codeItem;

	public int indexInfo;

	public Vector2 valueItem;
}
