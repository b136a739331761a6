using System;
using UnityEngine;

[Serializable]
public class Sounds
{
	public string name;

	public AudioClip Clip;
}
