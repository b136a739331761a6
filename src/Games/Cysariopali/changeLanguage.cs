/*
 * Styles a TextMeshPro label for the current language and, for UI text, fills it with the
 * translation of langEntry. Awake loads the English and general fonts from Resources, so they are
 * ready when Start uses them. Start skips all font and text work when langEntry is empty. 3D text
 * gets fonts only, while UI text also gets its translated string. Separately from all of that, a
 * CurvedWorldController on the same object takes its bend size from GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using VacuumShaders.CurvedWorld;

namespace Games.Cysariopali
{
    public class changeLanguage : MonoBehaviour
    {
        public bool is3dText;
        public bool needsColoredFont;

        public string langEntry;
        private Font enFont;
        private Material enFontMat;
        private Font generalFont;
        private Material generalFontMat;

        private void Awake()
        {
            // Paths are relative to a Resources folder; a missing asset loads as null.
            enFont = Resources.Load<Font>("Fonts/Fredoka-Medium");
            enFontMat = Resources.Load<Material>("Fonts/Fredoka-Medium SDF Black Border");
            generalFont = Resources.Load<Font>("Fonts/Fredoka-SemiBold SDF");
            generalFontMat = Resources.Load<Material>("Fonts/Fredoka-SemiBold SDF");
        }

        void Start()
        {
            // With an empty langEntry, the label keeps the font and text set in the scene.
            if(langEntry != "")
            {
                if (is3dText)
                {
                    TextMeshPro text = GetComponent<TextMeshPro>();
                    // The English font is set first, then the language's own.
                    text.font = TMP_FontAsset.CreateFontAsset(enFont);
                    text.fontSharedMaterial = enFontMat;

                    // LanguageManager's numbering: 1 is English, the other languages share the
                    // general font.
                    switch (LanguageManager.LangValue)
                    {
                        case 1:
                            text.font = TMP_FontAsset.CreateFontAsset(enFont);
                            text.fontSharedMaterial = enFontMat;
                            break;
                        default:
                            text.font = TMP_FontAsset.CreateFontAsset(generalFont);
                            if(needsColoredFont)
                                text.fontSharedMaterial = generalFontMat;
                            break;
                    }
                }
                else
                {
                    // UI labels make the same font choice as 3D ones, without first setting the
                    // English font.
                    TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();
                    
                    switch(LanguageManager.LangValue)
                    {
                        case 1:
                            text.font = TMP_FontAsset.CreateFontAsset(enFont);
                            text.fontSharedMaterial = enFontMat;
                            break;
                        default:
                            text.font = TMP_FontAsset.CreateFontAsset(generalFont);
                            if(needsColoredFont)
                                text.fontSharedMaterial = generalFontMat;
                            break;
                    }

                    switch (langEntry)
                    {
                        case "":
                            break;
                        default:
                            // Translate returns an empty string when no language was set, which
                            // blanks the label.
                            text.text = LanguageManager.Translate(langEntry);
                            break;
                    }
                }
            }

            if(transform.GetComponent<CurvedWorldController>() != null)
            {
                    CurvedWorldController curveController = transform.GetComponent<CurvedWorldController>();
                    // This runs whether or not langEntry is set.
                    curveController._H_CurvedWorld_Bend_Size = GameManager.curveRadius;
            }
        }
    }
}
