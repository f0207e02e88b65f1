using System;
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// The side of a cancellation that can only be watched; the owner cancels it through
    /// <see cref="IPrivateCancellationToken"/>.
    /// </summary>
    public interface IPublicCancellationToken
    {
        bool IsCanceled { get; }

        CancellationToken SystemThreadingToken { get; }

        /// <summary>Runs <paramref name="callback"/> once the token is canceled (at once if it already is).</summary>
        CancellationTokenRegistration Register(Action callback);
    }
}
