// Stands in for DOTween's Tween, Tweener and Sequence (DG.Tweening): linear, driven by the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InSine, InOutSine, InOutCubic, InBack, OutBack }

    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        public object target;
        internal float delay, duration;
        internal int loops = 1;
        internal LoopType loopType;
        /// <summary>
        /// The ease is Linear by default and Apply never reads it, so every tween here moves at
        /// constant speed; DOTween shapes progress by the ease and defaults to OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool ignoreTimeScale, autoKill = true, active = true, playing = true, started, complete, nested;
        internal TweenCallback onStart, onUpdate, onComplete, onKill, onStepComplete;
        internal float elapsed;
        private int stepsDone;

        internal float FullDuration { get { return delay + (loops < 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1)); } }

        protected virtual void Startup() { }
        protected abstract void Apply(float p, int loop);

        internal void Update(float dt)
        {
            if (active && playing)
                Goto(elapsed + dt);
        }

        internal void Goto(float time)
        {
            elapsed = time;
            if (time < delay || !active)
                return;
            if (!started)
            {
                started = true;
                Startup();
                if (onStart != null) onStart();
            }
            int count = loops < 0 ? -1 : Math.Max(loops, 1);
            float t = time - delay;
            int loop = duration > 0 ? (int)Math.Min(t / duration, int.MaxValue - 1) : (count < 0 ? 0 : count);
            bool done = count >= 0 && loop >= count;
            if (done)
                loop = count - 1;
            float p = done || duration <= 0 ? 1 : (t - loop * duration) / duration;
            if (!done)
                complete = false;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p, loop);
            if (onUpdate != null) onUpdate();
            int steps = done ? count : loop;
            if (stepsDone > steps)
                stepsDone = steps;
            for (; stepsDone < steps; stepsDone++)
                if (onStepComplete != null) onStepComplete();
            if (done && !complete)
            {
                complete = true;
                if (onComplete != null) onComplete();
                if (autoKill && !nested)
                    Kill();
            }
        }

        public void Kill(bool complete = false)
        {
            if (!active)
                return;
            if (complete && !this.complete && loops >= 0)
                Goto(FullDuration);
            if (!active)
                return;
            active = false;
            DOTween.tweens.Remove(this);
            OnKilled();
            if (onKill != null) onKill();
        }

        internal virtual void OnKilled() { }

        public void Rewind(bool includeDelay = true)
        {
            playing = false;
            if (started)
                Apply(0, 0);
            complete = false;
            stepsDone = 0;
            elapsed = includeDelay ? 0 : delay;
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> set;

        protected override void Startup() { if (startup != null) startup(); }
        protected override void Apply(float p, int loop) { set(p); }

        internal static Tweener Make<T, E>(DOGetter<T> getter, DOSetter<T> setter, E end, float duration, Func<T, E, float, T> lerp, object target)
        {
            T start = default(T);
            var tw = new Tweener { duration = duration, target = target };
            tw.startup = () => start = getter();
            tw.set = p => setter(lerp(start, end, p));
            return DOTween.Add(tw);
        }
    }

    public class Sequence : Tween
    {
        private class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public int firedLoop = -1;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastEnd;
        private int lastLoop = -1;

        private Sequence Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                DOTween.tweens.Remove(t);
                t.nested = true;
            }
            items.Add(new Item { at = at, tween = t, callback = cb });
            lastEnd = Math.Max(lastEnd, at + (t == null ? 0 : t.FullDuration));
            duration = Math.Max(duration, lastEnd);
            return this;
        }

        public Sequence Append(Tween t) { return Add(lastEnd, t, null); }
        public Sequence Insert(float at, Tween t) { return Add(at, t, null); }
        public Sequence AppendCallback(TweenCallback cb) { return Add(lastEnd, null, cb); }
        public Sequence AppendInterval(float interval) { lastEnd += interval; duration = Math.Max(duration, lastEnd); return this; }

        public Sequence PrependInterval(float interval)
        {
            foreach (var i in items)
                i.at += interval;
            lastEnd += interval;
            duration += interval;
            return this;
        }

        protected override void Apply(float p, int loop)
        {
            if (lastLoop >= 0 && loop != lastLoop)
                Run(loopType == LoopType.Yoyo && lastLoop % 2 == 1 ? 0 : duration, lastLoop);
            lastLoop = loop;
            Run(p * duration, loop);
        }

        private void Run(float time, int loop)
        {
            foreach (var i in items.ToArray())
            {
                if (i.tween != null)
                    i.tween.Goto(time - i.at);
                else if (time >= i.at && i.firedLoop != loop)
                {
                    i.firedLoop = loop;
                    i.callback();
                }
            }
        }

        internal override void OnKilled()
        {
            foreach (var i in items)
                if (i.tween != null)
                    i.tween.Kill();
        }
    }
}
