/*
 * Initialization started by an explicit cancellable call, with IsInitialized to query its state.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public interface IAsyncInitializationObject
    {
        bool IsInitialized { get; }

        Task Initialize(IPublicCancellationToken cancellationToken);
    }
}
