using System;
using UnityEngine;

// Token: 0x02000087 RID: 135
[Serializable]
public class Sounds
{
	// Token: 0x04000324 RID: 804
	public string name;

	// Token: 0x04000325 RID: 805
	public AudioClip Clip;
}
