using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityInteropLayer;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// Picks the IGame that platform messages go to: the game whose scene is active, else the one
    /// the caller gives (the launcher before any game has loaded).
    /// </summary>
    public static class Client
    {
        /// <summary>
        /// Each game's service, by the name of its scene.
        /// </summary>
        private static readonly Dictionary<string, Func<IGame>> gameServices = new Dictionary<string, Func<IGame>>
        {
            { SceneNames.Cysariopali, () => new Games.Cysariopali.GameService() },
            { SceneNames.Tambola, () => new Tambola.GameService() },
            { SceneNames.FruitMandi, () => new FruitMandi.GameService() },
            { SceneNames.SpaceNinja, () => new Spaceninja.GameService() },
            { SceneNames.Daadi, () => new Daadi.GameService() },
            { SceneNames.ColorTap, () => new Games.ColorTap.GameService() },
            { SceneNames.FlappyBird, () => new Games.FlappyBird.GameService() },
            { SceneNames.BharatRun, () => new Games.BharatRun.GameService() },
        };

        public static IGame GameClient(IGame defaultGame, CommunicationCtrl communicationCtrl)
        {
            Func<IGame> service;
            if (gameServices.TryGetValue(SceneManager.GetActiveScene().name, out service))
                return service();
            return defaultGame;
        }
    }
}
