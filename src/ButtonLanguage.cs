using TMPro;
using UnityEngine;
using Localization;

public class ButtonLanguage : MonoBehaviour
{
    public int indexLang;
    public GameObject listLanguageBox;

    /// <summary>
    /// Closes the language list, then stores this button's index (a LocalLangage value) on the
    /// LocalizationManager before applying the language.
    /// </summary>
    public void ClickButton()
    {
        listLanguageBox.SetActive(false);
        LocalizationManager.Instance.localLangage = (LocalizationManager.LocalLangage)indexLang;
        LocalizationManager.Instance.SetLanguage();
    }
}
