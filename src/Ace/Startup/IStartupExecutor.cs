using System;

namespace Ace.Startup
{
    /// <summary>
    /// Executes stateless startup queue which can accept a starting value.
    /// Executes the items one at a time so they have the chance to modify
    /// state before executing the next item.
    /// </summary>
    public interface IStartupExecutor<TObj, TState>
    {
        /// <summary>Occurs when executed</summary>
        event Action<TObj, TState> OnExecuted;

        /// <summary>Process all startup items in order given an initial state</summary>
        [ScriptName(PreserveCase = true, PreserveName = true)]
        void Execute(TState initialState);
    }
}
