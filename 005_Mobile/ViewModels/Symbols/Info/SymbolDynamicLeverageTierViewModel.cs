/*
 * An immutable leverage tier row holding the volume and leverage text exactly as given.
 */
namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class SymbolDynamicLeverageTierViewModel : ISymbolDynamicLeverageTierViewModel
    {
        public SymbolDynamicLeverageTierViewModel(string volume, string leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        public string Volume { get; }

        public string Leverage { get; }
    }
}
