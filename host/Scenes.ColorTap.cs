// The ColorTap scene: the game's root components, its option tiles and its colours, read from
// the ColorsData the game ships in Resources (the art is blank sprites named after the colours).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Games.ColorTap;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Sets a serialized field as the saved scene holds it.</summary>
    static void SetField(object target, string name, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f) { f.SetValue(target, value); return; }
    }

    static T New<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static void BuildColorTap()
    {
        Engine.Place<Games.GameManager>("LivesManager");
        var manager = Engine.Place<GameManager>("GameManager");
        var start = Engine.Place<GameStartCtrl>("GameStartCtrl");
        var tutorial = Engine.Place<Games.TutorialCtrl>("Tutorial");
        tutorial.gameObject.SetActive(false);
        tutorial.tutorialScreens = Enumerable.Range(0, 3).Select(i => { var s = Sprite.Create(null, default, default); s.name = "ColorTapTutorial_" + i; return s; }).ToArray();
        SetField(start, "gamePlayUIParentGO", Hidden("GamePlayUI"));

        var sound = Engine.Place<SoundManager>("SoundManager");
        foreach (string source in new[] { "BgSource", "timerSource", "rightSource", "worngSource" })
        {
            var audio = sound.gameObject.AddComponent<AudioSource>();
            audio.clip = new AudioClip { name = source };
            SetField(sound, source, audio);
        }

        SetField(Engine.Place<ScoreCtrl>(), "scoreTxt", New<TextMeshProUGUI>("Score"));
        SetField(Engine.Place<PlayerLivesCtrl>(), "livesLeft", New<TextMeshProUGUI>("Lives"));
        SetField(Engine.Place<DebugInfo>(), "questionsValue", New<TextMeshProUGUI>("DebugValue"));
        var end = Engine.Place<GameOverCtrl>("GameOverCtrl");
        SetField(end, "scoreTxt", New<TextMeshProUGUI>("EndScore"));
        SetField(end, "bestScoreTxt", New<TextMeshProUGUI>("EndBest"));
        SetField(end, "gameEndUI", Hidden("GameEndUI"));
        SetField(end, "retryBtn", New<Button>("Retry"));
        SetField(end, "homeBtn", New<Button>("Home"));

        var question = Engine.Place<QuestionCtrl>("Question");
        var colors = ScriptableObject.CreateInstance<ColorsData>();
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("ColorTap/ColorsData").text, colors);
        var sprites = colors.colors.Select(c => { var s = Sprite.Create(null, default, default); s.name = c.displayName.ToString().ToLower(); return s; }).ToList();
        colors.colors.ForEach(c => c.sprites = sprites);
        SetField(question, "allColorsData", colors);

        var display = question.GetComponent<QuestionDisplayCtrl>();
        SetField(display, "colorName", New<TextMeshProUGUI>("Title"));
        SetField(display, "progressBarCtrl", Engine.Place<ProgressBarCtrl>("ProgressBar"));
        var tiles = new List<QuestionDisplayCtrl.OptionsUiElement>();
        for (int i = 0; i < 7; i++)
        {
            object tile = new QuestionDisplayCtrl.OptionsUiElement();
            var button = New<Image>("Option" + i).gameObject.AddComponent<Button>();
            SetField(tile, "button", button);
            SetField(tile, "highlighter", new GameObject("Highlight" + i));
            SetField(tile, "text", New<Text>("OptionText" + i));
            tiles.Add((QuestionDisplayCtrl.OptionsUiElement)tile);
        }
        SetField(display, "optionsUiElements", tiles);
    }
}
