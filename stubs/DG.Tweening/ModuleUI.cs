// Stands in for DOTween's UI module (DG.Tweening.DOTweenModuleUI): linear tweens on UI graphics.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return ShortcutExtensions.To(() => target.color, c => target.color = c, ShortcutExtensions.Alpha(target.color, endValue), duration, (a, b, p) => ShortcutExtensions.Alpha(a, DOTween.Lerp(a.a, b.a, p)), target);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return ShortcutExtensions.To(() => target.color, c => target.color = c, endValue, duration, DOTween.Lerp, target);
        }
    }
}
