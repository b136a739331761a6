// The BharatRun scene: lives and logs keeper, start (tutorial), levels, runner shell, loader,
// score, collectables, sounds, the two pools with the city's data, the street's spawners with the
// triggers behind the runner that recycle the buildings, the obstacle sets, the end panel, the
// match's clock and room buttons, and the menu's part with Home. Prefabs sit under an inactive
// holder, as assets outside the scene.
using System.Collections.Generic;
using Games.BharatRun;
using Games.BharatRun.Buildings;
using Games.BharatRun.Obstacles;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static FruitMandiParts;
using static BharatRunParts;
using BPool = Games.BharatRun.Buildings.PoolManager;
using OPool = Games.BharatRun.Obstacles.PoolManager;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>
    /// Shared screens and the lives keeper go in first, then this game's controllers, each wired by
    /// hand; copies meant as prefabs are made under the inactive "Prefabs" holder.
    /// </summary>
    static void BuildBharatRun()
    {
        GameScreens();
        Engine.Place<Games.GameManager>("LivesManager");
        // Deactivating the holder at once means every Child made under it later is inactive in the
        // hierarchy while its own activeSelf stays true.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var levels = Engine.Place<LevelsCtrl>("LevelsCtrl");
        var score = Engine.Place<ScoreCtrl>("ScoreCtrl");
        // The same Text object is handed to the loader at myScoreText further down, so both
        // controllers write one label.
        score.Text_Score = Ui<Text>("Score");

        var start = Engine.Place<GameStartCtrl>("GameStartCtrl");
        // The clip is an empty AudioClip that carries only the name "bg".
        start.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bg" };
        Set(start, "gamePlayUIParentGO", Off("GamePlayUI"));
        // The tutorial isn't placed here; FindObjectOfType picks the one an earlier step put in
        // the scene, and if none exists the next line throws.
        var tutorial = Object.FindObjectOfType<Games.TutorialCtrl>();
        tutorial.tutorialScreens = new[] { Art("bharatrun_0"), Art("bharatrun_1") };
        // It is turned off only after its two screens are set.
        tutorial.gameObject.SetActive(false);

        var end = Engine.Place<GameEndCtrl>("GameEndCtrl");
        Set(end, "gameEndUI", Off("GameEndUI"));
        Set(end, "scoreTxt", Ui<TextMeshProUGUI>("ScoreTxt"));
        Set(end, "bestScoreTxt", Ui<TextMeshProUGUI>("BestScoreTxt"));
        Set(end, "retryBtn", Ui<Button>("RetryBtn"));
        Set(end, "homeBtn", Ui<Button>("HomeBtn"));

        var runner = Engine.Place<RunnerGameController>("RunnerGameController");
        (runner.StartScr, runner.GameplayScreen, runner.NoInternetScreen, runner.RetryPopUp, runner.MatchCancleScreen) =
            (new GameObject("StartScreen"), Off("GameplayScreen"), Off("NoInternet"), Off("RetryPopUp"), Off("MatchCancel"));
        // HowToPlay carries an Image and is made active, then switched off on the next line.
        runner.HowToPlayScreen = Ui<Image>("HowToPlay").gameObject;
        runner.HowToPlayScreen.SetActive(false);
        runner.PlayerScoreTxt = Ui<Text>("PlayerScore");
        runner.GameOverScreenScoreTxt = Ui<TextMeshProUGUI>("GameOverScore");
        // The array holds the same TextMeshProUGUI as GameOverScreenScoreTxt, not a second label.
        runner.GameOverScore = new[] { runner.GameOverScreenScoreTxt };
        // The private field links the runner to the end panel built just above.
        Set(runner, "gameEndCtrlBBRunner", end);
        // The match: a three-minute clock with its result screen, and the room buttons.
        var timer = Engine.Place<InGameTimer>("InGameTimer");
        (runner.TimerObj, timer.timeRemaining, timer.GameplayScreen) = (timer.gameObject, 180, runner.GameplayScreen);
        (timer.GameTimerTxt, timer.GameTimerSlider, timer.WaitingGameOverScreen, timer.QuitGameScreen) =
            (Ui<Text>("MatchClock"), Ui<Slider>("MatchClockBar"), Off("WaitingForResult"), Off("QuitGame"));
        (timer.My_UserName, timer.My_Score, timer.My_winning_UserName, timer.My_winning_Score, timer.My_winningTxt) =
            (Ui<Text>("MyName"), Ui<Text>("MyScore"), Ui<Text>("WinnerName"), Ui<Text>("WinnerScore"), Off("YouWin"));
        (timer.localWinLoseImg, timer.OpponentWinLoseImg, timer.congratsOopsImg, timer.localTrophy, timer.opponentTrophy, timer.itsDrawImage) =
            (Ui<Image>("MyResult"), Ui<Image>("OpponentResult"), Ui<Image>("ResultTitle"), Off("Trophy"), Off("OpponentTrophy"), Off("ItsDraw"));
        (timer.winSprite, timer.youloseSprite, timer.looserSprite, timer.congratsSprite, timer.oopsSprite, timer.itsDrawSprite, timer.itsDrawTitle) =
            (Art("win"), Art("youlose"), Art("looser"), Art("congrats"), Art("oops"), Art("itsdraw"), Art("itsdrawtitle"));
        // The room buttons get this object's GameObject, not the NetworkManagerBox component
        // itself.
        var rooms = Engine.Place<NetworkManagerBox>("NetworkManagerBox");
        foreach (string name in new[] { "Room1", "Room2" })
        {
            // Each button's nameRoom equals its object's name, "Room1" or "Room2".
            var room = Ui<ButtonRoom>(name);
            (room.nameRoom, room.networkManagerBox) = (name, rooms.gameObject);
            // The Button goes on the same object as the ButtonRoom, so a tap there calls
            // ClickButton.
            room.gameObject.AddComponent<Button>().onClick.AddListener(room.ClickButton);
        }
        // The Mainmenu that Menu returns isn't kept; its parts sit under a new "PauseMenu" root.
        Menu(Go("PauseMenu").transform);

        // Coin and magnet are children of the prefab holder, and the same two objects are later
        // handed to every obstacle.
        var collectables = Engine.Place<CollectablesCtrl>("CollectablesCtrl");
        collectables.magnet = Child(prefabs.transform, "Magnet");
        collectables.coin = Child(prefabs.transform, "Coin");
        var sounds = Engine.Place<GamePlayController>("GamePlayController");
        // The AudioSource is added on the controller's own object, and coinSound is a name-only
        // clip.
        sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.coinSound = new AudioClip { name = "coin" };
        // The rotator gets whatever material RenderSettings.skybox holds, at speed 2.
        var sky = Engine.Place<RotateSkyBox>("SkyBox");
        (sky.myMatSky, sky.speed) = (RenderSettings.skybox, 2);

        // One in-memory city: S buildings House (length 8) and Shop (6), L building Tower (12), a
        // Monument of length 20 and a Lamp prop.
        var city = ScriptableObject.CreateInstance<CityData>();
        city.city = new CityData.City
        {
            name = "Dust Storm",
            buildingData = new List<CityData.BuildingMapping>
            {
                new CityData.BuildingMapping { type = e_BuildingType.S, buildings = new List<GameObject> { Building(prefabs, "House", 8), Building(prefabs, "Shop", 6) } },
                new CityData.BuildingMapping { type = e_BuildingType.L, buildings = new List<GameObject> { Building(prefabs, "Tower", 12) } },
            },
            monuments = new List<GameObject> { Building(prefabs, "Monument", 20, true) },
            obstacleMappings = new List<CityData.ObstacleMapping>(),
            listProps = new List<GameObject> { Child(prefabs.transform, "Lamp") },
        };
        // Six obstacle types, one prefab each, all built by Obstacle with the shared coin and
        // magnet.
        foreach (string type in new[] { ObstacleType.BARRIER, ObstacleType.AUTO, ObstacleType.CAR, ObstacleType.BUS, ObstacleType.RAMPBUS1X, ObstacleType.RAMPBUS2X })
            city.city.obstacleMappings.Add(new CityData.ObstacleMapping { obstacleType = type, obstacles = new List<GameObject> { Obstacle(prefabs, type, collectables.coin, collectables.magnet) } });

        // The buildings pool, the obstacles pool and the props spawner are all given this one
        // CityData instance.
        var buildings = Engine.Place<BPool>("BuildingsPool");
        buildings.cityData = city;
        buildings.buildingsSpwanners = new List<BuildingsSpwanner>();
        foreach (bool left in new[] { true, false })
        {
            // The left spawner stands at (-12, 0, -20) and the right at (12, 0, -20).
            var spawner = new GameObject(left ? "LeftBuildings" : "RightBuildings").AddComponent<BuildingsSpwanner>();
            spawner.transform.position = new Vector3(left ? -12 : 12, 0, -20);
            // isLeft is written through reflection because it isn't set any other way here.
            Set(spawner, "isLeft", left);
            buildings.buildingsSpwanners.Add(spawner);
            // Each check sits 10 units further back than its spawner, at z -30, scaled 4 by 100 by
            // 4.
            var check = new GameObject("CheckBuildingSpawn").AddComponent<CheckBuildingSpawn>();
            // Behind the runner, round its side's buildings as they pass, and tall as they are.
            (check.transform.position, check.transform.localScale) = (spawner.transform.position + new Vector3(0, 0, -10), new Vector3(4, 100, 4));
            // Only a trigger collider, so passing buildings set it off without being blocked.
            check.gameObject.AddComponent<Collider>().isTrigger = true;
            // Each trigger is tied to its own side's spawner, left with left and right with right.
            Set(check, "buildingsSpwanner", spawner);
        }
        Engine.Place<OPool>("ObstaclesPool").cityData = city;
        var props = Engine.Place<SpawnProps>("Props");
        props.cityData = city;

        // gameplayScreen is the same object the runner holds and the match clock was given.
        var load = Engine.Place<LoadController>("LoadController");
        (load.gameplayScreen, load.InitCamera, load.poolTerrains, load.poolOthers, load.GameScriptObj) =
            (runner.GameplayScreen, new GameObject("InitCamera"), Off("Terrains"), Off("ObstacleSets"), Off("GameScripts"));
        // This is the Score label created at the top of the method.
        load.myScoreText = score.Text_Score;
        // The player root starts inactive; its hero and skis lists below are in the same order,
        // Girl at index 0, Boy at 1.
        load.playObj = Off("Player");
        var heroes = load.playObj.AddComponent<ListCharacterUse>();
        heroes.listHeroUse = new List<GameObject> { Child(load.playObj.transform, "Girl"), Child(load.playObj.transform, "Boy") };
        heroes.listSkisUse = new List<GameObject> { Child(load.playObj.transform, "GirlSkis"), Child(load.playObj.transform, "BoySkis") };
        // Three obstacle sets under the inactive ObstacleSets holder, at z 60, 120 and 180, i.e.
        // 60 × (i + 1).
        for (int i = 0; i < 3; i++)
        {
            var set = Child(load.poolOthers.transform, "ObstacleSet" + i).AddComponent<PlaceholdersSetCtrl>();
            set.transform.position = new Vector3(0, 0, 60 * (i + 1));
            // The same direction vector (0, 0, -10) as every building.
            set.dir = new Vector3(0, 0, -10);
            // Three lane modes, one for each of the three placeholders below, all starting with no
            // obstacles.
            set.laneModes = new List<string> { LaneModes.NO_OBSTALCES, LaneModes.NO_OBSTALCES, LaneModes.NO_OBSTALCES };
            set.allObstaclesInSet = new List<GameObject>();
            set.placeholderCtrls = new List<PlaceholderCtrl>();
            for (int lane = 0; lane < 3; lane++)
            {
                var placeholder = Child(set.gameObject.transform, "Lane" + lane).AddComponent<PlaceholderCtrl>();
                // Lanes 0, 1 and 2 sit at local x -3, 0 and 3, since x = 3 × (lane − 1).
                placeholder.transform.localPosition = new Vector3(3 * (lane - 1), 0, 0);
                set.placeholderCtrls.Add(placeholder);
            }
        }
    }
}

/// <summary>The BharatRun scene's blank objects and prefabs.</summary>
internal static class BharatRunParts
{
    /// <summary>
    /// The object is made at the scene root and is inactive from the start.
    /// </summary>
    internal static GameObject Off(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>The menu script: Play (its Start wires it), Home, and the sound, music and power-up
    /// states its Start shows, under the given canvas.</summary>
    internal static Mainmenu Menu(Transform canvas)
    {
        // The Mainmenu object itself stays at the root; only its buttons and state objects go
        // under the canvas.
        var menu = Ui<Mainmenu>("Mainmenu");
        (menu.playbutton, menu.SoundOn, menu.Soundoff, menu.MusicOn, menu.Musicoff) =
            (Ui<Button>("Play", parent: canvas), Go("SoundOn", parent: canvas), Go("SoundOff", parent: canvas), Go("MusicOn", parent: canvas), Go("MusicOff", parent: canvas));
        (menu.powerobjec, menu.magnetobject) = (Ui<Text>("Jumps", parent: canvas).gameObject, Ui<Text>("Magnets", parent: canvas).gameObject);
        // Home is wired here, while Play gets no listener at this point.
        Ui<Button>("Home", parent: canvas).onClick.AddListener(menu.Click_Home);
        return menu;
    }

    /// <summary>A building of the given length along the street, with its start and end anchors.</summary>
    internal static GameObject Building(GameObject holder, string name, float length, bool monument = false)
    {
        // Each building has a collider, which lets the trigger behind the runner detect it.
        GameObject go = Child(holder.transform, name);
        go.AddComponent<Collider>();
        var building = go.AddComponent<BuildingCtrl>();
        (building.startPos, building.endPos) = (Child(go.transform, "Start").transform, Child(go.transform, "End").transform);
        // The anchors are ±length/2 along z, so House (8) has Start at z -4 and End at z 4.
        building.startPos.localPosition = new Vector3(0, 0, -length / 2);
        building.endPos.localPosition = new Vector3(0, 0, length / 2);
        building.dir = new Vector3(0, 0, -10);
        (building.isMonument, building.yVal) = (monument, monument ? 1 : 0);
        // Every building gets a MonumentModel child, monument or not.
        building.monumentObj = Child(go.transform, "MonumentModel");
        return go;
    }

    /// <summary>An obstacle with two coin spawn points over it.</summary>
    internal static GameObject Obstacle(GameObject holder, string type, GameObject coin, GameObject magnet)
    {
        // The obstacle's object is named after its type constant.
        GameObject go = Child(holder.transform, type);
        go.AddComponent<ObstacleCtrl>();
        var spawn = go.AddComponent<SpawnCollectableCtrl>();
        // coin, magnet and an empty list of spawned collectables go into private fields.
        Set(spawn, "collectableObj", coin);
        Set(spawn, "splCollectable", magnet);
        Set(spawn, "collectables", new List<GameObject>());
        // CoinPos0 stays at the obstacle's origin, and CoinPos1 is 2 units above it.
        Transform high = Child(go.transform, "CoinPos1").transform;
        high.localPosition = Vector3.up * 2;
        // spawnPos lists the low point first, then the high one.
        Set(spawn, "spawnPos", new List<Transform> { Child(go.transform, "CoinPos0").transform, high });
        return go;
    }
}
