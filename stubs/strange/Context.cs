// Stands in for StrangeIoC's context and context view (strange.extensions.context).
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        void Launch();
        void AddView(object view);
    }

    public enum ContextKeys
    {
        CONTEXT,
        CONTEXT_VIEW
    }
}

namespace strange.extensions.context.impl
{
    public class MVCSContext : IContext
    {
        public static IContext firstContext;

        static MVCSContext()
        {
            FrameLoop.OnReset += () => firstContext = null;
        }

        private readonly MonoBehaviour view;
        private List<object> pendingViews = new List<object>();

        public MVCSContext(MonoBehaviour view)
        {
            if (firstContext == null)
                firstContext = this;
            this.view = view;
            contextView = view.gameObject;
            var binder = new InjectionBinder();
            injectionBinder = binder;
            commandBinder = new SignalCommandBinder(binder);
            binder.Bind<IInjectionBinder>().ToValue(binder);
            binder.Bind<IInjector>().ToValue(binder.injector);
            binder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
            binder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
            mapBindings();
            postBindings();
            Launch();
        }

        public GameObject contextView { get; private set; }
        public IInjectionBinder injectionBinder { get; private set; }
        public SignalCommandBinder commandBinder { get; private set; }

        protected virtual void mapBindings() { }

        protected virtual void postBindings()
        {
            injectionBinder.injector.Inject(view);
            var views = pendingViews;
            pendingViews = null;
            foreach (var v in views)
                injectionBinder.injector.Inject(v);
        }

        /// <summary>
        /// Empty here, while StrangeIoC's MVCSContext.Launch fires the context's start event, so
        /// nothing starts unless a subclass overrides it.
        /// </summary>
        public virtual void Launch() { }

        /// <summary>
        /// Views only get their injection points filled here, while StrangeIoC also creates and
        /// binds their mediators at this point.
        /// </summary>
        public void AddView(object view)
        {
            if (pendingViews != null)
                pendingViews.Add(view);
            else
                injectionBinder.injector.Inject(view);
        }
    }

    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            if (context != null && MVCSContext.firstContext == context)
                MVCSContext.firstContext = null;
        }
    }
}
