using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// A protection of an order on a symbol, with the price it comes to and what it would make or lose.
    /// </summary>
    public interface ISymbolProtectionViewModel : IProtectionViewModel
    {
        IValueViewModel<decimal> EstimatedPriceViewModel { get; }

        /// <summary>The result as a share of the balance, formatted, e.g. "-1.25%".</summary>
        IValueViewModel<string> BalancePercent { get; }

        string GrossProfit { get; }
    }
}
