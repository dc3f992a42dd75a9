// Stand-in for the application framework that loads this library: holds what is added to it and disposes
// it when disposed.
using System;
using System.Collections.Generic;

namespace Ace
{
    public class DisposableContainer : IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public void Add(IDisposable disposable)
        {
            _disposables.Add(disposable);
        }

        public void Dispose()
        {
            foreach (IDisposable disposable in _disposables)
            {
                disposable.Dispose();
            }
            _disposables.Clear();
        }
    }
}
