using UnityEngine;

public enum TypeFalling
{
	front,
	back,
	backScene,
	policeCatch
}

public enum TypeBarrier
{
	normal,
	alwaysFall,
	neverFall,
	slowSpeed
}
