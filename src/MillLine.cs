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
	AIOccupied,
	// The board manager's names for the two occupied states.
	Player = PlayerOccupied,
	Ai = AIOccupied
}

// Token: 0x0200009A RID: 154
public enum PlayerType
{
	// Token: 0x04000380 RID: 896
	Player,
	// Token: 0x04000381 RID: 897
	Player2,
	// A point with no piece (the drag pieces' board points).
	EMPTY,
	// The same two sides as the board manager, the AI and the drag pieces name them.
	Ai = Player2,
	AI = Player2,
	PLAYER_1 = Player,
	PLAYER_2 = Player2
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

	public MillLine(GameObject point1, GameObject point2, GameObject point3)
	{
		points = new List<GameObject> { point1, point2, point3 };
	}

	public GameObject point1 => points[0];
	public GameObject point2 => points[1];
	public GameObject point3 => points[2];
}
