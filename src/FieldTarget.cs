using UnityEngine;

public enum FieldTarget
{
	Score,
	Timer,
	Jelly
}
