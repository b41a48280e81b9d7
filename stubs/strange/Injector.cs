// Stands in for StrangeIoC's injector and injection binder (strange.extensions.injector).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.impl;

namespace strange.extensions.injector.api
{
    public interface IInjector
    {
        object Inject(object target);
        object Inject(object target, bool attemptConstructorInjection);
    }

    public interface IInjectionBinder
    {
        IInjector injector { get; }
        InjectionBinding Bind<T>();
        InjectionBinding Bind(Type key);
        InjectionBinding GetBinding(Type key, object name = null);
        T GetInstance<T>();
        T GetInstance<T>(object name);
    }
}

namespace strange.extensions.injector.impl
{
    using strange.extensions.injector.api;

    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }

    public class InjectionBinding
    {
        public Type key { get; private set; }
        public Type valueType { get; private set; }
        public object value { get; private set; }
        public object name { get; private set; }
        public bool isSingleton { get; private set; }

        public InjectionBinding(Type key) { this.key = key; valueType = key; }

        public InjectionBinding To<T>() { return To(typeof(T)); }
        public InjectionBinding To(Type type) { valueType = type; return this; }
        public InjectionBinding ToSingleton() { isSingleton = true; return this; }
        public InjectionBinding ToValue(object o) { value = o; if (o != null) valueType = o.GetType(); return this; }
        public InjectionBinding ToName(object n) { name = n; return this; }
        internal void SetInstance(object o) { value = o; }
    }

    public class InjectionBinder : IInjectionBinder
    {
        private readonly List<InjectionBinding> bindings = new List<InjectionBinding>();
        private readonly Injector inj;
        internal event Action<object> Created;

        public InjectionBinder() { inj = new Injector(this); }

        public IInjector injector { get { return inj; } }

        public InjectionBinding Bind<T>() { return Bind(typeof(T)); }
        public InjectionBinding Bind(Type key)
        {
            var b = new InjectionBinding(key);
            bindings.Add(b);
            return b;
        }

        public InjectionBinding GetBinding(Type key, object name = null)
        {
            return bindings.LastOrDefault(b => b.key == key && Equals(b.name, name));
        }

        public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
        public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }
        public object GetInstance(Type key) { return GetInstance(key, null); }
        public object GetInstance(Type key, object name)
        {
            var b = GetBinding(key, name);
            if (b == null)
                throw new InjectionException("No binding for " + key + (name == null ? "" : " named " + name));
            return Resolve(b);
        }

        internal object Resolve(InjectionBinding b)
        {
            if (b.value != null)
                return b.value;
            object o = inj.Create(b.valueType);
            if (b.isSingleton)
                b.SetInstance(o);
            inj.Inject(o);
            if (Created != null)
                Created(o);
            return o;
        }
    }

    public class Injector : IInjector
    {
        private class Point
        {
            public Type type;
            public object name;
            public Action<object, object> set;
        }

        private static readonly Dictionary<Type, Point[]> points = new Dictionary<Type, Point[]>();
        private static readonly Dictionary<Type, MethodInfo[]> postConstructs = new Dictionary<Type, MethodInfo[]>();
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly InjectionBinder binder;

        public Injector(InjectionBinder binder) { this.binder = binder; }

        internal object Create(Type type)
        {
            if (type.IsAbstract)
                throw new InjectionException("Cannot instantiate " + type + "; bind it To a concrete type");
            var ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null)
                return Activator.CreateInstance(type);
            return ctor.Invoke(ctor.GetParameters().Select(p => Find(p.ParameterType, null, null, null)).ToArray());
        }

        public object Inject(object target) { return Inject(target, true); }
        /// <summary>
        /// attemptConstructorInjection is ignored, and only members and [PostConstruct] methods are
        /// handled; StrangeIoC runs constructor injection when the flag is true.
        /// </summary>
        public object Inject(object target, bool attemptConstructorInjection) { return Inject(target, null, null); }

        internal object Inject(object target, Type[] argTypes, object[] args)
        {
            if (target == null)
                return null;
            foreach (var p in PointsOf(target.GetType()))
            {
                object v = Find(p.type, p.name, argTypes, args);
                // A point with no binding is skipped and keeps its current value, whereas
                // StrangeIoC throws an InjectionException for a null binding.
                if (v != null)
                    p.set(target, v);
            }
            foreach (var m in PostConstructsOf(target.GetType()))
                m.Invoke(target, null);
            return target;
        }

        private object Find(Type type, object name, Type[] argTypes, object[] args)
        {
            // An unnamed point takes the first signal argument of exactly its type before any
            // binding is consulted; StrangeIoC's signal command binder refuses signals with two
            // arguments of one type.
            if (name == null && argTypes != null)
                for (int i = 0; i < argTypes.Length; i++)
                    if (argTypes[i] == type)
                        return args[i];
            var b = binder.GetBinding(type, name);
            return b == null ? null : binder.Resolve(b);
        }

        private static IEnumerable<Type> Chain(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                yield return t;
        }

        private static Point[] PointsOf(Type type)
        {
            Point[] list;
            if (points.TryGetValue(type, out list))
                return list;
            var seen = new HashSet<string>();
            var result = new List<Point>();
            foreach (var t in Chain(type))
            {
                foreach (var pi in t.GetProperties(Flags))
                {
                    var a = pi.GetCustomAttribute<InjectAttribute>();
                    if (a != null && pi.CanWrite && seen.Add(pi.Name))
                        result.Add(new Point { type = pi.PropertyType, name = a.name, set = pi.SetValue });
                }
                foreach (var fi in t.GetFields(Flags))
                {
                    var a = fi.GetCustomAttribute<InjectAttribute>();
                    if (a != null && seen.Add(fi.Name))
                        result.Add(new Point { type = fi.FieldType, name = a.name, set = fi.SetValue });
                }
            }
            return points[type] = result.ToArray();
        }

        private static MethodInfo[] PostConstructsOf(Type type)
        {
            MethodInfo[] list;
            if (postConstructs.TryGetValue(type, out list))
                return list;
            var seen = new HashSet<string>();
            var result = Chain(type).SelectMany(t => t.GetMethods(Flags))
                .Where(m => m.GetCustomAttribute<PostConstructAttribute>() != null && m.GetParameters().Length == 0)
                .Where(m => seen.Add(m.Name)).Reverse().ToArray();
            return postConstructs[type] = result;
        }
    }
}
