/*
 * Contract for collecting startup items in order and turning them into an executor that calls back
 * when all are done.
 */
using System;
using System.Collections.Generic;

namespace Ace.Startup
{
    public interface IStartupBuilder<TObj, TState>
    {
        void Add(TObj obj);

        void AddRange(IEnumerable<TObj> objs);

        IStartupExecutor<TObj, TState> Build(Action onFinished);
    }
}
