/*
 * Read-only view of a system cancellation token: it can be checked and observed but never
 * canceled.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    public sealed class PublicCancellationToken : IPublicCancellationToken
    {
        /// <summary>A token that is never canceled.</summary>
        public static readonly IPublicCancellationToken None = new PublicCancellationToken(CancellationToken.None);

        private readonly CancellationToken _token;

        public PublicCancellationToken(CancellationToken token)
        {
            _token = token;
        }

        public bool IsCanceled => _token.IsCancellationRequested;

        public CancellationToken SystemThreadingToken => _token;

        /// <summary>
        /// On an already canceled token the callback runs at once, synchronously; on None it never
        /// runs.
        /// </summary>
        public CancellationTokenRegistration Register(Action callback)
        {
            return _token.Register(callback);
        }
    }
}
