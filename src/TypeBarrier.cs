using UnityEngine;

// Token: 0x02000049 RID: 73
public enum TypeFalling
{
	// Token: 0x04000196 RID: 406
	front,
	// Token: 0x04000197 RID: 407
	back,
	// Token: 0x04000198 RID: 408
	backScene,
	// Token: 0x04000199 RID: 409
	policeCatch
}

// Token: 0x02000048 RID: 72
public enum TypeBarrier
{
	// Token: 0x04000191 RID: 401
	normal,
	// Token: 0x04000192 RID: 402
	alwaysFall,
	// Token: 0x04000193 RID: 403
	neverFall,
	// Token: 0x04000194 RID: 404
	slowSpeed
}
