using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000088 RID: 136
[Serializable]
public class Adjacency
{
	// Token: 0x04000326 RID: 806
	public GameObject point;

	// Token: 0x04000327 RID: 807
	public List<GameObject> adjacentPoints;
}

// Token: 0x02000017 RID: 23
[Serializable]
public class AzureOCRLine
{
	// Token: 0x0400007E RID: 126
	public string boundingBox;

	// Token: 0x0400007F RID: 127
	public AzureOCRWord[] words;
}

// Token: 0x02000016 RID: 22
[Serializable]
public class AzureOCRRegion
{
	// Token: 0x0400007C RID: 124
	public string boundingBox;

	// Token: 0x0400007D RID: 125
	public AzureOCRLine[] lines;
}

// Token: 0x02000015 RID: 21
[Serializable]
public class AzureOCRResponse
{
	// Token: 0x04000078 RID: 120
	public string language;

	// Token: 0x04000079 RID: 121
	public decimal textAngle;

	// Token: 0x0400007A RID: 122
	public string orientation;

	// Token: 0x0400007B RID: 123
	public AzureOCRRegion[] regions;
}

// Token: 0x02000018 RID: 24
[Serializable]
public class AzureOCRWord
{
	// Token: 0x04000080 RID: 128
	public string boundingBox;

	// Token: 0x04000081 RID: 129
	public string text;
}
