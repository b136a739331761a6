using UnityEngine;

public enum PlayerStates
{
	PlayerAlive,
	PlayerDead,
	fly,
	powerJump,
	empty,
	Tutorial,
	Idle
}
