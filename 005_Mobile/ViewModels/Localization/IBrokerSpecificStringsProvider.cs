namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Texts whose wording depends on the broker, e.g. "symbol" or "instrument".
    /// </summary>
    public interface IBrokerSpecificStringsProvider
    {
        string Symbol { get; }

        string Symbols { get; }

        string AllSymbols { get; }

        string AddSymbols { get; }

        string SelectSymbol { get; }

        string PipsInPlural { get; }

        string PositionProfitTitle { get; }

        string BalanceLine_GrossPnL { get; }
    }
}
