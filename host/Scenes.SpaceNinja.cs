// The SpaceNinja scene as the saved scene holds it.
using System;
using System.Reflection;
using Games;
using Spaceninja;
using UnityEngine;
using static Scenes.SpaceNinjaParts;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>The scene's config address: a config server on this machine, never the address
    /// the code names (none runs here, so the download retries).</summary>
    public static string ConfigUrl = "http://127.0.0.1:8080/MonoceroAliens/gameConfig.json";

    /// <summary>The game's managers and screens, the spawners under the gameplay root that the
    /// start shows, and the crafts' prefabs (templates under an inactive root).</summary>
    static void BuildSpaceNinja()
    {
        GameScreens();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Engine.Place<Games.GameManager>("GameManager");
        Engine.Place<AudioEffectsController>("AudioEffectsController").bgmClips = new[] { new AudioClip(), new AudioClip() };
        // Own runs before the next line so that GameSettingsPopup holds a fresh object to hide and
        // to parent the settings buttons under.
        var settings = Own(Engine.Place<SettingsManager>("SettingsManager"));
        settings.GameSettingsPopup.SetActive(false);
        Btn("SettingsSave", settings.SaveSettings, settings.GameSettingsPopup.transform);
        Btn("SettingsClose", settings.CloseSettings, settings.GameSettingsPopup.transform);
        // This button has no parent, and its lambda only shows the popup; saving and closing are
        // wired to the buttons inside it.
        Btn("SettingsButton", () => settings.GameSettingsPopup.SetActive(true));
        var game = Own(Engine.Place<SpaceGameManager>("SpaceGameManager"));
        var score = Own(Engine.Place<ScoreManager>("ScoreManager"));
        score.hearts = new[] { new GameObject("Heart1"), new GameObject("Heart2"), new GameObject("Heart3") };
        score.gameBackground.AddComponent<SpriteRenderer>();
        // The end controller is pointed at the same blob the space game manager holds, not at a
        // copy.
        Own(Engine.Place<GameOverCtrl>("GameOverCtrl")).blob = game.blob;
        var start = Own(Engine.Place<GameStartCtrl>("GameStartCtrl"));
        start.BGSource.clip = new AudioClip { name = "bgm" };
        // Get reads the start controller's non-public tutorialCtrl field, so the tutorial is the
        // one that controller refers to.
        var tutorial = Get<TutorialCtrl>(start, "tutorialCtrl");
        // Gives sprites named tutorial_0, tutorial_1 and tutorial_2.
        tutorial.tutorialScreens = Sprites("tutorial", 3);
        Btn("TutorialNext", tutorial.OnNextBtnClick, tutorial.transform);
        tutorial.gameObject.SetActive(false);
        var htp = Own(Engine.Place<Space_ninja_HowToPlay>("HowToPlay"));
        htp.HowToPlayImgs = Sprites("htp", 3);
        // The how-to-play screen opens on the first of its three images.
        htp.HowToPlayScreen.AddComponent<SpriteRenderer>().sprite = htp.HowToPlayImgs[0];
        Btn("HTPNext1", htp.OnHTPNextBtnClick, htp.HowToPlayScreen.transform);
        Btn("HTPNext2", htp.OnHTPNextClick, htp.HowToPlayScreen.transform);
        Btn("HTPPrev", htp.OnHTPPrevClick, htp.HowToPlayScreen.transform);
        var config = Engine.Place<GameConfigManager>("GameConfigManager");
        // The address is read from the public static ConfigUrl when the scene is built, so a
        // change to it must happen before this call.
        config.configUrl = ConfigUrl;
        Engine.Place<LoadGameConfig>("LoadGameConfig").GameConfigManager = config.gameObject;

        var prefabs = new GameObject("Prefabs");
        // Everything made through Prefab is parented under this inactive root, so ships, aliens,
        // humans and the broken craft stay dormant templates.
        prefabs.SetActive(false);
        var ships = Engine.Place<SpaceShipManager>("SpaceShipManager");
        ships.transform.position = new Vector3(0, -3, 0);
        Color[] colors = { Color.red, Color.green, Color.blue };
        ships.spaceshipsData = new SpaceShipData[3];
        for (int i = 0; i < 3; i++)
        {
            var ship = Prefab("Ship" + i, prefabs, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(SpaceShipController), typeof(SpaceBlobController));
            ship.GetComponent<Rigidbody2D>().isKinematic = true;
            // Ship i is paired with colors[i]: Ship0 red, Ship1 green, Ship2 blue.
            ships.spaceshipsData[i] = new SpaceShipData { gameObject = ship, color = colors[i] };
        }

        var gameplay = Get<GameObject>(start, "gamePlayUIParentGO");
        // Hiding the gameplay root deactivates the spawners parented under it below, so they run
        // only once that root is shown.
        gameplay.SetActive(false);
        // A single broken-craft template is shared by all six alien and human prefabs.
        var broken = Prefab("Broken", prefabs, typeof(SpriteRenderer));
        var aliens = Own(Engine.Place<AlienSpawner>("AlienSpawner"));
        aliens.transform.SetParent(gameplay.transform);
        aliens.spawnGameobjPos.transform.position = new Vector3(0, 5, 0);
        (aliens.spawnInterval, aliens.spawnAreaWidth) = (1f, 5f);
        for (int i = 0; i < 3; i++)
        {
            var alien = Prefab("Alien" + i, prefabs, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(AlienCraftCollision), typeof(AlienMovement), typeof(AlienCraftController), typeof(Spaceninja.AlienCraft));
            alien.tag = "AI CraftObject";
            alien.GetComponent<AlienCraftController>().colorIndex = i;
            var hit = alien.GetComponent<AlienCraftCollision>();
            (hit.breakSpeedThreshold, hit.scoreImpact, hit.hitsToDeath) = (1f, 10 * (i + 1), i + 1);
            Set(hit, "damageStateSprites", Sprites("alien" + i, 3));
            Set(hit, "brokenAlienCraftPrefab", broken);
            // The vertical speed rises as 1, 1.5 and 2, while spawnProbability falls as 3, 2 and 1
            // for Alien0 to Alien2.
            aliens.alienCraftTypes.Add(new AlienSpawner.AlienCraft { prefab = alien, verticalSpeed = 1f + i * 0.5f, horizontalSpeed = 1f, spawnProbability = 3 - i });
        }
        var humans = Own(Engine.Place<HumanSpawner>("HumanSpawner"));
        humans.transform.SetParent(gameplay.transform);
        humans.spawnAreaWidth = 5f;
        for (int i = 0; i < 3; i++)
        {
            var human = Prefab("Human" + i, prefabs, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(HumanCraftCollision), typeof(HumanMovement), typeof(HumanCraftController));
            var hit = human.GetComponent<HumanCraftCollision>();
            (hit.breakSpeedThreshold, hit.scoreImpact, hit.lifeImpactOnSmashing) = (1f, -20, 1);
            Set(hit, "brokenHumanCraftPrefab", broken);
            humans.humanCraftTypes.Add(new HumanSpawner.HumanCraft { prefab = human });
        }
    }

    /// <summary>The builder's helpers, apart so that other scenes' helpers may share their names.</summary>
    internal static class SpaceNinjaParts
    {
        /// <summary>Gives each serialized engine part of c (a GameObject, a text, an image, a button…)
        /// its own object, where Engine.Place shares one per type.</summary>
        internal static T Own<T>(T c) where T : Component
        {
            // The walk goes from the runtime type up to MonoBehaviour, which is itself excluded,
            // and DeclaredOnly visits each field once at its declaring level. c must derive from
            // MonoBehaviour. Otherwise t reaches object and then null, and GetFields throws.
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only public fields and fields marked [SerializeField] are filled, matching
                    // what Unity serializes.
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    // Any value already in the field is replaced by a new object named after the
                    // field.
                    if (f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Namespace is string ns && (ns.StartsWith("UnityEngine") || ns == "TMPro"))
                        f.SetValue(c, new GameObject(f.Name).AddComponent(f.FieldType));
                }
            return c;
        }


        internal static Sprite[] Sprites(string name, int count)
        {
            var sprites = new Sprite[count];
            // Each sprite is named prefix_index, so Sprites("htp", 3) yields htp_0, htp_1 and
            // htp_2.
            for (int i = 0; i < count; i++) { sprites[i] = Sprite.Create(null, default, default); sprites[i].name = name + "_" + i; }
            return sprites;
        }

        /// <summary>
        /// Components are added in the order given, on a new object parented under root, and the
        /// object inherits root's inactive state.
        /// </summary>
        internal static GameObject Prefab(string name, GameObject root, params Type[] parts)
        {
            var go = new GameObject(name);
            go.transform.SetParent(root.transform);
            foreach (Type part in parts) go.AddComponent(part);
            return go;
        }
    }
}
