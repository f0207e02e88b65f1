using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// The owner's side of a cancellation: cancels it and hands out <see cref="PublicToken"/> to the work it controls.
    /// </summary>
    public interface IPrivateCancellationToken
    {
        IPublicCancellationToken PublicToken { get; }

        bool IsCanceled { get; }

        CancellationToken SystemThreadingToken { get; }

        /// <summary>Cancels the token; does nothing when it is already canceled.</summary>
        void Cancel();

        /// <summary>Cancels the token; returns false when it was already canceled.</summary>
        bool TryCancel();
    }
}
