// Stands in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): linear tweens on Unity components.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.Make(() => target.alpha, v => target.alpha = v, endValue, duration, DOTween.Lerp, target);
        }

        /// <summary>
        /// The snapping argument is ignored here and in the other moves; DOTween rounds the values
        /// to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.position, v => target.position = v, endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition, v => target.localPosition = v, endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition.z, z => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, z), endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(() => target.localScale, v => target.localScale = v, endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Each Euler angle is lerped on its own, so going from 350 to 10 degrees turns back
        /// through 180; DOTween's default rotate mode takes the shortest way.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, DOTween.Lerp, target);
        }

        /// <summary>
        /// The vibrato argument is ignored: each update draws a fresh random offset that shrinks by
        /// 1 - p, whereas DOTween uses vibrato to set how many shakes occur.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10)
        {
            var random = new System.Random();
            Func<float> r = () => (float)(random.NextDouble() * 2 - 1);
            return Tweener.Make(() => target.localPosition, v => target.localPosition = v, Vector3.zero, duration,
                (a, b, p) => p >= 1 ? a : new Vector3(a.x + strength.x * r() * (1 - p), a.y + strength.y * r() * (1 - p), a.z + strength.z * r() * (1 - p)), target);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, DOTween.Lerp, target);
        }

        public static Tweener DOOffset(this Material target, Vector2 endValue, float duration)
        {
            return Tweener.Make(() => target.mainTextureOffset, v => target.mainTextureOffset = v, endValue, duration, DOTween.Lerp, target);
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
