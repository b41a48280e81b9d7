// Stands in for DOTween's generic tweens (DOTween.To, ToAlpha) and drives every tween from UnityEngine.FrameLoop.Tick.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTween
    {
        private static bool hooked;

        static partial void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            // Tweens advance only when FrameLoop.Tick fires and all are dropped on
            // FrameLoop.OnReset, not on DOTween's own per-frame update.
            FrameLoop.Tick += dt =>
            {
                foreach (var t in tweens.ToArray())
                {
                    try { t.Update(t.ignoreTimeScale ? dt : Time.deltaTime); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            };
            FrameLoop.OnReset += tweens.Clear;
        }

        internal static float Lerp(float a, float b, float p) { return a + (b - a) * p; }
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float p) { return new Vector2(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p)); }
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p) { return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p)); }
        internal static Color Lerp(Color a, Color b, float p) { return new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p)); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.Make(getter, setter, endValue, duration, Lerp, null);
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Tweener.Make(getter, setter, endValue, duration, Lerp, null);
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Tweener.Make(() => startValue, setter, endValue, duration, Lerp, null);
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Tweener.Make(getter, setter, endValue, duration, (a, b, p) => new Color(a.r, a.g, a.b, Lerp(a.a, b, p)), null);
        }
    }
}
