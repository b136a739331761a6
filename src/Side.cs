using UnityEngine;

// Token: 0x0200011A RID: 282
public enum Side
{
	// Token: 0x040005D3 RID: 1491
	Null,
	// Token: 0x040005D4 RID: 1492
	Top,
	// Token: 0x040005D5 RID: 1493
	Bottom,
	// Token: 0x040005D6 RID: 1494
	Right,
	// Token: 0x040005D7 RID: 1495
	Left,
	// Token: 0x040005D8 RID: 1496
	TopRight,
	// Token: 0x040005D9 RID: 1497
	TopLeft,
	// Token: 0x040005DA RID: 1498
	BottomRight,
	// Token: 0x040005DB RID: 1499
	BottomLeft
}
