namespace Common.Domain.Symbols.Aliases
{
    /// <summary>
    /// Names a symbol has at the news and signal providers.
    /// </summary>
    public interface ISymbolAliases
    {
        string SymbolName { get; }

        string TradingCentralAlias { get; }

        string AutochartistAlias { get; }
    }
}
