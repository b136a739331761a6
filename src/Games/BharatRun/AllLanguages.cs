/*
 * Holds localized text, fonts and icons as public static lists on the type itself, so any code can
 * read or fill them without a reference to a component instance. Each list starts empty, and the
 * class has no methods of its own, so other code must add entries before anything reads them. The
 * tables belong to the type, not to a component, so they keep their contents across scene loads
 * and when a component is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.BharatRun
{
/// <summary>
/// Deriving from MonoBehaviour lets the class be attached to a GameObject. Unity does not serialize
/// static fields, though, so none of these tables appear in the Inspector or are saved with a
/// scene. Their values exist only after code assigns them at runtime.
/// </summary>
public class AllLanguages : MonoBehaviour
{
    /// <summary>
    /// This is a single shared string rather than a per-entry list. Assigning it from any instance
    /// or script changes it for every reader at once.
    /// </summary>
    public static string gameName = "";

    /// <summary>
    /// Sprites here are Unity asset references. An entry can become a destroyed object if its asset
    /// is unloaded, and the list would still hold it.
    /// </summary>
    public static List<Sprite> listIconLang = new();

    /// <summary>
    /// There are two separate font lists, this one and listFontLangB. A caller that picks a font by
    /// position must have added entries to whichever list it reads. Indexing past Count throws
    /// ArgumentOutOfRangeException rather than returning null.
    /// </summary>
    public static List<Font> listFontLangA = new();

    public static List<Font> listFontLangB = new();

    /// <summary>
    /// This list holds bool values, not references. An entry that exists is false unless it was
    /// explicitly added as true, and reading before any Add throws.
    /// </summary>
    public static List<bool> listSupport = new();

    /// <summary>
    /// Like every list field here, this is reassignable as well as mutable. Replacing the list
    /// object with a new one leaves any reader that cached the old reference looking at stale
    /// contents.
    /// </summary>
    public static List<string> listLanguage = new();

    public static List<string> listLangShort = new();

    /// <summary>
    /// Every string table from here down starts as an empty List, so a lookup such as
    /// menuWaitMoment[i] fails until entries are added.
    /// </summary>
    public static List<string> menuWaitMoment = new();

    public static List<string> menuTapToPlay = new();

    public static List<string> menuGetFree = new();

    public static List<string> menuOn = new();

    public static List<string> menuOff = new();

    public static List<string> menuLow = new();

    public static List<string> menuMedium = new();

    public static List<string> menuHigh = new();

    public static List<string> menuFriend = new();

    public static List<string> menuCountry = new();

    public static List<string> menuApply = new();

    public static List<string> menuCancel = new();

    public static List<string> menuUpVideo = new();

    public static List<string> menuMissions = new();

    public static List<string> menuChallenge = new();

    public static List<string> menuTitleMissions = new();

    public static List<string> menuTitleChallenge = new();

    public static List<string> menuNoMissions = new();

    public static List<string> menuNoChallenge = new();

    public static List<string> menuNoteMissions = new();

    public static List<string> menuNoteChallenge = new();

    public static List<string> menuTopRun = new();

    public static List<string> menuHero = new();

    public static List<string> menuShop = new();

    public static List<string> menuOnline = new();

    public static List<string> menuPlay = new();

    public static List<string> menuGetHoverboard = new();

    public static List<string> menuGetKeys = new();

    public static List<string> menuShare = new();

    public static List<string> menuButtonShare = new();

    public static List<string> menuNoteShare = new();

    public static List<string> menuInvite = new();

    public static List<string> menuButtonInvite = new();

    public static List<string> menuNoteInvite = new();

    public static List<string> menuFindOpponents = new();

    public static List<string> menuRate = new();

    public static List<string> menuButtonRate = new();

    public static List<string> menuNoteRate = new();

    public static List<string> menuNoteHoverboard = new();

    public static List<string> menuNoteKeys = new();

    public static List<string> menuPleaseWait = new();

    public static List<string> menuClickView = new();

    public static List<string> menuSetting = new();

    public static List<string> menuLanguage = new();

    public static List<string> menuBGMusic = new();

    public static List<string> menuActionSound = new();

    public static List<string> menuLevelEffect = new();

    public static List<string> menuSkyEffect = new();

    public static List<string> menuSensitivity = new();

    public static List<string> menuSpeedJump = new();

    public static List<string> menuCompititor = new();

    public static List<string> menuCurvedWorld = new();

    public static List<string> menuPrivacyPolicy = new();

    public static List<string> menuQuitGame = new();

    public static List<string> menuInforDetail = new();

    public static List<string> menuInforStart = new();

    public static List<string> menuInforEnd = new();

    public static List<string> menuMessageInvite = new();

    public static List<string> menuTitleInvite = new();

    public static List<string> playBonus = new();

    public static List<string> playRoad = new();

    public static List<string> playWinTop = new();

    public static List<string> playLoseTop = new();

    public static List<string> playWinDown = new();

    public static List<string> playLoseDown = new();

    public static List<string> playYouWin = new();

    public static List<string> playYouLose = new();

    public static List<string> playCoins = new();

    public static List<string> playWinXTimes = new();

    public static List<string> playBonusTitle = new();

    public static List<string> playBonusButton = new();

    public static List<string> playBonusContent = new();

    public static List<string> playHighScore = new();

    public static List<string> playSwipeLeft = new();

    public static List<string> playSwipeRight = new();

    public static List<string> playSwipeUp = new();

    public static List<string> playSwipeDown = new();

    public static List<string> playUseHoverboard = new();

    public static List<string> playUseHoverbike = new();

    public static List<string> playBeginMove = new();

    public static List<string> playSaveMe = new();

    public static List<string> playSetting = new();

    public static List<string> playGoHome = new();

    public static List<string> playStartIn = new();

    public static List<string> playKeyNeed = new();

    public static List<string> heroCharacters = new();

    public static List<string> heroHoverboard = new();

    public static List<string> heroNotEnough = new();

    public static List<string> heroSelected = new();

    public static List<string> heroUnlocked = new();

    /// <summary>
    /// Only the outer list is created here. Each inner List&lt;string&gt; must be created and added
    /// before strings can go into it. For example, heroInfoHero[0][1] needs at least one inner list
    /// whose Count is 2 or more.
    /// </summary>
    public static List<List<string>> heroInfoHero = new();

    public static List<List<string>> heroInfoHoverboard = new();

    public static List<string> topScore = new();

    public static List<string> topNoName = new();

    public static List<string> topDoubleCoin = new();

    public static List<string> topLoading = new();

    public static List<string> topTopFriend = new();

    public static List<string> topTopCountry = new();

    public static List<string> topTopWorld = new();

    public static List<string> topTopMultiplayer = new();

    public static List<string> topLoginFacebook = new();

    public static List<string> topNoteGetStart = new();

    public static List<string> topNoteGetEnd = new();

    public static List<string> shopButtonBuy = new();

    public static List<string> shopBuyItem = new();

    public static List<string> shopUpgrades = new();

    public static List<string> shopBuyCoin = new();

    public static List<string> shopBuyKey = new();

    public static List<string> shopSingleUse = new();

    public static List<string> shopTotal = new();

    public static List<string> shopUseRight = new();

    public static List<string> shopNotEnough = new();

    public static List<string> shopMaxLevel = new();

    public static List<string> shopMaxNumber = new();

    /// <summary>
    /// This is nested like heroInfoHero. Clearing the outer list drops every inner list at once,
    /// while clearing one inner list leaves the others untouched.
    /// </summary>
    public static List<List<string>> shopPackage = new();

    public static List<string> shopStartPurchase = new();

    public static List<string> shopEndCoinPurchase = new();

    public static List<string> shopEndKeysPurchase = new();

    public static List<string> shopHoverboard = new();

    public static List<string> shopChestBox = new();

    public static List<string> shopHeadStart = new();

    public static List<string> shopScoreBooster = new();

    public static List<string> shopJetpack = new();

    public static List<string> shopSneaker = new();

    public static List<string> shopCoinMagnet = new();

    public static List<string> shop2xMultiplier = new();

    public static List<string> shopHoverbike = new();

    public static List<string> shopDetailUpgrades = new();

    public static List<string> shopDetailHoverboard = new();

    public static List<string> shopDetailChestbox = new();

    public static List<string> shopDetailHeadstart = new();

    public static List<string> shopDetailScoreBooster = new();

    public static List<string> otherNewHighScore = new();

    public static List<string> otherTapContinue = new();

    public static List<string> otherTapOpen = new();

    /// <summary>
    /// This is a two-level table paired by name with otherInfoItemBonus. Nothing here ties their
    /// lengths together, so code reading both with the same indices must keep them in step itself.
    /// </summary>
    public static List<List<string>> otherNameItemBonus = new();

    public static List<List<string>> otherInfoItemBonus = new();

    public static List<string> notifiTitle = new();

    /// <summary>
    /// These are the last of the static tables. Being static, they are reachable even when no
    /// AllLanguages component exists in the scene.
    /// </summary>
    public static List<string> notifiContent = new();
}
}
