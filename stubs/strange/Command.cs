// Stands in for StrangeIoC's commands and signal command binder (strange.extensions.command).
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
    public class Command
    {
        public bool retain { get; private set; }

        public virtual void Execute() { }
        /// <summary>
        /// Retain and Release only flip this flag, which Run never reads; in StrangeIoC a retained
        /// command stays alive until Release hands it back to the binder.
        /// </summary>
        public void Retain() { retain = true; }
        public void Release() { retain = false; }
    }

    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public CommandBinding To<T>() where T : Command { commands.Add(typeof(T)); return this; }
    }

    public class SignalCommandBinder
    {
        private readonly InjectionBinder injectionBinder;
        private readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();
        private readonly HashSet<BaseSignal> attached = new HashSet<BaseSignal>();

        public SignalCommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
            injectionBinder.Created += o =>
            {
                var s = o as BaseSignal;
                if (s != null && bindings.ContainsKey(s.GetType()))
                    Attach(s);
            };
        }

        public CommandBinding Bind<T>() where T : BaseSignal { return Bind(typeof(T)); }
        public CommandBinding Bind(Type signalType)
        {
            CommandBinding b;
            if (!bindings.TryGetValue(signalType, out b))
                bindings[signalType] = b = new CommandBinding();
            if (injectionBinder.GetBinding(signalType) == null)
                injectionBinder.Bind(signalType).ToSingleton();
            Attach((BaseSignal)injectionBinder.GetInstance(signalType));
            return b;
        }

        private void Attach(BaseSignal signal)
        {
            if (attached.Add(signal))
                signal.BaseListener += args => Run(signal, args);
        }

        private void Run(BaseSignal signal, object[] args)
        {
            CommandBinding b;
            if (!bindings.TryGetValue(signal.GetType(), out b))
                return;
            var types = signal.GetTypes().ToArray();
            var injector = (Injector)injectionBinder.injector;
            foreach (var t in b.commands.ToArray())
            {
                var cmd = (Command)injector.Create(t);
                injector.Inject(cmd, types, args);
                cmd.Execute();
            }
        }
    }
}
