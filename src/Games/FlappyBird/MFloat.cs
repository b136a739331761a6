using UnityEngine;

namespace Games.FlappyBird
{
    /// <summary>
    /// A stored stat of the player: Value is read from and written to PlayerPrefs by LoadValues
    /// and SaveValues, for all stats together.
    /// </summary>
    public class MFloat
    {
        public static readonly MFloat HighScore = new MFloat(GameKeys.FlappyBird + "_HighScore");
        public static readonly MFloat AvailableStars = new MFloat(GameKeys.FlappyBird + "_AvailableStars");

        private readonly string key;

        public float Value;

        private MFloat(string key)
        {
            this.key = key;
        }

        public static void LoadValues()
        {
            HighScore.Value = PlayerPrefs.GetFloat(HighScore.key);
            AvailableStars.Value = PlayerPrefs.GetFloat(AvailableStars.key);
        }

        public static void SaveValues()
        {
            PlayerPrefs.SetFloat(HighScore.key, HighScore.Value);
            PlayerPrefs.SetFloat(AvailableStars.key, AvailableStars.Value);
        }
    }

    /// <summary>
    /// The player's data from the platform.
    /// </summary>
    public static class UserData
    {
        public static int score;
    }
}
