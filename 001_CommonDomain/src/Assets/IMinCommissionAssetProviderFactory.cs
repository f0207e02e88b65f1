/*
 * Creates a minimum commission asset provider for one symbol; each result is disposable.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
    public interface IMinCommissionAssetProviderFactory
    {
        IMinCommissionAssetProvider Create(ISymbol symbolModel);
    }
}
