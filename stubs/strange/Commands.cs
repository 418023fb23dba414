// Stand-in for StrangeIoC's commands (strange.extensions.command.api / impl): a binding from a key
// (for SignalCommandBinder, a signal type) to command types, run on each dispatch as new injected
// instances, all at once or InSequence (a Retain()ed command holds the sequence until its Release()).
// The signal's payload is injected by its declared argument types. Exceptions are not caught.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.api
{
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message)
        {
        }
    }

    public interface ICommand
    {
    }

    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding InSequence();
    }

    public interface ICommandBinder
    {
        ICommandBinding Bind<T>();
        ICommandBinding GetBinding<T>();
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.command.api;

    public class Command : ICommand
    {
        internal CommandSequence sequence;

        [Inject] public IInjectionBinder injectionBinder { get; set; }
        [Inject] public ICommandBinder commandBinder { get; set; }

        public bool retain { get; private set; }

        /// <summary>
        /// A command that does not override Execute does nothing here. StrangeIoC's Command throws
        /// a CommandException from its base Execute.
        /// </summary>
        public virtual void Execute()
        {
        }

        public void Retain()
        {
            retain = true;
        }

        public void Release()
        {
            if (!retain)
            {
                return;
            }
            retain = false;
            sequence?.Resume(this);
        }
    }

    public class CommandBinding : ICommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();

        public CommandBinding(Type key)
        {
            this.key = key;
        }

        public Type key { get; }
        public bool isSequence { get; private set; }

        public ICommandBinding To<T>() => To(typeof(T));

        public ICommandBinding To(Type command)
        {
            if (!commands.Contains(command))
            {
                commands.Add(command);
            }
            return this;
        }

        public ICommandBinding InSequence()
        {
            isSequence = true;
            return this;
        }
    }

    internal sealed class CommandSequence
    {
        private readonly CommandBinder binder;
        private readonly Type[] commands;
        private readonly IDictionary<Type, object> payload;
        private int next;
        private Command waiting;

        public CommandSequence(CommandBinder binder, Type[] commands, IDictionary<Type, object> payload)
        {
            this.binder = binder;
            this.commands = commands;
            this.payload = payload;
        }

        public void Run()
        {
            while (next < commands.Length)
            {
                var command = binder.CreateCommand(commands[next++], payload);
                command.sequence = this;
                command.Execute();
                if (command.retain)
                {
                    waiting = command;
                    return;
                }
            }
        }

        public void Resume(Command command)
        {
            if (waiting != command)
            {
                return;
            }
            waiting = null;
            Run();
        }
    }

    public class CommandBinder : ICommandBinder
    {
        protected readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        [Inject] public IInjectionBinder injectionBinder { get; set; }

        public ICommandBinding Bind<T>() => Bind(typeof(T));

        // A key is bound once per binder; later binders extend it through GetBinding.
        public virtual ICommandBinding Bind(Type key)
        {
            if (bindings.ContainsKey(key))
            {
                throw new CommandException(key.FullName + " is already bound in this command binder; use GetBinding to add commands to it.");
            }
            var binding = new CommandBinding(key);
            bindings[key] = binding;
            return binding;
        }

        public ICommandBinding GetBinding<T>() => GetBinding(typeof(T));

        public ICommandBinding GetBinding(Type key) => bindings.TryGetValue(key, out var binding) ? binding : null;

        public void ReactTo(Type key, IDictionary<Type, object> payload)
        {
            if (!bindings.TryGetValue(key, out var binding))
            {
                return;
            }
            var commands = binding.commands.ToArray();
            if (binding.isSequence)
            {
                new CommandSequence(this, commands, payload).Run();
                return;
            }
            foreach (var type in commands)
            {
                CreateCommand(type, payload).Execute();
            }
        }

        internal Command CreateCommand(Type type, IDictionary<Type, object> payload)
        {
            var binder = (InjectionBinder)injectionBinder;
            if (!(binder.Create(type) is Command command))
            {
                throw new CommandException(type.FullName + " is not a Command.");
            }
            binder.InjectWith(command, payload);
            return command;
        }

        // Called when the owning context goes away.
        internal virtual void Detach()
        {
        }
    }

    public class SignalCommandBinder : CommandBinder
    {
        private readonly List<KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>>> listening =
            new List<KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>>>();

        // Binds the signal as a singleton in the injection binder unless it is bound already (here or
        // cross-context), and runs the commands on each of its dispatches.
        public override ICommandBinding Bind(Type key)
        {
            var binding = base.Bind(key);
            if (typeof(IBaseSignal).IsAssignableFrom(key))
            {
                if (injectionBinder.GetBinding(key, null) == null)
                {
                    injectionBinder.Bind(key).ToSingleton();
                }
                var signal = (IBaseSignal)injectionBinder.GetInstance(key, null);
                Action<IBaseSignal, object[]> handler = (s, args) => ReactTo(key, Payload(s, args));
                signal.BaseListener += handler;
                listening.Add(new KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>>(signal, handler));
            }
            return binding;
        }

        internal override void Detach()
        {
            foreach (var pair in listening)
            {
                pair.Key.BaseListener -= pair.Value;
            }
            listening.Clear();
        }

        private static IDictionary<Type, object> Payload(IBaseSignal signal, object[] args)
        {
            var types = signal.GetTypes();
            if (types.Count == 0)
            {
                return null;
            }
            var payload = new Dictionary<Type, object>();
            for (var i = 0; i < types.Count && i < args.Length; i++)
            {
                // Here a second argument whose declared type was already seen is dropped silently.
                // StrangeIoC's SignalCommandBinder throws a SignalException when a signal carries
                // two values of one type.
                if (!payload.ContainsKey(types[i]))
                {
                    payload[types[i]] = args[i];
                }
            }
            return payload;
        }
    }
}
