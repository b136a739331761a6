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

    /// <summary>Registers every scene's builder, as Unity's build settings list them.</summary>
    public static void RegisterAll()
    {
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
