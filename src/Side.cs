using UnityEngine;

public enum Side
{
	Null,
	Top,
	Bottom,
	Right,
	Left,
	TopRight,
	TopLeft,
	BottomRight,
	BottomLeft
}
