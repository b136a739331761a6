using System.Collections.Generic;
using UnityEngine;

public interface IPool
{
	void InitializePool(List<GameObject> objects, int type);

	GameObject GetObject(int type);

	void ReturnToPool(GameObject go);
}
