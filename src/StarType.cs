using DG.Tweening;
using UnityEngine;

// Token: 0x020000FA RID: 250
public enum StarType
{
	// Token: 0x04000549 RID: 1353
	First,
	// Token: 0x0400054A RID: 1354
	Second,
	// Token: 0x0400054B RID: 1355
	Third
}
