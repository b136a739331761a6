using UnityEngine;

// Token: 0x02000139 RID: 313
public class SceneNames
{
	// Token: 0x04000678 RID: 1656
	public const string Cysariopali = "Cysariopali";

	// Token: 0x04000679 RID: 1657
	public const string JewelsOfIndia = "JOI";

	// Token: 0x0400067A RID: 1658
	public const string Tambola = "Tambola";

	// Token: 0x0400067B RID: 1659
	public const string FruitMandi = "FruitMandi";

	// Token: 0x0400067C RID: 1660
	public const string SpaceNinja = "SpaceNinja";

	// Token: 0x0400067D RID: 1661
	public const string WelvinexRunner = "WelvinexRunner";

	// Token: 0x0400067E RID: 1662
	public const string Daadi = "Daadi";

	// Token: 0x0400067F RID: 1663
	public const string ColorTap = "ColorTap";

	// Token: 0x04000680 RID: 1664
	public const string FlappyBird = "FlappyBird";

	public const string BharatRun = "BharatRun";
}
