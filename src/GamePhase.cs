using UnityEngine;

// Token: 0x0200008F RID: 143
public enum GamePhase
{
	// Token: 0x0400034D RID: 845
	Placing,
	// Token: 0x0400034E RID: 846
	Moving,
	// Token: 0x0400034F RID: 847
	Flying
}
