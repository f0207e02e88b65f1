/*
 * Contract for making a new, separately cancelable private cancellation token.
 */
namespace Core.Framework.Extension.Cancellation
{
    public interface IPrivateCancellationTokenFactory
    {
        IPrivateCancellationToken Create();
    }
}
