namespace Tambola
{
    /// <summary>
    /// The games the launcher can load; TestingCtrl picks a scene and game key by it.
    /// </summary>
    public enum GameName
    {
        Cysariopali,
        JewelsOfIndia,
        Tambola,
        FruitMandi,
        SpaceNinja,
        WelvinexRunner,
        Daadi,
        ColorTap,
        FlappyBird
    }
}
