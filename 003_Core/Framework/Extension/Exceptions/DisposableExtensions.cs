using System;
using System.Threading;

namespace Core.Framework.Extension.Exceptions
{
    public static class DisposableExtensions
    {
        public static void CancelAndDispose(this CancellationTokenSource source)
        {
            try
            {
                source.Cancel();
            }
            finally
            {
                source.Dispose();
            }
        }

        /// <summary>Disposes an object the app created itself (not one the platform still owns).</summary>
        public static void DisposeFromOurCode(this IDisposable disposable)
        {
            disposable?.Dispose();
        }
    }
}
