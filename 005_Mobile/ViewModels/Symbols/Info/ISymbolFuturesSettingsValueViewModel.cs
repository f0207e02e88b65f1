namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolFuturesSettingsValueViewModel
    {
        string Title { get; }

        string Value { get; }
    }
}
