using UnityEngine;

// Token: 0x02000066 RID: 102
public enum PlayerStates
{
	// Token: 0x04000224 RID: 548
	PlayerAlive,
	// Token: 0x04000225 RID: 549
	PlayerDead,
	// Token: 0x04000226 RID: 550
	fly,
	// Token: 0x04000227 RID: 551
	powerJump,
	// Token: 0x04000228 RID: 552
	empty,
	// Token: 0x04000229 RID: 553
	Tutorial,
	// Token: 0x0400022A RID: 554
	Idle
}
