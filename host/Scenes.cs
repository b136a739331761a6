// The scenes the host builds in place of Unity's saved scenes: each builder adds the scene's
// root objects with Engine.Place, as the saved scene holds them.
using Custom.Utils;
using Launcher;
using UnityEngine;
using UnityInteropLayer;

public static partial class Scenes
{
    public const string Launcher = "Launcher";
    public const string MainMenu = "MainMenu";
    public const string MenuScene = "MenuScene";
    public const string BharatRunMenu = "BharatRunMenu";

    /// <summary>Registers every scene's builder, and Unity's build settings: BharatRun's menu loads
    /// the run by build index 2 (8 with power-ups, the same run here) and itself by 3.</summary>
    public static void RegisterAll()
    {
        Engine.BuildList = new[] { Launcher, MainMenu, SceneNames.BharatRun, BharatRunMenu, SceneNames.Cysariopali, SceneNames.Tambola,
            SceneNames.FruitMandi, SceneNames.SpaceNinja, SceneNames.BharatRun, SceneNames.Daadi, SceneNames.ColorTap, SceneNames.FlappyBird };
        Engine.RegisterScene(Launcher, BuildLauncher);
        Engine.RegisterScene(MainMenu, BuildMainMenu);
        Engine.RegisterScene(MenuScene, Empty);
        Engine.RegisterScene(SceneNames.Cysariopali, BuildCysariopali);
        Engine.RegisterScene(SceneNames.Tambola, BuildTambola);
        Engine.RegisterScene(SceneNames.FruitMandi, BuildFruitMandi);
        Engine.RegisterScene(SceneNames.SpaceNinja, BuildSpaceNinja);
        Engine.RegisterScene(SceneNames.Daadi, BuildDaadi);
        Engine.RegisterScene(SceneNames.ColorTap, BuildColorTap);
        Engine.RegisterScene(SceneNames.FlappyBird, BuildFlappyBird);
        Engine.RegisterScene(SceneNames.BharatRun, BuildBharatRun);
        Engine.RegisterScene(BharatRunMenu, BuildBharatRunMenu);
    }

    /// <summary>A scene with no objects of this project's code in it.</summary>
    static void Empty() { }

    /// <summary>The launcher scene: the platform bridge with the lives store under it (kept across
    /// scenes), the loader and the heartbeat.</summary>
    static void BuildLauncher()
    {
        var communication = Engine.Place<CommunicationCtrl>("CommunicationCtrl");
        communication.gameObject.AddComponent<KeepGOAlive>();
        communication.livesPurchaseHandler.transform.SetParent(communication.transform);
        BuildLivesStore(communication.livesPurchaseHandler);
        Engine.Place<LauncherCtrl>("LauncherCtrl");
        LauncherScreens(communication.transform);
    }

    /// <summary>Starts the player the way the platform app does: with the launcher scene.</summary>
    public static void Start()
    {
        Engine.Reset();
        RegisterAll();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Launcher);
        Engine.Frame();
    }
}
