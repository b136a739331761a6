using UnityEngine;

// Token: 0x0200005F RID: 95
public class ItemBonusInformation : MonoBehaviour
{
	// Token: 0x040001FC RID: 508
	public int codeItem;

	// Token: 0x040001FD RID: 509
	public int indexInfo;

	// Token: 0x040001FE RID: 510
	public Vector2 valueItem;
}
