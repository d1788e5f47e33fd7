// Stand-in for StrangeIoC's event dispatcher: a small working replacement written from the game's
// calls. Listeners take the event or nothing; a context's dispatcher also fires the commands bound
// to the event and relays the events bound on the cross-context bridge to the other contexts.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.dispatcher.api
{
    public interface IDispatcher
    {
        void Dispatch(object evt);
        void Dispatch(object evt, object data);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent payload);
    public delegate void EmptyCallback();

    public interface IEvent
    {
        object type { get; set; }
        object target { get; set; }
        object data { get; set; }
    }

    public interface IEventDispatcher : IDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void RemoveListener(object evt, EventCallback callback);
        void RemoveListener(object evt, EmptyCallback callback);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class TmEvent : IEvent
    {
        public TmEvent(object type, object target, object data) { this.type = type; this.target = target; this.data = data; }
        public object type { get; set; }
        public object target { get; set; }
        public object data { get; set; }
    }

    public class EventDispatcher : IEventDispatcher
    {
        private readonly Dictionary<object, List<Delegate>> _listeners = new Dictionary<object, List<Delegate>>();

        /// <summary>Runs first on each event: the context's command binder.</summary>
        internal Action<IEvent> Trigger;
        /// <summary>Set on a context's dispatcher: relays bridged events to the other contexts.</summary>
        internal Action<IEvent> Relay;

        public void AddListener(object evt, EventCallback callback) => Add(evt, callback);
        public void AddListener(object evt, EmptyCallback callback) => Add(evt, callback);
        public void RemoveListener(object evt, EventCallback callback) => Remove(evt, callback);
        public void RemoveListener(object evt, EmptyCallback callback) => Remove(evt, callback);

        private void Add(object evt, Delegate callback)
        {
            if (!_listeners.TryGetValue(evt, out var list)) _listeners[evt] = list = new List<Delegate>();
            if (!list.Contains(callback)) list.Add(callback);
        }

        private void Remove(object evt, Delegate callback)
        {
            if (_listeners.TryGetValue(evt, out var list)) list.Remove(callback);
        }

        public void Dispatch(object evt) => Dispatch(evt, null);

        public void Dispatch(object evt, object data)
        {
            var e = evt as IEvent ?? new TmEvent(evt, this, data);
            DispatchLocal(e);
            Relay?.Invoke(e);
        }

        internal void DispatchLocal(IEvent e)
        {
            Trigger?.Invoke(e);
            if (!_listeners.TryGetValue(e.type, out var list)) return;
            foreach (var callback in list.ToList())
            {
                if (callback is EventCallback withEvent) withEvent(e);
                else ((EmptyCallback)callback)();
            }
        }
    }
}
