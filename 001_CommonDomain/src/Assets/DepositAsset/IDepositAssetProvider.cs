/*
 * Supplies the deposit IAsset, which replaces ITradingAccountInfo.GetDepositAssetOrNull, along
 * with readiness events.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets.DepositAsset
{
    public interface IDepositAssetProvider : IReadyStatusProviderExtended
    {
        IAsset DepositAsset { get; }
    }
}
