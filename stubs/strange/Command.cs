// Stand-in for StrangeIoC's commands: a small working replacement written from the game's calls.
// An event bound to commands creates and injects them and runs them, all at once or, InSequence,
// one after the other; a retained command holds the sequence until it is released, a failed one
// ends it. Once unbinds the event when it has fired.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.api
{
    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding InSequence();
        ICommandBinding Once();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind(object evt);
    }
}

namespace strange.extensions.command.impl
{
    public abstract class Command
    {
        internal Action<Command> Done;
        public bool retain { get; private set; }
        public bool cancelled { get; private set; }
        public IInjectionBinder injectionBinder { get; set; }

        public abstract void Execute();

        public void Retain() => retain = true;

        public void Release()
        {
            retain = false;
            Done?.Invoke(this);
        }

        public void Fail()
        {
            cancelled = true;
            Release();
        }
    }

    public abstract class EventCommand : Command
    {
        public IEventDispatcher dispatcher { get; set; }
        public IEvent evt { get; set; }
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> Commands = new List<Type>();
        internal bool Sequence;
        internal bool IsOnce;

        public ICommandBinding To<T>() { Commands.Add(typeof(T)); return this; }
        public ICommandBinding InSequence() { Sequence = true; return this; }
        public ICommandBinding Once() { IsOnce = true; return this; }
    }

    public class CommandBinder : ICommandBinder
    {
        private readonly Dictionary<object, CommandBinding> _bindings = new Dictionary<object, CommandBinding>();
        private readonly IInjectionBinder _injector;
        private readonly IEventDispatcher _dispatcher;

        public CommandBinder(IInjectionBinder injector, IEventDispatcher dispatcher)
        {
            _injector = injector;
            _dispatcher = dispatcher;
        }

        public ICommandBinding Bind(object evt)
        {
            if (!_bindings.TryGetValue(evt, out var binding)) _bindings[evt] = binding = new CommandBinding();
            return binding;
        }

        public void ReactTo(IEvent e)
        {
            if (!_bindings.TryGetValue(e.type, out var binding)) return;
            if (binding.IsOnce) _bindings.Remove(e.type);
            if (binding.Sequence) Run(binding.Commands, 0, e);
            else foreach (var type in binding.Commands) Run(new List<Type> { type }, 0, e);
        }

        private void Run(List<Type> commands, int index, IEvent e)
        {
            if (index >= commands.Count) return;
            var command = (Command)Activator.CreateInstance(commands[index]);
            command.injectionBinder = _injector;
            if (command is EventCommand ec)
            {
                ec.dispatcher = _dispatcher;
                ec.evt = e;
            }
            _injector.Inject(command);
            var finished = false;
            command.Done = c =>
            {
                if (finished) return;
                finished = true;
                if (!c.cancelled) Run(commands, index + 1, e);
            };
            command.Execute();
            if (!command.retain) command.Done(command);
        }
    }
}
