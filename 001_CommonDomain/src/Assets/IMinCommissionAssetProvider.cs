/*
 * Supplies a minimum commission asset, with readiness events and disposal.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IMinCommissionAssetProvider : IReadyStatusProviderExtended, IDisposable
    {
        IAsset Asset { get; }
    }
}
