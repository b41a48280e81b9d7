// Stands in for DOTween's static DOTween class, DOVirtual and the tween settings extensions (DG.Tweening).
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public static partial class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static partial void Hook();

        internal static T Add<T>(T t) where T : Tween
        {
            Hook();
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// Empty here; DOTween resizes its tween pools.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        public static int Kill(object targetOrId, bool complete = false)
        {
            // Matches only the target by reference here; DOTween also matches ids set with SetId.
            var list = tweens.Where(t => ReferenceEquals(t.target, targetOrId)).ToList();
            foreach (var t in list)
                t.Kill(complete);
            return list.Count;
        }

        public static Sequence Sequence() { return Add(new Sequence()); }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence().AppendInterval(delay);
            s.onStepComplete = callback;
            s.ignoreTimeScale = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// Incremental plays like Restart here; DOTween adds each loop's change onto the last.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T Play<T>(this T t) where T : Tween { t.playing = true; return t; }
    }
}
