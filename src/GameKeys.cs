using System.Security.Policy;

// Token: 0x02000137 RID: 311
public class GameKeys
{
	// Token: 0x0400066B RID: 1643
	public const string CysariopaliOld = "4_beta";

	// Token: 0x0400066C RID: 1644
	public const string Cysariopali = "cysariopali";

	// Token: 0x0400066D RID: 1645
	public const string JewelsOfIndia = "jewels_of_india";

	// Token: 0x0400066E RID: 1646
	public const string Tambola = "tambola";

	// Token: 0x0400066F RID: 1647
	public const string FruitMandi = "fruit_mandi";

	// Token: 0x04000670 RID: 1648
	public const string SpaceNinja = "space_ninja";

	// Token: 0x04000671 RID: 1649
	public const string WelvinexRunner = "welvinex_runner";

	// Token: 0x04000672 RID: 1650
	public const string BharatRun = "bharat_run";

	// Token: 0x04000673 RID: 1651
	public const string Daadi = "daadi";

	// Token: 0x04000674 RID: 1652
	public const string ColorTap = "rang_barse";

	// Token: 0x04000675 RID: 1653
	public const string FlappyBird = "parinda";
}
