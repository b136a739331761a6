using UnityEngine;

public enum GamePhase
{
	Placing,
	Moving,
	Flying
}
