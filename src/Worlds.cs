using UnityEngine;

public enum Worlds
{
	world1,
	world2
}
