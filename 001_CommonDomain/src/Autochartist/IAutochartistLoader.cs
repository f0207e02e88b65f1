/*
 * Loads patterns for a symbol alias and broker as a cancellable Promise of
 * LoadingAutochartistResult; the repository has the same shape.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
    public interface IAutochartistLoader : IReadyStatusProviderExtended
    {
        Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, string brokerName,
            IPublicCancellationToken cancellationToken);
    }
}
