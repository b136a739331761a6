/*
 * Checks localization, sound settings, small UI helpers, a level countdown and utility methods,
 * each through a placed component or a direct call. The language tests change
 * CultureInfo.CurrentUICulture and restore it, because LocalizationManager picks its table from
 * it. The UI helper tests set Screen.safeArea and step time, then read back anchors, sizes and
 * texts. UtilityCalls covers the dump, log, PlayerPrefs, time and random helpers and changes
 * CurrentCulture to check that stored numbers survive it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Custom.Utils;
using Custom.Utils.CacheHelpers;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using LM = Localization.LocalizationManager;

public class LocalizationTests : World
{
    /// <summary>
    /// a.next = a gives a self-referencing object, and its dump still returns, containing "...".
    /// </summary>
    class Node { public string name = "a"; public Node next; }

    static T On<T>(GameObject go) where T : Component => go.AddComponent<T>();

    [Fact]
    public void AwakeLoadsTheSystemLanguageTableAndFormatsArgs()
    {
        var ui = CultureInfo.CurrentUICulture;
        // The culture must be set before the manager is placed, because the language is picked
        // when the manager wakes.
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        var lm = Engine.Place<LM>();
        Assert.Same(lm, LM.Instance);
        Assert.Equal("French", lm.CurrentLangage);
        Assert.Equal("Plus de pièces dans 5", lm.GetLocalizedString(LM.REGEN_MORE_COIN_IN, new List<object> { 5 }));
        // An id with no entry returns "NO LOC" followed by the id.
        Assert.Equal("NO LOC 1", lm.GetLocalizedString(1));
        lm.isDebugMode = true;
        // Debug mode puts the string id in brackets before the text.
        Assert.Equal("[2689] Oui", lm.GetLocalizedString(LM.META_PP_YES));
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        lm.isDebugMode = false;
        lm.SetLanguage(); // no table for the code: English
        Assert.Equal("en", lm.TwoLetterLang());
        Assert.Equal("Yes", lm.GetLocalizedString(LM.META_PP_YES));
        // The test restores the caller's culture so that later tests see the usual one.
        CultureInfo.CurrentUICulture = ui;
    }

    [Fact]
    public void LanguageButtonHidesTheListAndSwitchesTheTable()
    {
        Engine.Place<LM>().localLangage = LM.LocalLangage.English;
        LM.Instance.SetLanguage();
        var lang = Engine.Place<ButtonLanguage>();
        lang.indexLang = (int)LM.LocalLangage.French;
        var button = On<Button>(new GameObject("fr"));
        button.onClick.AddListener(lang.ClickButton);
        button.onClick.Invoke();
        Assert.False(lang.listLanguageBox.activeSelf);
        Assert.Equal("Annuler", LM.Instance.GetLocalizedString(LM.META_PP_CANCEL));

        lang.indexLang = (int)LM.LocalLangage.German; // no German table: English
        button.onClick.Invoke();
        Assert.Equal("Cancel", LM.Instance.GetLocalizedString(LM.META_PP_CANCEL));
    }

    [Fact]
    public void SoundToggleStartsFromTheLaunchSettingAndPausesTheListener()
    {
        PersistentData.isSoundOn = false;
        var ctrl = Engine.Place<AudioToggleCtrl>();
        Assert.False(ctrl.SoundBtn.isOn);
        Assert.True(AudioListener.pause);
        Assert.Same(ctrl.volumeOff, ctrl.soundIcon.sprite);
        ctrl.SoundBtn.isOn = true;
        Assert.False(AudioListener.pause);
        Assert.True(PersistentData.isSoundOn);
        Assert.Same(ctrl.volumeOn, ctrl.soundIcon.sprite);
    }

    [Fact]
    public void SoundButtonAppliesTheSavedChoiceClicksAndPlaysMusic()
    {
        PlayerPrefs.SetInt("SoundOn", 0);
        var go = new GameObject("audio");
        var sfx = On<AudioSource>(go);
        var click = new AudioClip();
        // The AudioManager shares the sfx source, and its entry named "button" is the clip that a
        // sound-button click plays.
        On<AudioManager>(go).sfxSounds = new[] { new Sounds { name = "button", Clip = click } };
        var am = On<NewAudioManager>(go);
        am.soundButton = On<Button>(new GameObject("sound"));
        am.soundButton.image = On<Image>(am.soundButton.gameObject);
        am.soundOnSprite = new Sprite(); am.soundOffSprite = new Sprite();
        var theme = new AudioClip();
        am.musicSounds = new[] { new Sounds { name = "theme", Clip = theme } };
        am.musicSource = On<AudioSource>(new GameObject("music"));
        // On the first frame the saved 0 is applied, which gives volume 0 and the off sprite.
        Engine.Frame();
        Assert.Equal(0f, sfx.volume);
        Assert.Same(am.soundOffSprite, am.soundButton.image.sprite);

        // The click switches sound on. It plays the button clip once, restores volume 1, saves 1
        // and shows the on sprite.
        am.soundButton.onClick.Invoke();
        Assert.Equal(new[] { click }, sfx.Played);
        Assert.Equal(1f, sfx.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.Same(am.soundOnSprite, am.soundButton.image.sprite);

        NewAudioManager.Instance.PlayMusic("theme");
        Assert.Same(theme, am.musicSource.clip);
        Assert.True(am.musicSource.isPlaying);
    }

    [Fact]
    public void UiHelpersRunOnTheirMessages()
    {
        // A safe area starting at y 96 on a 1920-high screen gives anchorMin.y = 96 / 1920 = 0.05
        // as soon as the component is added.
        Screen.safeArea = new Rect(0, 96, 1080, 1728);
        var panel = new GameObject("panel", typeof(RectTransform));
        On<SafeArea>(panel);
        var rt = (RectTransform)panel.transform;
        Assert.Equal(0.05f, rt.anchorMin.y, 3);
        Screen.safeArea = new Rect(0, 0, 1080, 1920);
        // A changed safe area is picked up on the next frame, and full height gives anchorMax.y 1.
        Engine.Frame();
        Assert.Equal(1f, rt.anchorMax.y, 3);

        var label = On<AutoScaleUILabel>(new GameObject("label"));
        label.background = (RectTransform)new GameObject("bg", typeof(RectTransform)).transform;
        // widthStart 40 plus 12 for each of the three characters of "250" gives 40 + 36 = 76.
        label.widthStart = 40; label.widthPerUnit = 12;
        label.GetComponent<Text>().text = "250";
        var fps = Engine.Place<FPSDisplay>();
        var off = Engine.Place<AutoDisableMe>();
        var timer = Engine.Place<mytimer>();
        timer._textMesh = On<Text>(new GameObject("time"));
        Engine.Frame();
        Assert.Equal(76f, label.background.sizeDelta.x);
        Assert.True(off.gameObject.activeSelf);
        off.imageCheck.gameObject.SetActive(false);
        timer.StartTimer();
        // StartTimer is called twice, yet after 3.05 s the text reads "3", so the second call does
        // not double the count.
        timer.StartTimer();
        Engine.Step(3.05f);
        Assert.False(off.gameObject.activeSelf);
        // The stepped frames show as 33.3 ms, or 30 fps.
        Assert.Equal("33.3 ms (30 fps)", fps.fpsText.text);
        Assert.Equal("3", timer._textMesh.text);
        timer.StopTimer();
        Engine.Step(2f);
        Assert.Equal("3", timer._textMesh.text);

        var states = Engine.Place<GameStates>();
        GameStates.Instance.StartGame();
        Assert.Equal(GameStateManagerBase.e_GameState.Playing, states.GetCurrentState());
        GameStates.Instance.GameOver();
        Assert.True(states.IsGameOver());
    }

    [Fact]
    public void CountdownLabelThenLoadsTheChosenLevelOnce()
    {
        int loads = 0;
        Engine.RegisterScene("Level1", () => loads++);
        Engine.Place<UIRunChoice>().levelName = "Level1";
        var count = Engine.Place<UpdateCountTime>();
        On<CanvasGroup>(count.parentMe);
        On<Text>(count.gameObject);
        // The label reads "1" about two seconds in, and the level has loaded by four. Two more
        // seconds leave loads at 1, so the level is loaded only once.
        Engine.Step(2.05f);
        Assert.Equal("1", count.GetComponent<Text>().text);
        Engine.Step(2f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Engine.Step(2f);
        Assert.Equal(1, loads);
    }

    [Fact]
    public void UtilityCalls()
    {
        var a = new Node(); a.next = a;
        Assert.Contains("...", Dumper.Dump(a));
        Assert.Contains("0: 1\n1: 2", Dumper.Dump(new List<int> { 1, 2 }));
        LogUtils.LogObject<object>(a);
        Assert.Contains(Debug.Lines, l => l.message == "Obj Fields : name=a ,next=" + a);

        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Values are written under de-DE and read under en-US, and 2.5 survives the change of
        // decimal separator. The key written with -1000 as the third argument reads back as the
        // default 0, while the keys written with 0 and 60000 keep their values.
        PlayerPrefsUtils.SetString("s", "kept", 0);
        PlayerPrefsUtils.SetInt("n", 5, -1000);
        PlayerPrefsUtils.SetFloat("f", 2.5f, 60000);
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Assert.Equal("kept", PlayerPrefsUtils.GetString("s"));
        Assert.Equal(0, PlayerPrefsUtils.GetInt("n", 0));
        Assert.Equal(2.5f, PlayerPrefsUtils.GetFloat("f", 0));
        CultureInfo.CurrentCulture = culture;
        Assert.InRange(TimeUtils.GetCurrTimeInMilliSeconds() - System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), -1000, 1000);

        var list = new List<int> { 1, 2, 3, 4 };
        list.Shuffle();
        Assert.Equal(new[] { 1, 2, 3, 4 }, list.OrderBy(x => x));
        Assert.Contains(list.PickRandom(), list);
        // GetBoolean(0) is never true across 200 draws.
        Assert.DoesNotContain(Enumerable.Range(0, 200), _ => RandomGeneratorUtils.GetBoolean(0));
        // GetRandomInt(1, 2) can only return 1, so the upper bound is excluded.
        Assert.Equal(1, RandomGeneratorUtils.GetRandomInt(1, 2));
    }
}
