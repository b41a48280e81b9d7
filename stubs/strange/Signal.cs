// Stands in for StrangeIoC's signals (strange.extensions.signal).
using System;
using System.Collections.Generic;
using System.Linq;

namespace strange.extensions.signal.impl
{
    public class BaseSignal
    {
        private readonly List<Delegate> listeners = new List<Delegate>();
        private readonly List<Delegate> once = new List<Delegate>();
        internal event Action<object[]> BaseListener;

        protected void Add(Delegate d) { if (d != null && !listeners.Contains(d)) listeners.Add(d); }
        protected void AddOnceListener(Delegate d) { if (d != null && !once.Contains(d)) once.Add(d); }
        protected void Remove(Delegate d) { listeners.Remove(d); once.Remove(d); }

        protected Delegate[] Take()
        {
            var all = listeners.Concat(once).ToArray();
            once.Clear();
            return all;
        }

        protected void Done(params object[] args)
        {
            if (BaseListener != null)
                BaseListener(args);
        }

        public virtual List<Type> GetTypes()
        {
            for (var t = GetType(); t != null; t = t.BaseType)
                if (t.IsGenericType && t.Namespace == typeof(BaseSignal).Namespace)
                    return t.GetGenericArguments().ToList();
            return new List<Type>();
        }
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action a) { Add(a); }
        public void AddOnce(Action a) { AddOnceListener(a); }
        public void RemoveListener(Action a) { Remove(a); }
        public void Dispatch()
        {
            foreach (Action a in Take()) a();
            Done();
        }
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> a) { Add(a); }
        public void AddOnce(Action<T> a) { AddOnceListener(a); }
        public void RemoveListener(Action<T> a) { Remove(a); }
        public void Dispatch(T t)
        {
            foreach (Action<T> a in Take()) a(t);
            Done(t);
        }
    }

    /// <summary>
    /// Unlike StrangeIoC's two- and three-argument signals, this one and the next have no AddOnce,
    /// so their listeners can only be added for every dispatch.
    /// </summary>
    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> a) { Add(a); }
        public void RemoveListener(Action<T, U> a) { Remove(a); }
        public void Dispatch(T t, U u)
        {
            foreach (Action<T, U> a in Take()) a(t, u);
            Done(t, u);
        }
    }

    public class Signal<T, U, V> : BaseSignal
    {
        public void AddListener(Action<T, U, V> a) { Add(a); }
        public void RemoveListener(Action<T, U, V> a) { Remove(a); }
        public void Dispatch(T t, U u, V v)
        {
            foreach (Action<T, U, V> a in Take()) a(t, u, v);
            Done(t, u, v);
        }
    }
}
