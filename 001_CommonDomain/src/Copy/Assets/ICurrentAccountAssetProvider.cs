using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Copy.Assets
{
    /// <summary>
    /// Deposit currency asset of an account; reading it while not ready throws.
    /// </summary>
    public interface ICurrentAccountAssetProvider : IReadyStatusProviderExtended, IDisposable
    {
        IAsset CurrentAccountAsset { get; }
    }
}
