// Stands in for DOTween's UI module (DG.Tweening.DOTweenModuleUI): linear tweens on UI graphics.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Tweener.Make(() => target.color, c => target.color = c, endValue, duration, DOTween.Lerp, target);
        }
    }
}
