using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x0200009B RID: 155
public enum PointState
{
	// Token: 0x04000383 RID: 899
	Empty,
	// Token: 0x04000384 RID: 900
	PlayerOccupied,
	// Token: 0x04000385 RID: 901
	AIOccupied
}

// Token: 0x0200009A RID: 154
public enum PlayerType
{
	// Token: 0x04000380 RID: 896
	Player,
	// Token: 0x04000381 RID: 897
	Player2
}

// Token: 0x02000094 RID: 148
public enum OpponentType
{
	// Token: 0x0400035F RID: 863
	Human,
	// Token: 0x04000360 RID: 864
	AI
}

// Token: 0x02000093 RID: 147
[Serializable]
public class MillLine
{
	// Token: 0x0400035D RID: 861
	public List<GameObject> points;
}
