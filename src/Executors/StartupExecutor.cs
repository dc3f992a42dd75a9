using System;
using System.Collections.Generic;
using Ace.Startup;

namespace Executors
{
    /// <summary>
    /// Executes stateless startup queue which can accept a starting value.
    /// Executes the items one at a time so they have the chance to modify
    /// state before executing the next item.
    /// </summary>
    internal class StartupExecutor<TObj, TState> : IStartupExecutor<TObj, TState>
    {
        private readonly Action<TObj, TState, Action<TState>> _process;
        private readonly IEnumerable<TObj> _objects;
        private readonly Action _finaliser;

        public event Action<TObj, TState> OnExecuted;

        public StartupExecutor(Action<TObj, TState, Action<TState>> process, IEnumerable<TObj> objects, Action finaliser)
        {
            _process = process;
            _objects = objects;
            _finaliser = finaliser;
        }

        [ScriptName(PreserveCase = true, PreserveName = true)]
        public void Execute(TState initialState)
        {
            IEnumerator<TObj> current = _objects.GetEnumerator();
            Action<TState> process = null;
            // Each item continues the chain through this callback. Synchronous items therefore
            // recurse once per item, which deepens the stack with long lists.
            process = innerState =>
            {
                // Before the first MoveNext the enumerator's Current is the default value. The
                // null check then skips the event for the initial state, and for null items.
                if (OnExecuted != null && current.Current != null)
                {
                    // Event subscribers need to know we processed an object.
                    OnExecuted(current.Current, innerState);
                }
                if (current.MoveNext())
                {
                    _process(current.Current, innerState, process);
                    return;
                }
                // Runs when the items are exhausted, including at once for an empty list.
                _finaliser();
            };
            process(initialState);
        }
    }
}
