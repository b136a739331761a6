using UnityEngine;

// Token: 0x020000BB RID: 187
public enum Powerup
{
	// Token: 0x04000432 RID: 1074
	SimpleBomb,
	// Token: 0x04000433 RID: 1075
	CrossBomb,
	// Token: 0x04000434 RID: 1076
	ColorBomb,
	// Token: 0x04000435 RID: 1077
	SimpleChip
}
