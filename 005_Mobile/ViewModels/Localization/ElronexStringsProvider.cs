namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Elronex speaks of instruments and points rather than symbols and pips.
    /// </summary>
    public class ElronexStringsProvider : IBrokerSpecificStringsProvider
    {
        public string Symbol => "Instrument";

        public string Symbols => "Instruments";

        public string AllSymbols => "All instruments";

        public string AddSymbols => "Add instruments";

        public string SelectSymbol => "Select instrument";

        public string PipsInPlural => "Points";

        public string PositionProfitTitle => "Profit";

        public string BalanceLine_GrossPnL => "Unrealised P&L";
    }
}
