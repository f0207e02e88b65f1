/*
 * Supplies default broker-specific labels: Symbol comes from the localized resources, while every
 * other label is a fixed English string that does not follow the culture.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    public class DefaultStringsProvider : IBrokerSpecificStringsProvider
    {
        public string Symbol => MobileStrings.Symbol;

        public string Symbols => "Symbols";

        public string AllSymbols => "All symbols";

        public string AddSymbols => "Add symbols";

        public string SelectSymbol => "Select symbol";

        public string PipsInPlural => "Pips";

        public string PositionProfitTitle => "Net P&L";

        public string BalanceLine_GrossPnL => "Gross P&L";
    }
}
