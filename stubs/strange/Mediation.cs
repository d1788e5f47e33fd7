// Stand-in for StrangeIoC's mediation: a small working replacement written from the game's calls.
// A view that wakes registers with the context of the nearest context view above it, or with the
// first context; the binder adds the view's mediator, injects it with the view and calls
// OnRegister. When the view is destroyed its mediator gets OnRemove.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinding
    {
        IMediationBinding To<T>();
        IMediationBinding ToAbstraction<T>();
    }

    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        internal bool registeredWithContext;

        /// <summary>
        /// Every view registers on waking in this stub; StrangeIoC's View lets a subclass opt out
        /// through autoRegisterWithContext.
        /// </summary>
        protected virtual void Awake()
        {
            if (!registeredWithContext) Bubble(true);
        }

        protected virtual void Start()
        {
            if (!registeredWithContext) Bubble(true);
        }

        protected virtual void OnDestroy() => Bubble(false);

        private void Bubble(bool add)
        {
            Context context = null;
            for (var t = transform; t != null && context == null; t = t.parent)
                context = t.gameObject.GetComponent<ContextView>()?.context;
            context ??= Context.firstContext;
            if (context == null) return;
            if (add) context.AddView(this);
            else context.RemoveView(this);
        }
    }

    public class EventView : View
    {
        [Inject]
        public IEventDispatcher dispatcher { get; set; }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class EventMediator : Mediator
    {
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
    }

    public class MediationBinding : IMediationBinding
    {
        internal Type MediatorType;
        internal Type Abstraction;

        public IMediationBinding To<T>() { MediatorType = typeof(T); return this; }
        public IMediationBinding ToAbstraction<T>() { Abstraction = typeof(T); return this; }
    }

    public class MediationBinder : IMediationBinder
    {
        private readonly Dictionary<Type, MediationBinding> _bindings = new Dictionary<Type, MediationBinding>();
        private readonly Dictionary<View, Mediator> _mediators = new Dictionary<View, Mediator>();
        private readonly IInjectionBinder _injector;

        public MediationBinder(IInjectionBinder injector) => _injector = injector;

        public IMediationBinding Bind<T>()
        {
            var binding = new MediationBinding();
            _bindings[typeof(T)] = binding;
            return binding;
        }

        public void Add(View view)
        {
            view.registeredWithContext = true;
            _injector.Inject(view);
            if (!_bindings.TryGetValue(view.GetType(), out var binding) || binding.MediatorType == null) return;
            var mediator = (Mediator)view.gameObject.AddComponent(binding.MediatorType);
            var extra = new Dictionary<Type, object> { [view.GetType()] = view };
            if (binding.Abstraction != null) extra[binding.Abstraction] = view;
            _injector.Inject(mediator, extra);
            _mediators[view] = mediator;
            mediator.OnRegister();
        }

        public void Remove(View view)
        {
            if (!_mediators.Remove(view, out var mediator)) return;
            mediator.OnRemove();
            UnityEngine.Object.Destroy(mediator);
        }
    }
}
