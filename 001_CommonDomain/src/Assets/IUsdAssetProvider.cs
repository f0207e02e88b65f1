/*
 * Supplies the USD IAsset along with readiness events.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IUsdAssetProvider : IReadyStatusProviderExtended
    {
        IAsset UsdAsset { get; }
    }
}
