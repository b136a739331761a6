// Stand-in for DOTween's sprite module (DG.Tweening.ShortcutExtensions43): SpriteRenderer.DOFade.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions43
    {
        /// <summary>Tweens only the alpha of the renderer's color, as DOTween's alpha-only color tween does.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration) =>
            DOTween.Make<Color, Color, ColorOptions>(target, () => target.color, c => { Color now = target.color; now.a = c.a; target.color = now; },
                new Color(0, 0, 0, endValue), duration, c => c, (a, b, e) => new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));
    }
}
