using UnityEngine;

public enum Powerup
{
	SimpleBomb,
	CrossBomb,
	ColorBomb,
	SimpleChip
}
