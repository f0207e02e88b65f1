/*
 * Same promise signature as the loader's LoadAsync, exposed as GetAsync with Ready and NotReady
 * events.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
    public interface IAutochartistRepository : IReadyStatusProviderExtended
    {
        Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName,
            IPublicCancellationToken cancellationToken);
    }
}
