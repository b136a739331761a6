using System.Collections.Generic;
using UnityEngine;

// Token: 0x0200005A RID: 90
public interface IPool
{
	// Token: 0x06000173 RID: 371
	void InitializePool(List<GameObject> objects, int type);

	// Token: 0x06000174 RID: 372
	GameObject GetObject(int type);

	// Token: 0x06000175 RID: 373
	void ReturnToPool(GameObject go);
}
