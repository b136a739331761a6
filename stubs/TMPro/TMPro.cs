// Stand-in for TextMesh Pro (TMPro): texts that hold their string, font asset and material and
// draw nothing. TMP_Text is concrete here (abstract in TMP) so that a scene field of that type
// gets a blank text as a saved scene would give it one.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Asset : ScriptableObject
    {
        public Material material;
    }

    public class TMP_FontAsset : TMP_Asset
    {
        public Font sourceFontFile { get; internal set; }

        public static TMP_FontAsset CreateFontAsset(Font font)
        {
            var asset = CreateInstance<TMP_FontAsset>();
            asset.name = font?.name ?? "";
            asset.sourceFontFile = font;
            asset.material = new Material { name = asset.name + " Material" };
            return asset;
        }
    }

    public class TMP_Text : MaskableGraphic
    {
        string m_text = "";
        public virtual string text { get => m_text; set => m_text = value; }
        public TMP_FontAsset font { get; set; }
        public virtual Material fontSharedMaterial { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
