/*
 * Makes a fresh PrivateCancellationToken on every call; the tokens share no state.
 */
namespace Core.Framework.Extension.Cancellation
{
    public sealed class PrivateCancellationTokenFactory : IPrivateCancellationTokenFactory
    {
        public IPrivateCancellationToken Create()
        {
            return new PrivateCancellationToken();
        }
    }
}
