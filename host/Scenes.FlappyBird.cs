// The FlappyBird scene as its saved scene holds it: the camera, the run's managers, the bird, the
// ground and background, the pipe spawner with its pipe-pair prefab and pool, the score label and
// the end controller on the canvas (beside the star panel, the player's image and the sound
// toggle), and last the start controller.
using System.Collections.Generic;
using System.Reflection;
using Games.FlappyBird;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    static void BuildFlappyBird()
    {
        GameScreens();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Engine.Place<Games.GameManager>("LivesManager");
        var gm = Engine.Place<GameManager>("GameManager");
        var scores = Engine.Place<ScoreManager>("ScoreManager");
        Engine.Place<PoolingManager>("PoolingManager");
        var profile = Engine.Place<PlayerProfile>("PlayerProfile");
        profile.menu = Child(null, "ProfileMenu", 0, 0, false);
        profile.starsText = Child(null, "StarsText", 0, 0).AddComponent<TextMeshProUGUI>();
        Engine.Place<GameOverCanvas>("GameOverCanvas").newRecord = Child(null, "NewRecord", 0, 0, false);
        var starPool = Child(null, "StarPool", 0, 0, false);
        var pool = starPool.AddComponent<Games.Cysariopali.StarPoolManager>();
        pool.starPrefab = Child(null, "RewardStar", 0, 0, false);
        pool.starPrefab.AddComponent<Games.Cysariopali.StarPrize>().child3DText = Child(pool.starPrefab.transform, "Label", 0, 0).AddComponent<TextMeshProUGUI>();
        pool.poolSize = 1;
        starPool.SetActive(true);

        // The bird hangs at the left, round, with three wing sprites.
        var bird = Child(null, "Player", -1, 0);
        gm.playerBody = bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<CircleCollider2D>().radius = 0.3f;
        bird.AddComponent<SpriteRenderer>();
        var player = bird.AddComponent<Player>();
        player.Force = 5f;
        player.Sprites = new[] { Art("bird_0"), Art("bird_1"), Art("bird_2") };
        Set(player, "jumpClip", new AudioClip { name = "jump" });

        Child(null, "Background", 0, 0).AddComponent<MeshRenderer>().gameObject.AddComponent<MovingObjects>().Speed = 0.05f;
        var ground = Child(null, "Ground", 0, -4.5f);
        var groundBox = ground.AddComponent<BoxCollider2D>();
        groundBox.size = new Vector2(20, 1);
        groundBox.isTrigger = true;
        ground.AddComponent<MeshRenderer>();
        ground.AddComponent<MoveGround>();

        // The spawner waits, switched off, for the run; it spawns at the screen's right edge.
        var spawner = Engine.Place<ObstacleSpawner>("ObstacleSpawner");
        spawner.gameObject.SetActive(false);
        spawner.transform.position = new Vector3(3.5f, 0, 0);
        spawner.MinHeight = -1.5f;
        spawner.MaxHeight = 1.5f;
        spawner.Prefabs = new[] { PipePair() };

        var canvas = new GameObject("Canvas").transform;
        var end = Engine.Place<GameOverCtrl>("GameOverCtrl");
        end.transform.SetParent(canvas);
        var starPanel = Child(canvas, "StarPanel", 0, 0, false);
        var star = Child(Child(starPanel.transform, "StarHolder", 0, 0).transform, "Star", 0, 0).AddComponent<SpriteRenderer>();
        Child(canvas, "PlayerImage", 0, 0).AddComponent<Image>();
        // The run's score label: the score manager counts on it, the game manager hides it at the end.
        gm.scoreText = scores.scoreText = Child(canvas, "Score", 0, 0).AddComponent<TextMeshProUGUI>();
        Set(end, "sprStar", star);
        Set(end, "stars", new List<Sprite> { Art("star_0"), Art("star_1"), Art("star_2"), Art("star_3") });
        Set(end, "gameEndUI", Child(canvas, "EndPanel", 0, 0, false));
        Set(end, "scoreTxt", Child(canvas, "EndScore", 0, 0).AddComponent<TextMeshProUGUI>());
        Set(end, "bestScoreTxt", Child(canvas, "EndBest", 0, 0).AddComponent<TextMeshProUGUI>());
        Set(end, "retryBtn", Child(canvas, "Retry", 0, 0).AddComponent<Button>());
        Set(end, "homeBtn", Child(canvas, "Home", 0, 0).AddComponent<Button>());
        ground.AddComponent<GroundObstacle>().gameOverCtrl = end;
        var sound = Child(canvas, "SoundToggle", 0, 0).AddComponent<Toggle>();
        sound.isOn = true;
        sound.onValueChanged.AddListener(player.SoundBtnClickStatus);

        // One tutorial slide a step: the tutorial is the game manager's tutorial panel.
        var start = Engine.Place<GameStartCtrl>("GameStartCtrl");
        Set(start, "gamePlayUIParentGO", Child(canvas, "GamePlayUI", 0, 0, false));
        var tutorial = Object.FindObjectOfType<Games.TutorialCtrl>();
        tutorial.tutorialScreens = new[] { Art("flappy_0"), Art("flappy_1"), Art("flappy_2"), Art("flappy_3") };
        tutorial.gameObject.SetActive(false);
        gm.tutorialPanel = tutorial.gameObject;
    }

    /// <summary>The pipe pair prefab: two pipes (5 high) around a gap from -1 to 1, the tips at its
    /// edges, and the gap's trigger that records where the bird entered and scores its exit.</summary>
    static GameObject PipePair()
    {
        var pair = new GameObject("PipePair");
        pair.SetActive(false);
        var ctrl = pair.AddComponent<ObstacleCtrl>();
        ctrl.topSprite = new List<Sprite> { Art("pipe_top") };
        ctrl.bottomSprite = new List<Sprite> { Art("pipe_bottom") };
        ctrl.topImage = Pipe(pair.transform, "Top", 3.5f);
        ctrl.bottomImage = Pipe(pair.transform, "Bottom", -3.5f);
        ctrl.topTip = Child(pair.transform, "TopTip", 0, 1).transform;
        ctrl.bottomTip = Child(pair.transform, "BottomTip", 0, -1).transform;
        var gap = Child(pair.transform, "Gap", 0, 0);
        var box = gap.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.2f, 2);
        box.isTrigger = true;
        var position = gap.AddComponent<PositionTrigger>();
        position.currentDotGo = Child(pair.transform, "Dot", 0, 0, false);
        Set(position, "obstacleCtrl", ctrl);
        var score = gap.AddComponent<ScoreTriggerCtrl>();
        Set(score, "obstacleCtrl", ctrl);
        Set(score, "positionTrigger", position);
        return pair;
    }

    static SpriteRenderer Pipe(Transform pair, string name, float y)
    {
        var pipe = Child(pair, name, 0, y);
        var box = pipe.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 5);
        box.isTrigger = true;
        pipe.AddComponent<ObstacleTriggerCtrl>();
        return pipe.AddComponent<SpriteRenderer>();
    }

}
