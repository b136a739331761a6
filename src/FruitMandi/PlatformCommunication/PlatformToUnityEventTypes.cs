/*
 * Enums naming the events exchanged between the platform and the game, in each direction.
 */
namespace FruitMandi.PlatformCommunication { 
  
    public enum PlatfromToUnityEventTypes
    {
        StartGame,
        NoLives
    }
    public enum UnityToPlatformEventTypes
    {
        StartGame,
        GameEnd
    }
}
