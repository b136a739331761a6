using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Adjacency
{
	public GameObject point;

	public List<GameObject> adjacentPoints;
}

[Serializable]
public class AzureOCRLine
{
	public string boundingBox;

	public AzureOCRWord[] words;
}

[Serializable]
public class AzureOCRRegion
{
	public string boundingBox;

	public AzureOCRLine[] lines;
}

[Serializable]
public class AzureOCRResponse
{
	public string language;

	public decimal textAngle;

	public string orientation;

	public AzureOCRRegion[] regions;
}

[Serializable]
public class AzureOCRWord
{
	public string boundingBox;

	public string text;
}
