using UnityEngine;
using TMPro;

// Token: 0x02000028 RID: 40
public class Enums : MonoBehaviour
{
	// Token: 0x02000029 RID: 41
	public enum ModelType
	{
		// Token: 0x040000EA RID: 234
		I,
		// Token: 0x040000EB RID: 235
		L_R,
		// Token: 0x040000EC RID: 236
		L_L,
		// Token: 0x040000ED RID: 237
		T
	}

	// Token: 0x0200002A RID: 42
	public enum Direction
	{
		// Token: 0x040000EF RID: 239
		UpDir = 0,
		// Token: 0x040000F0 RID: 240
		RightDir = 90,
		// Token: 0x040000F1 RID: 241
		DownDir = 180,
		// Token: 0x040000F2 RID: 242
		LeftDir = 270,
		// No reference offset leads to the cell.
		Performing_dir
	}
}
