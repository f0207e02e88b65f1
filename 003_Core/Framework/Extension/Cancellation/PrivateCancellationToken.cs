/*
 * Owns a cancellation source and hands out its token twice: as a read-only public token for
 * consumers and as a system token.
 */
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    public sealed class PrivateCancellationToken : IPrivateCancellationToken
    {
        private readonly CancellationTokenSource _source = new CancellationTokenSource();
        private int _canceled;

        public PrivateCancellationToken()
        {
            PublicToken = new PublicCancellationToken(_source.Token);
        }

        public IPublicCancellationToken PublicToken { get; }

        public bool IsCanceled => _source.IsCancellationRequested;

        public CancellationToken SystemThreadingToken => _source.Token;

        public void Cancel()
        {
            TryCancel();
        }

        public bool TryCancel()
        {
            // Exchange lets only the first caller through, so the source is canceled once and
            // TryCancel returns true only once.
            if (Interlocked.Exchange(ref _canceled, 1) == 1)
            {
                return false;
            }

            _source.Cancel();
            return true;
        }
    }
}
