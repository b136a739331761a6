using UnityEngine;

// Token: 0x02000056 RID: 86
public enum BuildingSize
{
	// Token: 0x040001D9 RID: 473
	Small,
	// Token: 0x040001DA RID: 474
	Medium,
	// Token: 0x040001DB RID: 475
	Large
}

// Token: 0x02000057 RID: 87
public enum BuildingRarity
{
	// Token: 0x040001DD RID: 477
	Common,
	// Token: 0x040001DE RID: 478
	Rare,
	// Token: 0x040001DF RID: 479
	Epic,
	// Token: 0x040001E0 RID: 480
	Legendary
}
