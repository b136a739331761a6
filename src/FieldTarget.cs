using UnityEngine;

// Token: 0x020000BA RID: 186
public enum FieldTarget
{
	// Token: 0x0400042E RID: 1070
	Score,
	// Token: 0x0400042F RID: 1071
	Timer,
	// Token: 0x04000430 RID: 1072
	Jelly
}
