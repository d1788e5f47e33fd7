// Stand-in for StrangeIoC's contexts: a small working replacement written from the game's calls.
// A context made by its context view maps its bindings and dispatches ContextEvent.START. The
// contexts alive at one time share the cross-context bindings, and an event bound on the
// cross-context bridge that one context dispatches reaches the commands and listeners of the
// others.
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public enum ContextKeys { CONTEXT_VIEW, CONTEXT_DISPATCHER }

    public enum ContextEvent { START }

    [System.Flags]
    public enum ContextStartupFlags { AUTOMATIC = 0, MANUAL_MAPPING = 1, MANUAL_LAUNCH = 2 }

    public interface IBinder
    {
        void Bind(object key);
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public Context context { get; set; }

        protected virtual void OnDestroy() => context?.OnRemove();
    }

    /// <summary>The keys of the events that every context relays to the others.</summary>
    public class CrossContextBridge : IBinder
    {
        internal readonly HashSet<object> Keys = new HashSet<object>();
        public void Bind(object key) => Keys.Add(key);
    }

    public class Context
    {
        private static readonly List<Context> Contexts = new List<Context>();
        private static readonly CrossContextBridge Bridge = new CrossContextBridge();
        public static Context firstContext => Contexts.Count > 0 ? Contexts[0] : null;

        public object contextView { get; }

        public Context(MonoBehaviour view, ContextStartupFlags flags)
        {
            if (Contexts.Count == 0)
            {
                InjectionBinder.Cross.Clear();
                Bridge.Keys.Clear();
            }
            Contexts.Add(this);
            contextView = view;
            if (view is ContextView cv) cv.context = this;
            addCoreComponents();
            if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
            {
                mapBindings();
                // The views already under the context view are mediated before START.
                foreach (var child in view.GetComponentsInChildren<View>())
                    if (!child.registeredWithContext) AddView(child);
            }
            if ((flags & ContextStartupFlags.MANUAL_LAUNCH) == 0) Launch();
        }

        protected CrossContextBridge crossContextBridge => Bridge;
        protected virtual void addCoreComponents() { }
        protected virtual void mapBindings() { }
        public virtual void Launch() { }
        public virtual void AddView(View view) { }
        public virtual void RemoveView(View view) { }
        internal virtual void DispatchLocal(IEvent e) { }

        internal void Relay(IEvent e)
        {
            if (!Bridge.Keys.Contains(e.type)) return;
            foreach (var other in Contexts.ToArray())
                if (other != this) other.DispatchLocal(e);
        }

        public virtual void OnRemove() => Contexts.Remove(this);
    }

    public class MVCSContext : Context
    {
        protected IInjectionBinder injectionBinder;
        protected CommandBinder commandBinder;
        protected MediationBinder mediationBinder;
        protected EventDispatcher dispatcher;

        public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC) { }
        public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void addCoreComponents()
        {
            var injector = new InjectionBinder();
            injectionBinder = injector;
            dispatcher = new EventDispatcher();
            commandBinder = new CommandBinder(injector, dispatcher);
            mediationBinder = new MediationBinder(injector);
            dispatcher.Trigger = commandBinder.ReactTo;
            dispatcher.Relay = Relay;
            injector.Bind<IEventDispatcher>().To<EventDispatcher>();
            injector.Bind<IEventDispatcher>().ToValue(dispatcher).ToName(ContextKeys.CONTEXT_DISPATCHER);
            injector.Bind<GameObject>().ToValue(((MonoBehaviour)contextView).gameObject).ToName(ContextKeys.CONTEXT_VIEW);
            injector.Bind<IInjectionBinder>().ToValue(injector);
        }

        public override void Launch() => dispatcher.Dispatch(ContextEvent.START);
        public override void AddView(View view) => mediationBinder.Add(view);
        public override void RemoveView(View view) => mediationBinder.Remove(view);
        internal override void DispatchLocal(IEvent e) => dispatcher.DispatchLocal(e);
    }
}
