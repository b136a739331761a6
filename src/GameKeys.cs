using System.Security.Policy;

public class GameKeys
{
	public const string CysariopaliOld = "4_beta";

	public const string Cysariopali = "cysariopali";

	public const string JewelsOfIndia = "jewels_of_india";

	public const string Tambola = "tambola";

	public const string FruitMandi = "fruit_mandi";

	public const string SpaceNinja = "space_ninja";

	public const string WelvinexRunner = "welvinex_runner";

	public const string BharatRun = "bharat_run";

	public const string Daadi = "daadi";

	public const string ColorTap = "rang_barse";

	public const string FlappyBird = "parinda";
}
