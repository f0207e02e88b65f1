/*
 * One leverage tier row: a volume and a leverage, both as preformatted text.
 */
namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolDynamicLeverageTierViewModel
    {
        string Volume { get; }

        string Leverage { get; }
    }
}
