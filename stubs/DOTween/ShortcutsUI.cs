// Stand-in for DOTween's shortcut extensions on UI images (the DOTween UI module): a small working
// replacement, not the real package. Each shortcut tweens the image's own value on the stand-in's clock.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration)
            => ShortcutExtensions.Colour(target, () => target.color, x => target.color = x, endValue, duration, false);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
            => ShortcutExtensions.Colour(target, () => target.color, x => target.color = x, new Color(0f, 0f, 0f, endValue), duration, true);
        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
            => ShortcutExtensions.Float(target, () => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration);
    }
}
