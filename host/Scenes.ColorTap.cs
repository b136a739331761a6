// The ColorTap scene: the game's root components, its option tiles and its colours, read from
// the ColorsData the game ships in Resources (the art is blank sprites named after the colours).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Games.ColorTap;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

public static partial class Scenes
{
    /// <summary>
    /// A new object with no parent, active by default, carrying a fresh T.
    /// </summary>
    static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static void BuildColorTap()
    {
        // Shared screens and the lives keeper come before this game's controllers.
        GameScreens();
        Engine.Place<Games.GameManager>("LivesManager");
        var manager = Engine.Place<GameManager>("GameManager");
        var start = Engine.Place<GameStartCtrl>("GameStartCtrl");
        var tutorial = Engine.Place<Games.TutorialCtrl>("Tutorial");
        tutorial.gameObject.SetActive(false);
        // Three tutorial sprites, ColorTapTutorial_0 to _2, with no texture; only the names
        // differ.
        tutorial.tutorialScreens = Enumerable.Range(0, 3).Select(i => { var s = Sprite.Create(null, default, default); s.name = "ColorTapTutorial_" + i; return s; }).ToArray();
        Set(start, "gamePlayUIParentGO", Go("GamePlayUI", false));

        var sound = Engine.Place<SoundManager>("SoundManager");
        // Each name is both the clip name and the private SoundManager field that gets its own
        // AudioSource, so the four names must match those fields exactly.
        foreach (string source in new[] { "BgSource", "timerSource", "rightSource", "worngSource" })
        {
            var audio = sound.gameObject.AddComponent<AudioSource>();
            audio.clip = new AudioClip { name = source };
            Set(sound, source, audio);
        }

        // These three are placed without a name and are reached only through the fields set here.
        Set(Engine.Place<ScoreCtrl>(), "scoreTxt", Ui<TextMeshProUGUI>("Score"));
        Set(Engine.Place<PlayerLivesCtrl>(), "livesLeft", Ui<TextMeshProUGUI>("Lives"));
        Set(Engine.Place<DebugInfo>(), "questionsValue", Ui<TextMeshProUGUI>("DebugValue"));
        var end = Engine.Place<GameOverCtrl>("GameOverCtrl");
        Set(end, "scoreTxt", Ui<TextMeshProUGUI>("EndScore"));
        Set(end, "bestScoreTxt", Ui<TextMeshProUGUI>("EndBest"));
        Set(end, "gameEndUI", Go("GameEndUI", false));
        Set(end, "retryBtn", Ui<Button>("Retry"));
        Set(end, "homeBtn", Ui<Button>("Home"));

        var question = Engine.Place<QuestionCtrl>("Question");
        var colors = ScriptableObject.CreateInstance<ColorsData>();
        // If the resource isn't found, Load returns null and .text throws.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("ColorTap/ColorsData").text, colors);
        // One sprite per colour, named by the lower-cased display name, so a displayName Blue
        // gives "blue".
        var sprites = colors.colors.Select(c => { var s = Sprite.Create(null, default, default); s.name = c.displayName.ToString().ToLower(); return s; }).ToList();
        // Every colour gets the same list of all sprites, not only its own.
        colors.colors.ForEach(c => c.sprites = sprites);
        Set(question, "allColorsData", colors);

        // QuestionDisplayCtrl isn't added here; if the question object lacks it, display is null
        // and the next Set throws.
        var display = question.GetComponent<QuestionDisplayCtrl>();
        Set(display, "colorName", Ui<TextMeshProUGUI>("Title"));
        Set(display, "progressBarCtrl", Engine.Place<ProgressBarCtrl>("ProgressBar"));
        var tiles = new List<QuestionDisplayCtrl.OptionsUiElement>();
        for (int i = 0; i < 7; i++)
        {
            // Held as object so that, if OptionsUiElement is a struct, all three reflection writes
            // land on one boxed copy, which the cast then reads back.
            object tile = new QuestionDisplayCtrl.OptionsUiElement();
            var button = Ui<Image>("Option" + i).gameObject.AddComponent<Button>();
            Set(tile, "button", button);
            Set(tile, "highlighter", new GameObject("Highlight" + i));
            Set(tile, "text", Ui<Text>("OptionText" + i));
            tiles.Add((QuestionDisplayCtrl.OptionsUiElement)tile);
        }
        Set(display, "optionsUiElements", tiles);
    }
}
