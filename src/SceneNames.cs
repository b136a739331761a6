using UnityEngine;

public class SceneNames
{
	public const string Cysariopali = "Cysariopali";

	public const string JewelsOfIndia = "JOI";

	public const string Tambola = "Tambola";

	public const string FruitMandi = "FruitMandi";

	public const string SpaceNinja = "SpaceNinja";

	public const string WelvinexRunner = "WelvinexRunner";

	public const string Daadi = "Daadi";

	public const string ColorTap = "ColorTap";

	public const string FlappyBird = "FlappyBird";

	public const string BharatRun = "BharatRun";
}
