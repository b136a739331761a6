using System;
using System.Collections.Generic;
using UnityEngine;

public enum PointState
{
	Empty,
	PlayerOccupied,
	AIOccupied,
	// The board manager's names for the two occupied states.
	Player = PlayerOccupied,
	Ai = AIOccupied
}

public enum PlayerType
{
	Player,
	Player2,
	// A point with no piece (the drag pieces' board points).
	EMPTY,
	// The same two sides as the board manager, the AI and the drag pieces name them.
	Ai = Player2,
	AI = Player2,
	PLAYER_1 = Player,
	PLAYER_2 = Player2
}

public enum OpponentType
{
	Human,
	AI
}

[Serializable]
public class MillLine
{
	public List<GameObject> points;

	public MillLine(GameObject point1, GameObject point2, GameObject point3)
	{
		points = new List<GameObject> { point1, point2, point3 };
	}

	public GameObject point1 => points[0];
	public GameObject point2 => points[1];
	public GameObject point3 => points[2];
}
