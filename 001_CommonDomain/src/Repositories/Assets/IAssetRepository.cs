/*
 * Contract for a repository that reports its ready status and looks up an asset by name
 * asynchronously, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.Repositories.Assets
{
    public interface IAssetRepository : IReadyStatusProviderExtended
    {
        Task<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken);
    }
}
