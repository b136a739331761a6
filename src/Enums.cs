using UnityEngine;
using TMPro;

// Token: 0x02000028 RID: 40
public class Enums : MonoBehaviour
{
	// Token: 0x02000029 RID: 41
	public enum ModelType
	{
		// Token: 0x040000EA RID: 234
		I_Path,
		// Token: 0x040000EB RID: 235
		LR_Path,
		// Token: 0x040000EC RID: 236
		LL_Path,
		// Token: 0x040000ED RID: 237
		T_Path
	}

	// Token: 0x0200002A RID: 42
	public enum Direction
	{
		// Token: 0x040000EF RID: 239
		Forward = 0,
		// Token: 0x040000F0 RID: 240
		Right = 90,
		// Token: 0x040000F1 RID: 241
		Backward = 180,
		// Token: 0x040000F2 RID: 242
		Left = 270
	}
}
