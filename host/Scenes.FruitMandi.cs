// The FruitMandi scene: camera, managers, the spawner with its fruit and bombs, the blade, the
// start (tutorial) and end panels. Prefabs sit under an inactive holder, as assets outside the scene.
using FruitMandi;
using Games;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using BF = System.Reflection.BindingFlags;
using static FruitMandiParts;
using static SceneParts;

public static partial class Scenes
{
    static void BuildFruitMandi()
    {
        GameScreens();
        Engine.Place<Camera>("Main Camera").tag = "MainCamera";
        Engine.Place<Games.GameManager>("LivesManager");
        // Prefab templates are created under this holder, which is switched off before anything is
        // added to it. Objects that are inactive in the hierarchy never run Awake or Update, so
        // the fruit, bombs and effects below stay dormant templates until the game copies them.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        var manager = Engine.Place<FruitMandi.GameManager>("GameManager");
        manager.lifeImgs = new[] { Ui<Image>("Life1"), Ui<Image>("Life2"), Ui<Image>("Life3") };
        manager.fillLife = Art("fillLife");
        manager.nolife = Art("nolife");

        var spawner = Engine.Place<FruitSpawner>("FruitSpawner");
        spawner.fruit = new[] { Fruit(prefabs, "Apple", "Fruit", 1), Fruit(prefabs, "Mango", "Fruit", 2) };
        spawner.dragonfruit = Fruit(prefabs, "DragonFruit", "PowerUp", 5);
        spawner.bomb = Thrown(prefabs, "Bomb", "Bomb");
        spawner.bombChoc = Thrown(prefabs, "ChocolateBomb", "Bomb");
        spawner.SpownerPoints = new GameObject[3];
        for (int i = 0; i < 3; i++)
            (spawner.SpownerPoints[i] = new GameObject("SpawnPoint" + i)).transform.position = new Vector3(i - 1.5f, -6f, 0);
        spawner.maxX = 1.5f;
        spawner.gScale = 1;
        spawner.a1 = 3;
        spawner.a2 = 6;
        spawner.scoreToRemoveForBomb = 10;
        spawner.timerDelay = 60;
        spawner.timerText = Ui<Text>("Timer");

        var blade = Engine.Place<Blade>("Blade");
        // Unity sends 2D trigger messages only when one of the two colliders has a Rigidbody2D.
        // Making that body kinematic keeps physics from moving the blade.
        blade.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        blade.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        blade.gameObject.AddComponent<AudioSource>();
        spawner.bladeObj = blade.gameObject;
        blade.minCuttingVelocity = 0.001f;
        blade.chop = new AudioClip { name = "chop" };
        blade.bomb = new AudioClip { name = "bomb" };
        blade.dFruit = new AudioClip { name = "dFruit" };
        blade.Practice_Score = Ui<Text>("Score");
        blade.ComboObj = Ui<Image>("Combo").gameObject;
        blade.ComboObj.SetActive(false);
        blade.ComboSprite = new[] { Art("combo_2"), Art("combo_3"), Art("combo_4") };
        blade.ScoreDrecement = Ui<Text>("ScoreDecrement").gameObject;
        // Moving the score-decrement text under the inactive holder turns it into a hidden
        // template like the other effects.
        blade.ScoreDrecement.transform.SetParent(prefabs.transform);
        blade.bladeTrailPrefab = Child(prefabs.transform, "BladeTrail");
        blade.blast = Child(prefabs.transform, "Blast");
        blade.splash = Child(prefabs.transform, "Splash");

        var start = Engine.Place<FruitMandi.GameStartCtrl>("GameStartCtrl");
        start.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bg" };
        Set(start, "gamePlayUIParentGO", new GameObject("GamePlayUI"));
        // FindObjectOfType returns null when no active TutorialCtrl is loaded, so the steps before
        // this line must already have created one; otherwise the next line throws.
        var tutorial = Object.FindObjectOfType<TutorialCtrl>();
        tutorial.tutorialScreens = new[] { Art("fruitmandi_0") };
        tutorial.gameObject.SetActive(false);

        var end = Engine.Place<FruitMandi.GameEndCtrl>("GameEndCtrl");
        // The end panel is created hidden and handed to the end controller through a non-public
        // field.
        var endUI = new GameObject("GameEndUI");
        endUI.SetActive(false);
        Set(end, "gameEndUI", endUI);
        Set(end, "scoreTxt", Ui<TextMeshProUGUI>("ScoreTxt"));
        Set(end, "bestScoreTxt", Ui<TextMeshProUGUI>("BestScoreTxt"));
        Set(end, "homeBtn", Ui<Button>("HomeBtn"));
    }
}

/// <summary>The FruitMandi scene's blank objects and prefabs.</summary>
internal static class FruitMandiParts
{
    /// <summary>
    /// Each call makes a new, active, unparented object named after the field it feeds and returns
    /// the added component.
    /// </summary>
    internal static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Thrown objects sit under the holder with a tag, a physics body and a trigger circle. Unity
    /// throws when a tag is not defined in the project, so "Fruit", "PowerUp" and "Bomb" must exist
    /// there.
    /// </summary>
    internal static GameObject Thrown(GameObject holder, string name, string tag)
    {
        GameObject go = Child(holder.transform, name);
        go.tag = tag;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// Builds on Thrown and adds the score the fruit is worth: Apple 1, Mango 2, DragonFruit 5. The
    /// two halves and the smash effect are siblings under the holder, not children of the fruit, so
    /// they stay inactive templates.
    /// </summary>
    internal static GameObject Fruit(GameObject holder, string name, string tag, int score)
    {
        GameObject go = Thrown(holder, name, tag);
        var fruit = go.AddComponent<FruitCtrl>();
        fruit.MyScore = score;
        fruit.cut1 = Child(holder.transform, name + "Half1");
        fruit.cut2 = Child(holder.transform, name + "Half2");
        fruit.cut1.AddComponent<Rigidbody2D>();
        fruit.cut2.AddComponent<Rigidbody2D>();
        fruit.effectSmash = Child(holder.transform, name + "Smash");
        return go;
    }

}
