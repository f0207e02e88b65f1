using System;
using System.Threading;

namespace Core.Framework.Extension.Disposables
{
    /// <summary>
    /// Runs the given action on the first <see cref="Dispose"/>.
    /// </summary>
    public sealed class RelayDisposable : IDisposable
    {
        private Action _dispose;

        public RelayDisposable(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _dispose, null)?.Invoke();
        }
    }
}
