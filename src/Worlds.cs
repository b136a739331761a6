using UnityEngine;

// Token: 0x0200002C RID: 44
public enum Worlds
{
	// Token: 0x040000F6 RID: 246
	world1,
	// Token: 0x040000F7 RID: 247
	world2
}
