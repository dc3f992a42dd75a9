/*
 * Base class for ordered startup pipelines. Items are collected with Add and AddRange, and Build
 * wraps them in a StartupExecutor that calls Process once per item in turn. When the items run
 * out, the callback passed to Build is stored as Finaliser and OnFinishedProcessing runs, which
 * subclasses can override to delay it.
 */
using System;
using System.Collections.Generic;
using Executors;
using Strings;

namespace Ace.Startup
{
    public abstract class StartupBuilder<TObj, TState> : IStartupBuilder<TObj, TState>
    {
        private readonly List<TObj> _objects;
        private Action _finaliser;

        protected abstract void Process(TObj obj, TState previousState, Action<TState> next);

        protected Action Finaliser
        {
            get { return _finaliser; }
            private set { _finaliser = value; }
        }

        public void Add(TObj obj)
        {
            _objects.Add(obj);
        }

        public void AddRange(IEnumerable<TObj> objs)
        {
            _objects.AddRange(objs);
        }

        public IStartupExecutor<TObj, TState> Build(Action onFinished)
        {
            if (onFinished == null)
            {
                throw new Exception(ResourceStrings.NullCallbackMessage());
            }
            // The executor gets the builder's live list, so items added before Execute runs are
            // included.
            return new StartupExecutor<TObj, TState>(Process, _objects, () =>
            {
                Finaliser = onFinished;
                OnFinishedProcessing();
            });
        }

        /// <summary>
        /// Runs the finaliser immediately; overrides that defer must call this base method later.
        /// </summary>
        protected virtual void OnFinishedProcessing()
        {
            Finaliser();
        }

        protected StartupBuilder()
        {
            _objects = new List<TObj>();
        }
    }
}
