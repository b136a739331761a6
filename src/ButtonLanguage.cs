using TMPro;
using UnityEngine;
using MyManagerHihi;

public class ButtonLanguage : MonoBehaviour
{
    public int indexLang;
    public GameObject listLanguageBox;

    /// <summary>
    /// Closes the language list, then stores this button's index on the shared GameManager before
    /// applying the language.
    /// </summary>
    public void ClickButton()
    {
        listLanguageBox.SetActive(false);
        GameManager.instance.indexLanguageCurrent = indexLang;
        GameManager.instance.SetLanguage();
    }
}
