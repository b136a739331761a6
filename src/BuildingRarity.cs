using UnityEngine;

public enum BuildingSize
{
	Small,
	Medium,
	Large
}

public enum BuildingRarity
{
	Common,
	Rare,
	Epic,
	Legendary
}
